/*
 * Tests the metadata layer against tables created on the shared database. Synced creates a
 * four-column table and syncs its metadata. The first test edits _MDFields directly and checks
 * what MetadataCache builds from it. The second checks that table and field metadata round-trip
 * through load and save. The third gets the StateMachineXml editor the way a property grid would
 * and runs it with a minimal editor service.
 */
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using talreRen;
using Xunit;

namespace Tests.talreRen
{
    [Collection("talreRen")]
    public class MetadataTests
    {
        readonly StandIn _db;

        public MetadataTests(StandIn db)
        {
            _db = db;
        }

        /// <summary>
        /// The table name also names the persistent-cache file, so each test uses its own cache;
        /// the table has UUID, Name, City and Gone columns.
        /// </summary>
        MetadataCache Synced(string table)
        {
            AdvancedDataEngine engine = _db.Engine();
            engine.InitPCache(Path.Combine(_db.Work, table + ".xml"));
            engine.Execute("create table " + table + " (UUID varchar(41) not null primary key, Name nvarchar(50), City nvarchar(50), Gone int)");
            MetadataCache md = new MetadataCache(engine);
            md.SyncTableMetadata(table);
            return md;
        }

        [Fact]
        public void SyncedTableGivesFieldsDefaultsAndCaption()
        {
            MetadataCache md = Synced("MTest");
            AdvancedDataEngine engine = md.Engine;
            int i = 0;
            foreach (string name in new[] { "Name", "City", "Gone" })
            {
                // Gives Name, City and Gone ordinals 1, 2 and 3 and sets ShowColumn on them; UUID
                // keeps its synced values and is absent from the expected TableFields list.
                engine.ExecuteNonQuery("update _MDFields set Ordinal=@O, ShowColumn=1 where TableName='MTest' and FieldName=@F", ++i, name);
            }
            engine.ExecuteNonQuery("update _MDFields set DefaultValue='Paris' where TableName='MTest' and FieldName='City'");

            MetadataTable mdt = md.Table("MTest");
            // Table returns the same cached instance for a name until Refresh, checked at the end.
            Assert.Same(mdt, md.Table("MTest"));
            // No plural was set, and the expected value is the table name with an s added.
            Assert.Equal("MTests", mdt.Plural);
            Assert.Equal(new[] { "Name", "City", "Gone" }, mdt.TableFields().Select(f => f.Name));
            DataRow row = md.NewDataRow("MTest");
            // NewDataRow fills City from the DefaultValue set above.
            Assert.Equal("Paris", row["City"]);
            // With no CaptionFormat the caption is the table name; once the format is set, {Name}
            // and {City} take the row's values, giving "Ada in Paris".
            Assert.Equal("MTest", md.FormatCation(row));
            mdt.CaptionFormat = "{Name} in {City}";
            row["Name"] = "Ada";
            Assert.Equal("Ada in Paris", md.FormatCation(row));

            // A column dropped from the table loses its metadata on the next sync.
            engine.Execute("create table MTest2 (UUID varchar(41) not null primary key, Name nvarchar(50))");
            // MTest2 has only UUID and Name, so the sync drops the City and Gone rows, and
            // ordering by FieldName leaves Name, UUID.
            engine.ExecuteNonQuery("update _MDFields set TableName='MTest2' where TableName='MTest'");
            md.SyncTableMetadata("MTest2");
            Assert.Equal(new[] { "Name", "UUID" }, engine.OpenTable("select FieldName from _MDFields where TableName=@T order by FieldName", "MTest2").Rows.Cast<DataRow>().Select(r => (string)r[0]));
            md.Refresh();
            Assert.NotSame(mdt, md.Table("MTest"));
        }

        [Fact]
        public void TableAndFieldMetadataLoadAndSave()
        {
            MetadataCache md = Synced("MSTest");
            SimpleDataEngine engine = md.Engine;
            MetadataTable mdt = MetadataTable.MetadataLoad(engine, "MSTest");
            // A freshly synced table has GridAutoFetch off.
            Assert.False(mdt.GridAutoFetch);
            mdt.Caption = "Saved";
            mdt.GridAutoFetch = true;
            mdt.MetadataSave(engine);
            mdt = MetadataTable.MetadataLoad(engine, "MSTest");
            Assert.Equal("Saved", mdt.Caption);
            Assert.True(mdt.GridAutoFetch);

            MetadataField f = MetadataField.MetadataLoad(engine, "MSTest", "City");
            f.Required = true;
            f.GridFormat = "Currency";
            f.MetadataSave(engine);
            f = MetadataField.MetadataLoad(engine, "MSTest", "City");
            Assert.True(f.Required);
            // "Currency" is saved but "0.00" is read back, so the named format is stored or loaded
            // as its pattern.
            Assert.Equal("0.00", f.GridFormat);
        }

        [Fact]
        public void StateMachineEditorReturnsTheEditedXml()
        {
            UITypeEditor editor = (UITypeEditor)System.ComponentModel.TypeDescriptor.GetProperties(typeof(MetadataTable))["StateMachineXml"].GetEditor(typeof(UITypeEditor));
            string xml = "<StateMachine InitialState=\"Open\"><State Name=\"Open\" /></StateMachine>";
            // The editor's form is closed as soon as it is shown, and the returned value is parsed
            // to check that it still reads as a state machine whose initial state is Open.
            object edited = editor.EditValue(null, new DialogService(), xml);
            var service = new global::MidaRio.StateService();
            service.XML = (string)edited;
            Assert.Equal("Open", service.InitialState.Name);
        }

        /// <summary>The property grid's editor service: shows the editor's form and closes it.</summary>
        class DialogService : System.IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
        {
            /// <summary>
            /// Returns itself for any requested type, so the editor's request for
            /// IWindowsFormsEditorService gets this object.
            /// </summary>
            public object GetService(System.Type t) { return this; }
            public void CloseDropDown() { }
            public void DropDownControl(System.Windows.Forms.Control c) { }
            public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form f)
            {
                // Closing on Shown lets the modal call return with no user input.
                f.Shown += (s, e) => f.Close();
                return f.ShowDialog();
            }
        }
    }
}
