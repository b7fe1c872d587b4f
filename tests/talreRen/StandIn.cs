using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using talreRen;
using Xunit;

namespace Tests.talreRen
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a new database file and a loopback SMTP
    /// server (python3-aiosmtpd writing to a maildir), each on a free port, for the talreRen tests.
    /// </summary>
    public class StandIn : IDisposable
    {
        public readonly string Work = Path.Combine(Path.GetTempPath(), "talreRenTests-" + Guid.NewGuid().ToString("N"));
        public readonly int DbPort = FreePort();
        public readonly int SmtpPort = FreePort();
        readonly Process _db, _smtp;

        public StandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Parts.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            Directory.CreateDirectory(Work);
            _db = Start("mono", string.Format("\"{0}/stubs/SqlServer/bin/Debug/net48/SqlServer.exe\" {1} \"{2}/talreRen.db\"", root, DbPort, Work), DbPort);
            _smtp = Start("/usr/bin/python3", string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox \"{1}/mail\"", SmtpPort, Work), SmtpPort);
        }

        public string ConnectionString
        {
            get { return string.Format("Server=127.0.0.1,{0};Database=talreRen;User ID=tester;Password=pw", DbPort); }
        }

        public AdvancedDataEngine Engine()
        {
            AdvancedDataEngine engine = new AdvancedDataEngine();
            Assert.True(engine.Connect(ConnectionString));
            return engine;
        }

        public void Dispose()
        {
            _db.Kill();
            _smtp.Kill();
            _db.WaitForExit();
            _smtp.WaitForExit();
            Directory.Delete(Work, true);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static Process Start(string file, string args, int port)
        {
            Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception(file + " did not start on port " + port);
        }

        /// <summary>
        /// Runs show, and act on the modal form (dialog or message box) it opens, then closes that
        /// form, so a test goes through the code's own ShowDialog and MessageBox calls. Fails when
        /// no form was shown; an exception in act is thrown here.
        /// </summary>
        public static void Dialog(Action show, Action<Form> act)
        {
            Assert.True(Shows(show, act), "no dialog was shown");
        }

        /// <summary>Runs show and fails if it opened a dialog (closing it, so the test ends).</summary>
        public static void NoDialog(Action show)
        {
            Assert.False(Shows(show, f => { }), "a dialog was shown");
        }

        static bool Shows(Action show, Action<Form> act)
        {
            Exception error = null;
            bool seen = false;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !x.InvokeRequired);
                if (f == null) return;
                t.Stop();
                seen = true;
                try { act(f); }
                catch (Exception ex) { error = ex; }
                if (!f.IsDisposed && f.Visible) f.Close();
            };
            t.Start();
            show();
            t.Dispose();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return seen;
        }
    }

    // The forms tests show modal dialogs, so they run alone, after the parallel tests.
    [CollectionDefinition("talreRen", DisableParallelization = true)]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
