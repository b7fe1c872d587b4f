// Runs the jobs of 002_talreRen against the SQL Server stand-in (stubs/SqlServer) and a loopback
// SMTP server (Debian's python3-aiosmtpd), both started here on free ports, then opens the
// Metadata Manager, the three editors and a VerboseMessageBox. With --auto every form is closed
// by a timer, so it runs unattended under Xvfb.
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using talreRen;

static class Program
{
    static bool Auto;

    [STAThread]
    static int Main(string[] args)
    {
        Auto = args.Contains("--auto");
        // The loop climbs from the program's folder to the one holding Parts.sln. TrimEnd('/')
        // makes GetDirectoryName return the parent, not the same folder; if no ancestor holds the
        // file, root becomes null and Path.Combine throws.
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Parts.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        // A fresh folder per run keeps the database file and the mailbox apart from other runs;
        // the finally block deletes it.
        string work = Path.Combine(Path.GetTempPath(), "talreRenExample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(work);
        int dbPort = FreePort(), smtpPort = FreePort();
        // The database server gets its port and a database file inside the work folder; Start
        // returns only once the port accepts connections.
        Process db = Start("mono", string.Format("\"{0}/stubs/SqlServer/bin/Debug/net48/SqlServer.exe\" {1} \"{2}/talreRen.db\"", root, dbPort, work), dbPort);
        // The SMTP server stores each message as a file in a mailbox under work/mail, so mails can
        // be counted in mail/new later.
        Process smtp = Start("/usr/bin/python3", string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox \"{1}/mail\"", smtpPort, work), smtpPort);
        try
        {
            Run(dbPort, smtpPort, work);
            return 0;
        }
        finally
        {
            // Both children are killed and waited for before the folder is deleted, so no process
            // still holds its files; an exception from Run propagates after this cleanup and 0 is
            // returned only on success.
            db.Kill();
            smtp.Kill();
            db.WaitForExit();
            smtp.WaitForExit();
            Directory.Delete(work, true);
        }
    }

