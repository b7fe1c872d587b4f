/*
 * Opens the talreRen metadata and editor forms the way a user would and checks what they write
 * back to the database. The metadata manager is exercised for table sync, persistent-cache entry,
 * drag and drop, filtering and field order. The parameter, config and reference-table editors, the
 * verbose message box's buttons and mail sent from stored notification settings are covered too.
 * Cache builds an engine from the StandIn fixture, points its persistent cache at a file in the
 * fixture's work folder and wraps it in a MetadataCache. Form checks run inside StandIn.Dialog
 * callbacks, and the assertions after each one read what the form saved.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using talreRen;
using Xunit;

namespace Tests.talreRen
{
    [Collection("talreRen")]
    public class FormTests
    {
        readonly StandIn _db;

        public FormTests(StandIn db)
        {
            _db = db;
        }

        /// <summary>
        /// Each test passes its own file name, so the tests do not share a cache file.
        /// </summary>
        MetadataCache Cache(string file)
        {
            AdvancedDataEngine engine = _db.Engine();
            engine.InitPCache(Path.Combine(_db.Work, file));
            return new MetadataCache(engine);
        }

        [Fact]
        public void MetadataManagerListsFilteredTablesSyncsCachesAndMovesFields()
        {
            MetadataCache md = Cache("mm.xml");
            md.Engine.Execute("create table MMTest (UUID varchar(41) not null primary key, A int, B int)");
            md.SyncTableMetadata("MMTest");
            md.Engine.ExecuteNonQuery("update _MDFields set ShowColumn=1 where TableName='MMTest'");
            md.Engine.Execute("create table MMNew (Id int not null primary key)");
            string[] listed = null;
            StandIn.Dialog(md.OpenMetadataManager, f =>
            {
                ToolStripItemCollection tools = f.Controls.Find("toolbar", true).Cast<ToolStrip>().Single().Items;
                TreeView tree = (TreeView)f.Controls.Find("treeMetadata", true)[0];
                // Each button opens a table-name dialog, and the inner callback enters MMNew and
                // clicks that dialog's accept button.
                foreach (string button in new[] { "cmdSyncTable", "cmdAddTableToPCache" })
                {
                    StandIn.Dialog(tools[button].PerformClick, g => { ((frmTableName)g).TableName = "MMNew"; ((Button)g.AcceptButton).PerformClick(); });
                    // The synced table is in the tree at once.
                    Assert.Single(tree.Nodes.Find("MMNew", true));
                }
                // A field dropped on a field of another table stays in its own table.
                foreach (string name in new[] { "MMTest", "MMNew" })
                    tree.Nodes.Find(name, true).Single().Expand();
                // The drop target is a field of MMNew, and the dragged node is MMTest.A.
                TreeNode target = tree.Nodes.Find("MMNew.Id", true).Single();
                target.EnsureVisible();
                // DragEventArgs expects screen coordinates, so the point two pixels inside the
                // target's bounds is converted from tree coordinates.
                Point drop = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] {
                    new DragEventArgs(new DataObject(tree.Nodes.Find("MMTest.A", true).Single()), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move) });
                // MMNew still holds only Id, so field A stayed in MMTest.
                Assert.Equal(new[] { "MMNew.Id" }, tree.Nodes.Find("MMNew", true).Single().Nodes.Cast<TreeNode>().Select(n => n.Name));
                // Typing MMT into the filter box leaves MMTest listed and hides MMNew, as the
                // check after the dialog shows.
                f.Controls.Find("toolbarFilter", true).Cast<ToolStrip>().Single().Items.OfType<ToolStripTextBox>().Single().Text = "MMT";
                TreeNode table = tree.Nodes.Find("MMTest", true).Single();
                listed = table.Parent.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                table.Expand();
                // Selecting field B puts a MetadataField into the property grid, and the move-up
                // button then acts on B.
                tree.SelectedNode = table.Nodes.Cast<TreeNode>().Single(n => n.Text == "B");
                Assert.IsType<MetadataField>(((PropertyGrid)f.Controls.Find("Properties", true)[0]).SelectedObject);
                tools["cmdFieldMoveUp"].PerformClick();
            });
            Assert.Equal(new[] { "MMTest" }, listed);
            // Worked example: the fields start as UUID, A, B, and moving B up once gives UUID, B,
            // A.
            Assert.Equal(new[] { "UUID", "B", "A" }, md.Engine.OpenQuery("select FieldName from _MDFields where TableName='MMTest' order by Ordinal").Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal("Id", md.Engine.OpenTable("select FieldName from _MDFields where TableName=@T", "MMNew").Rows[0][0]);
            // This is the row written by the cmdAddTableToPCache button.
            Assert.Single(md.Engine.OpenTable("select * from _MDPCache where TableName=@T", "MMNew").Rows);
        }

        [Fact]
        public void EditorsSaveTheirRows()
        {
            MetadataCache md = Cache("ed.xml");
            StandIn.Dialog(md.OpenParamterEditor, f =>
            {
                frmMetadataGridEditor ed = (frmMetadataGridEditor)f;
                // AddRow returns a view of the new grid row, and Save stores it as a parameter.
                DataRowView row = ed.AddRow();
                row["Name"] = "EdTest";
                row["Value"] = "saved";
                ed.Save();
            });
            Assert.Equal("saved", md.Engine.GetParameterValue("EdTest"));

            // Syncing first gives _MDTables the row that the config editor edits; without it,
            // Single would throw.
            md.SyncTableMetadata("REF_ESCDB_Roles");
            StandIn.Dialog(md.OpenConfigEditor, f =>
            {
                frmMetadataGridEditor ed = (frmMetadataGridEditor)f;
                ed.TableName = "_MDTables";
                ed.Table.Rows.Cast<DataRow>().Single(r => (string)r["TableName"] == "REF_ESCDB_Roles")["Caption"] = "Roles";
                ed.Save();
            });
            Assert.Equal("Roles", MetadataTable.MetadataLoad(md.Engine, "REF_ESCDB_Roles").Caption);

            PersistantCache.AddTableToPCache(md.Engine, "REF_ESCDB_Roles");
            // Refresh loads the newly added table into the cache before the editor opens.
            md.Engine.PCache.Refresh();
            StandIn.Dialog(md.OpenRefTableEditor, f =>
            {
                frmMetadataGridEditor ed = (frmMetadataGridEditor)f;
                ed.TableName = "REF_ESCDB_Roles";
                ed.AddRow()["RoleName"] = "escdb_editor";
                ed.Save();
            });
            // The saved role shows up in the cache's list without another Refresh call.
            Assert.Contains("escdb_editor", md.Engine.PCache.SelectList("REF_ESCDB_Roles"));
        }

        [Fact]
        public void VerboseMessageBoxButtonsGiveTheirResult()
        {
            DialogResult res = DialogResult.None;
            // This overload returns OK from cmdOK even though its buttons are labelled Yes and No.
            StandIn.Dialog(() => res = VerboseMessageBox.Show("Go on?", "Test", MessageBoxIcon.Question, "Yes", "No"), f => ((Button)f.Controls["cmdOK"]).PerformClick());
            Assert.Equal(DialogResult.OK, res);
            // The overload with a final bool argument maps cmdNo to DialogResult.No.
            StandIn.Dialog(() => res = VerboseMessageBox.Show("Go on?", "Yes", "No", false), f => ((Button)f.Controls["cmdNo"]).PerformClick());
            Assert.Equal(DialogResult.No, res);
        }

        [Fact]
        public void NotificationSendsMailThroughTheParameters()
        {
            AdvancedDataEngine engine = _db.Engine();
            // The server, port and sender are stored as parameters before NotificationService is
            // read.
            engine.SetParameterValue("NotificationSTMPServer", "127.0.0.1");
            engine.SetParameterValue("NotificationSTMPPort", _db.SmtpPort.ToString());
            engine.SetParameterValue("NotificationMailFrom", "talren@localhost");
            Notification mail = engine.NotificationService;
            // Sending synchronously means the message already exists when Send returns, before the
            // file check.
            mail.SendAsync = false;
            mail.MailTo = "someone@localhost";
            mail.MailSubject = "NTest";
            mail.MailBody = "Hello";
            Assert.True(mail.Send());
            // The mail is found by its subject header among the files in the mail/new folder under
            // the fixture's work directory.
            Assert.Contains(Directory.GetFiles(Path.Combine(_db.Work, "mail", "new")), f => File.ReadAllText(f).Contains("Subject: NTest"));
        }
    }
}
