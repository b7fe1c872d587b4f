/*
 * Exercises the talreRen data engines against the database that the StandIn fixture provides. The
 * tests cover connecting and failing to connect, role lookup, pooled connections, parameterised
 * commands, the record cycle with transactions, refusal of keyless rows, and stored parameters and
 * sequences. Each test gets its engine either from the fixture or by connecting with the fixture's
 * connection string. Tests that create tables give each table its own name. Calls that open a
 * dialog are wrapped in StandIn.Dialog, whose callback receives the form, and StandIn.NoDialog
 * wraps a call where none is expected.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using talreRen;
using Xunit;

namespace Tests.talreRen
{
    [Collection("talreRen")]
    public class EngineTests
    {
        readonly StandIn _db;

        /// <summary>
        /// xUnit passes the collection's fixture to the constructor, so the same StandIn instance
        /// serves each test in the collection.
        /// </summary>
        public EngineTests(StandIn db)
        {
            _db = db;
        }

        [Fact]
        public void ConnectGivesConnectedAndUserName()
        {
            SimpleDataEngine engine = new SimpleDataEngine();
            Assert.True(engine.Connect(_db.ConnectionString));
            Assert.True(engine.Connected);
            // The user name comes from the fixture's connection string.
            Assert.Equal("tester", engine.UserName);
        }

        [Fact]
        public void FailedConnectReturnsFalse()
        {
            SimpleDataEngine engine = new SimpleDataEngine();
            // Starts as true, so the assertion proves that Connect returned false rather than the
            // variable keeping its starting value.
            bool connected = true;
            // Port 1 on the loopback address and a three-second timeout make the failure quick.
            // The callback checks the error dialog's caption.
            StandIn.Dialog(() => connected = engine.Connect("Server=127.0.0.1,1;Database=x;User ID=a;Password=b;Connect Timeout=3"),
                f => Assert.Equal("Connection Error", f.Text));
            Assert.False(connected);
            Assert.False(engine.Connected);
        }

        [Fact]
        public void GrantedRoleIsSeenCaseInsensitively()
        {
            SimpleDataEngine engine = _db.Engine();
            // The role is granted through one engine and read through a fresh one, so the roles
            // have to be loaded on connect, not just held by the granting engine.
            engine.GrantRole("tester", "escdb_admin");
            SimpleDataEngine fresh = _db.Engine();
            Assert.Contains("escdb_admin", fresh.AllRoles);
            Assert.Contains("escdb_admin", fresh.RolesGranted);
            // A mixed-case query still finds the lowercase role, and holding that role makes
            // UserIsAdmin true.
            Assert.True(fresh.IsRoleGranted("ESCDB_Admin"));
            Assert.True(fresh.UserIsAdmin);
            Assert.False(fresh.IsRoleGranted("nobody"));

            // Connecting again as another user reads that user's roles.
            Assert.True(fresh.Connect(_db.ConnectionString.Replace("tester", "other")));
            Assert.False(fresh.UserIsAdmin);
        }

        [Fact]
        public void EveryCallGivesItsConnectionBack()
        {
            // Connect keeps one of the three pooled connections; a call that kept another would
            // leave the next ones waiting for the pool until they time out.
            SimpleDataEngine engine = new SimpleDataEngine();
            // Max Pool Size=3 caps the pool. With the timeout at three seconds, a leaked
            // connection fails the test quickly instead of stalling it.
            Assert.True(engine.Connect(_db.ConnectionString + ";Max Pool Size=3;Connect Timeout=3"));
            engine.Execute("create table PoolTest (UUID varchar(41) not null primary key, Name nvarchar(50))");
            // Three rounds: with Connect holding one of the three connections, a single leaking
            // call per round would use up the remaining two by the second round.
            for (int i = 0; i < 3; i++)
            {
                DataRow row = engine.NewDataRow("PoolTest");
                row["Name"] = "n" + i;
                engine.UpdateDataRow(row);
                Assert.Equal(1, engine.ExecuteNonQuery("update PoolTest set Name=@Name where UUID=@UUID", "m" + i, row["UUID"]));
                Assert.Equal("m" + i, engine.ExecuteRowReader("select * from PoolTest where UUID=@UUID", "PoolTest", row["UUID"])["Name"]);
                Assert.Equal(i + 1, engine.OpenTable("select * from PoolTest").Rows.Count);
                Assert.Equal(i + 1, engine.ExecuteTableReader("select * from PoolTest", "PoolTest").Rows.Count);
                // The reader is disposed at the end of each round, so that disposal has to release
                // its connection for the next round to get one.
                using (SqlDataReader dr = engine.ExecuteReader("select Name from PoolTest"))
                    Assert.True(dr.Read());
            }
            // Each delete removes the first UUID still in the table. Three rows minus two deletes
            // leaves the one row that the Single check expects.
            engine.DeleteRecord("PoolTest", (string)engine.OpenTable("select UUID from PoolTest").Rows[0][0]);
            engine.DeleteRecord("PoolTest", (string)engine.OpenTable("select UUID from PoolTest").Rows[0][0]);
            Assert.Single(engine.OpenQuery("select * from PoolTest").Rows);
        }

        [Fact]
        public void ParameterisedQueriesRoundTrip()
        {
            SimpleDataEngine engine = _db.Engine();
            engine.Execute("create table QTest (Id int not null primary key, Name nvarchar(50))");
            // A name used twice takes one value.
            Assert.Equal(1, engine.ExecuteNonQuery("insert into QTest (Id, Name) values (@Id, @Name)", 1, "one"));
            Assert.Equal(1, engine.ExecuteNonQuery("insert into QTest (Id, Name) values (@Id, @Name)", 2, "two"));
            // Worked example: @N appears twice but takes the single value "two", and @Id takes 1.
            // The update matches row 2 by name and row 1 by id, so two rows change, both to "two".
            Assert.Equal(2, engine.BuildCommand("update QTest set Name=@N where Name=@N or Id=@Id", "two", 1).ExecuteNonQuery());
            // A bad statement reaches the caller as a SqlException.
            Assert.Throws<SqlException>(() => engine.ExecuteNonQuery("insert into NoSuchTable values (@x)", 1));

            DataTable t = engine.OpenTable("select * from QTest where Id>@Id order by Id", 0);
            // OpenTable names the resulting table after the table in the query.
            Assert.Equal("QTest", t.TableName);
            Assert.Equal(new[] { "two", "two" }, t.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            Assert.Equal(2, engine.OpenQuery("select * from QTest").Rows.Count);
            using (var dr = engine.ExecuteReader("select Name from QTest where Id=@Id", 2))
            {
                Assert.True(dr.Read());
                Assert.Equal("two", dr[0]);
            }
            Assert.Equal(2, engine.ExecuteRowReader("select * from QTest where Id=@Id", "QTest", 2)["Id"]);
            // ExecuteTableReader fills in the table's primary key, which here is one column.
            Assert.Single(engine.ExecuteTableReader("select * from QTest where Id=@Id", "QTest", 1).PrimaryKey);
        }

        [Fact]
        public void RecordCycleWritesInsertsUpdatesAndDeletes()
        {
            AdvancedDataEngine engine = _db.Engine();
            engine.Execute("create table RTest (UUID varchar(41) not null primary key, Name nvarchar(50), City nvarchar(50))");
            // TableSchema reports the key of the table just created.
            Assert.Equal("UUID", engine.TableSchema("RTest").PrimaryKey.Single().ColumnName);

            DataRow row = engine.NewDataRow("RTest");
            string uuid = (string)row["UUID"];
            // The new row's UUID is prefilled in this form: U, eight digits and 32 hex characters,
            // 41 characters in all, which fits the varchar(41) column.
            Assert.Matches("^U[0-9]{8}[0-9A-F]{32}$", uuid);
            row["Name"] = "Ada";
            engine.UpdateDataRow(row);

            row = engine.OpenRecord("RTest", uuid);
            row["City"] = "Paris";
            // HasFieldChanged looks only at the named column, so the untouched Name reads as
            // unchanged.
            Assert.True(engine.HasFieldChanged(row, "City"));
            Assert.False(engine.HasFieldChanged(row, "Name"));
            engine.UpdateDataRow(row);
            Assert.Equal("Paris", engine.OpenRecord("RTest", uuid, new[] { "City" })["City"]);

            DataRow copy = engine.CloneDataRow(row);
            // A cloned row gets a fresh UUID, so it can be inserted beside the original.
            Assert.NotEqual(uuid, copy["UUID"]);
            var tx = engine.BeginTransaction();
            engine.InsertDataRow(copy, tx);
            tx.Rollback();
            // After the rollback the copy is absent, and OpenRecord returns null for a key it
            // cannot find.
            Assert.Null(engine.OpenRecord("RTest", (string)copy["UUID"]));
            tx = engine.BeginTransaction();
            engine.InsertDataRow(engine.CloneDataRow(row), tx);
            tx.Commit();

            DataTable all = engine.ExecuteTableReader("select * from RTest", "RTest");
            Assert.Equal(2, all.Rows.Count);
            all.Rows.Cast<DataRow>().First(r => (string)r["UUID"] != uuid).Delete();
            // UpdateDataTable carries the row's deleted state to the database. DeleteRecord then
            // removes the original, which leaves the table empty.
            engine.UpdateDataTable(all);
            engine.DeleteRecord("RTest", uuid);
            Assert.Empty(engine.OpenQuery("select * from RTest").Rows);
        }

        [Fact]
        public void RowWithoutPrimaryKeyIsRefused()
        {
            SimpleDataEngine engine = _db.Engine();
            engine.Execute("create table NKTest (Name nvarchar(50), City nvarchar(50))");
            engine.ExecuteNonQuery("insert into NKTest (Name, City) values (@Name, @City)", "Ada", "London");
            DataRow row = engine.OpenQuery("select * from NKTest").Rows[0];
            row["City"] = "Paris";
            // Updating a row from a table without a primary key raises a dialog. The stored City
            // stays London.
            StandIn.Dialog(() => engine.UpdateDataRow(row), f => { });
            Assert.Equal("London", engine.OpenQuery("select City from NKTest").Rows[0][0]);
        }

        [Fact]
        public void ParameterIsUpdatedAndSequenceAdvances()
        {
            AdvancedDataEngine engine = _db.Engine();
            engine.SetParameterValue("PTest", "one");
            // The second call, on a name that already exists, must update the value without
            // raising a dialog.
            StandIn.NoDialog(() => engine.SetParameterValue("PTest", "two"));
            Assert.Equal("two", engine.GetParameterValue("PTest"));
            // The second argument is returned for a name that was never set.
            Assert.Equal("none", engine.GetParameterValue("PMissing", "none"));
            int first = engine.GetNextSequenceValue("STest");
            // Each call advances the sequence by one from whatever value it held before.
            Assert.Equal(first + 1, engine.GetNextSequenceValue("STest"));
        }
    }
}
