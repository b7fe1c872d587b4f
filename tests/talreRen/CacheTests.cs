/*
 * CachedEngine creates a two-row table, registers it with PersistantCache and then points the
 * engine's cache at a file in the fixture's work folder. The tests read the cached table back as
 * lists and rows, resolve three pick-list forms, unregister the table, and check when Refresh
 * reloads from the database instead of the file.
 */
using System.Data;
using System.IO;
using talreRen;
using Xunit;

namespace Tests.talreRen
{
    [Collection("talreRen")]
    public class CacheTests
    {
        readonly StandIn _db;

        public CacheTests(StandIn db)
        {
            _db = db;
        }

        AdvancedDataEngine CachedEngine(string table, string file)
        {
            AdvancedDataEngine engine = _db.Engine();
            // Each test passes its own table name because the StandIn fixture and its database are
            // shared by the whole collection.
            engine.Execute("create table " + table + " (Code nvarchar(10) not null primary key, Label nvarchar(50))");
            engine.ExecuteNonQuery("insert into " + table + " (Code, Label) values (@C, @L)", "b", "Bee");
            engine.ExecuteNonQuery("insert into " + table + " (Code, Label) values (@C, @L)", "a", "Ay");
            PersistantCache.AddTableToPCache(engine, table);
            engine.InitPCache(Path.Combine(_db.Work, file));
            return engine;
        }

        [Fact]
        public void CacheFileHoldsAddedTableAndGivesPickLists()
        {
            AdvancedDataEngine engine = CachedEngine("REF_CTest", "c1.xml");
            Assert.True(File.Exists(Path.Combine(_db.Work, "c1.xml")));
            // The rows were inserted as b then a, so this expects SelectList to sort them by Code.
            Assert.Equal(new[] { "a", "b" }, engine.PCache.SelectList("REF_CTest", "Code", "", "Code"));
            Assert.Equal("Bee", engine.PCache.Select("REF_CTest", "Code='b'")[0]["Label"]);

            MetadataCache md = new MetadataCache(engine);
            engine.Execute("create table PLTest (Id int not null primary key, Kind nvarchar(10))");
            md.SyncTableMetadata("PLTest");
            MetadataField kind = md.Table("PLTest").Field("Kind");
            // A plain comma list is trimmed, and its empty entries are dropped.
            kind.PickList = ", x , y";
            Assert.Equal(new[] { "x", "y" }, engine.PickListValues(kind));
            // A ?S entry runs the rest as a select, while a ?Q entry below names a cached table
            // and yields its Code values.
            kind.PickList = "?SLabel from REF_CTest where Code='a'";
            Assert.Equal(new[] { "Ay" }, engine.PickListValues(kind));
            kind.PickList = "?QREF_CTest";
            Assert.Equal(new[] { "a", "b" }, engine.PickListValues(kind));

            PersistantCache.RemoveTableFromPCache(engine, "REF_CTest");
            Assert.Empty(engine.OpenTable("select * from _MDPCache where TableName=@T", "REF_CTest").Rows);
        }

        [Fact]
        public void CachedTableIsReadFromFileWhenDatabaseHasNotChanged()
        {
            AdvancedDataEngine engine = CachedEngine("REF_FTest", "c2.xml");
            string file = Path.Combine(_db.Work, "c2.xml");
            File.WriteAllText(file, File.ReadAllText(file).Replace("Bee", "FromFile"));
            // With _MDPCache unchanged, reopening the cache takes the edited file over the
            // database.
            engine.InitPCache(file);
            Assert.Equal("FromFile", engine.PCache.Select("REF_FTest", "Code='b'")[0]["Label"]);

            // A newer Modified mark in _MDPCache makes Refresh read the table again.
            engine.ExecuteNonQuery("update _MDPCache set Modified=@M where TableName=@T", System.DateTime.Now.AddMinutes(1), "REF_FTest");
            engine.PCache.Refresh();
            Assert.Equal("Bee", engine.PCache.Select("REF_FTest", "Code='b'")[0]["Label"]);
        }
    }
}