    static void Run(int dbPort, int smtpPort, string work)
    {
        // connect
        AdvancedDataEngine engine = new AdvancedDataEngine();
        bool ok = engine.Connect(string.Format("Server=127.0.0.1,{0};Database=talreRen;User ID=demo;Password=demo", dbPort));
        Console.WriteLine("Connected: {0} as {1}", ok && engine.Connected, engine.UserName);

        // users and roles
        engine.GrantRole("demo", "escdb_admin");
        Console.WriteLine("All roles: {0}", string.Join(", ", engine.AllRoles));
        Console.WriteLine("Granted: {0}; admin: {1}; escdb_user: {2}", string.Join(", ", engine.RolesGranted), engine.UserIsAdmin, engine.IsRoleGranted("escdb_user"));

        // records keyed by UUID
        engine.Execute("create table Customer (UUID varchar(41) not null primary key, Name varchar(50), City varchar(50), Rating int)");
        // NewDataRow fills UUID; that value is read back and used as the key for the later
        // OpenRecord and DeleteRecord calls.
        DataRow row = engine.NewDataRow("Customer");
        string uuid = (string)row["UUID"];
        row["Name"] = "Ada";
        row["City"] = "London";
        engine.UpdateDataRow(row);
        row = engine.OpenRecord("Customer", uuid);
        row["City"] = "Paris";
        Console.WriteLine("Record {0}: City changed {1}, Name changed {2}", uuid, engine.HasFieldChanged(row, "City"), engine.HasFieldChanged(row, "Name"));
        engine.UpdateDataRow(row);
        // This OpenRecord overload takes a list of columns, here only City.
        Console.WriteLine("Updated city: {0}", engine.OpenRecord("Customer", uuid, new[] { "City" })["City"]);
        // The copy, named Grace, is inserted in a transaction; it is the row deleted a few steps
        // below.
        SqlTransactionDemo(engine, row);
        DataTable all = engine.OpenTable("select * from Customer where City=@City order by Name", "Paris");
        Console.WriteLine("Customers in Paris: {0}", string.Join(", ", all.Rows.Cast<DataRow>().Select(r => r["Name"])));
        DataTable keyed = engine.ExecuteTableReader("select * from Customer", "Customer");
        keyed.Rows.Cast<DataRow>().First(r => (string)r["Name"] == "Grace").Delete();
        // The table comes from ExecuteTableReader, so it has a primary key and the deletion of the
        // Grace row can be written back.
        engine.UpdateDataTable(keyed);
        engine.DeleteRecord("Customer", uuid);
        Console.WriteLine("After deletes: {0} customers", engine.ExecuteRowReader("select count(*) as N from Customer", "Customer")["N"]);

        // named parameters and a sequence value
        engine.SetParameterValue("Greeting", "Hello");
        // The same name is set twice, so the value read back shows whether the second call
        // overwrites the first.
        engine.SetParameterValue("Greeting", "Hello again");
        Console.WriteLine("Parameter Greeting = {0}; missing = {1}", engine.GetParameterValue("Greeting"), engine.GetParameterValue("Missing", "(default)"));
        // The two calls are made in a row on purpose: the printed pair shows how successive values
        // of one sequence differ.
        Console.WriteLine("Sequence Invoice: {0}, {1}", engine.GetNextSequenceValue("Invoice"), engine.GetNextSequenceValue("Invoice"));

        // the persistent table cache and pick lists
        PersistantCache.AddTableToPCache(engine, "REF_ESCDB_Roles");
        PersistantCache.AddTableToPCache(engine, "_MDParameters");
        string cacheFile = Path.Combine(work, "pcache.xml");
        // Both tables are registered before InitPCache, which writes the cache file whose size is
        // printed next.
        engine.InitPCache(cacheFile);
        Console.WriteLine("Cache file {0}: {1} bytes", cacheFile, new FileInfo(cacheFile).Length);
        Console.WriteLine("Cached roles: {0}", string.Join(", ", engine.PCache.SelectList("REF_ESCDB_Roles")));
        Console.WriteLine("Cached parameter: {0}", engine.PCache.Select("_MDParameters", "Name='Greeting'")[0]["Value"]);
        engine.PCache.Refresh();

        // the metadata model
        MetadataCache md = new MetadataCache(engine);
        md.SyncTableMetadata("Customer", false);
        MetadataField city = MetadataField.MetadataLoad(engine, "Customer", "City");
        city.DefaultValue = "Paris";
        // The list has an empty first entry and spaces around London; the printed pick list below
        // shows how such entries come out.
        city.PickList = ",Paris, London ,Rome";
        city.ShowColumn = true;
        city.MetadataSave(engine);
        MetadataField name = MetadataField.MetadataLoad(engine, "Customer", "Name");
        name.ShowColumn = true;
        name.MetadataSave(engine);
        MetadataTable mdt = MetadataTable.MetadataLoad(engine, "Customer");
        mdt.Caption = "Client";
        mdt.MetadataSave(engine);
        mdt = md.Table("Customer");
        Console.WriteLine("Metadata {0}: caption {1}, plural {2}, fields {3}", mdt.Name, mdt.Caption, mdt.Plural, string.Join(", ", mdt.TableFields().Select(f => f.Name)));
        Console.WriteLine("City pick list: {0}", string.Join("|", engine.PickListValues(mdt.Field("City"))));
        DataRow fresh = md.NewDataRow("Customer");
        // CaptionFormat is set on the cached table before FormatCation formats the new row with
        // its Name and City.
        mdt.CaptionFormat = "{Name} ({City})";
        fresh["Name"] = "Linus";
        engine.UpdateDataRow(fresh);
        Console.WriteLine("New row with defaults: {0}", md.FormatCation(fresh));
        Console.WriteLine("Query pick list: {0}", string.Join("|", engine.PickListValues(QueryPick(mdt.Field("Name")))));
        md.Refresh();

        // e-mail
        engine.SetParameterValue("NotificationSTMPServer", "127.0.0.1");
        engine.SetParameterValue("NotificationSTMPPort", smtpPort.ToString());
        engine.SetParameterValue("NotificationMailFrom", "talren@localhost");
        Notification mail = engine.NotificationService;
        // Sending synchronously makes Send finish before the mailbox files are counted.
        mail.SendAsync = false;
        mail.MailTo = "demo@localhost";
        mail.MailSubject = "talreRen example";
        mail.MailBody = "Sent by the talreRen example.";
        Console.WriteLine("Mail sent: {0}; in mailbox: {1}", mail.Send(), Directory.GetFiles(Path.Combine(work, "mail", "new")).Length);

        // forms
        Application.EnableVisualStyles();
        // Each AutoClose is armed before the call that shows a modal form; here the first tick
        // selects the Customer node of treeMetadata.
        AutoClose(f => { TreeView tree = (TreeView)f.Controls.Find("treeMetadata", true)[0]; tree.SelectedNode = tree.Nodes.Find("Customer", true)[0]; });
        md.OpenMetadataManager();
        AutoClose(f => { });
        md.OpenParamterEditor();
        AutoClose(f => { });
        md.OpenConfigEditor();
        AutoClose(f => { });
        md.OpenRefTableEditor();
        // The first tick presses cmdOK on the message box, which also closes it; if the form is
        // still open, the next tick closes it.
        AutoClose(f => ((Button)f.Controls["cmdOK"]).PerformClick());
        Console.WriteLine("VerboseMessageBox: {0}", VerboseMessageBox.Show("The talreRen example ran every job against the SQL Server stand-in.", "talreRen", MessageBoxIcon.Information, "OK", "No"));
    }

    static void SqlTransactionDemo(AdvancedDataEngine engine, DataRow row)
    {
        // CloneDataRow copies the row; only Name is changed before the copy is inserted in the
        // transaction.
        DataRow copy = engine.CloneDataRow(row);
        copy["Name"] = "Grace";
        System.Data.SqlClient.SqlTransaction tx = engine.BeginTransaction();
        engine.InsertDataRow(copy, tx);
        tx.Commit();
    }

    static MetadataField QueryPick(MetadataField field)
    {
        // The field object is changed in place and returned, so the caller's metadata table sees
        // the new PickList too.
        field.PickList = "?SCity from Customer";
        return field;
    }

    static void AutoClose(Action<Form> act)
    {
        if (!Auto) return;
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 1500 };
        t.Tick += (s, e) =>
        {
            // The first tick acts on the form, the next one closes it.
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            if (f == null) return;
            if (act != null)
            {
                Console.WriteLine("Shown: {0}", f.Text);
                act(f);
                // Clearing act makes the following tick take the close branch.
                act = null;
                return;
            }
            // The timer is stopped and disposed before closing, so it cannot act on the next modal
            // form.
            t.Stop();
            t.Dispose();
            f.Close();
        };
        t.Start();
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port; the listener is stopped again so a child
        // process can bind that port.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static Process Start(string file, string args, int port)
    {
        Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
        // Up to 100 tries 100 ms apart, about ten seconds, for the port to accept a TCP
        // connection; the probe connection is closed at once.
        for (int i = 0; i < 100; i++)
        {
            try { using (new TcpClient("127.0.0.1", port)) return p; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        throw new Exception(file + " did not start on port " + port);
    }
}
