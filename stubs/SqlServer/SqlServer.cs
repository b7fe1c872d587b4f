// Stands in for Microsoft SQL Server, which can't be had on these machines: a small TDS 7.4 server on a
// loopback port for System.Data.SqlClient (SQL login, no encryption) that hands each statement to SQLite
// (Mono.Data.Sqlite). Usage: SqlServer.exe <port> <dbfile> [schema.sql]; a new db file gets the schema
// shipped with 002_talreRen (copied next to the exe as schema.sql).
// It speaks pre-login, login, SQL batches, RPC (sp_executesql and procedures by name), transaction-manager
// requests, result sets (with browse-mode key info), return status and errors. T-SQL that SQLite doesn't
// speak (top n, + on strings, sys.all_objects, suser_sname(), N'..', nvarchar(max)) is translated here;
// text columns are created case-insensitive, as SQL Server's default collation is.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// Serves SQL Server clients over TDS on a loopback port, using one SQLite file as the
    /// database. Main creates that file from a schema when it is missing, then gives each accepted
    /// connection its own background thread and Session, each with its own SQLite connection. A
    /// Session reads whole messages and dispatches them by packet type. It writes reply tokens into
    /// one buffer and sends that buffer as response packets after every message; any failure
    /// becomes an ERROR token followed by a DONE flagged as an error. Batch and sp_executesql text
    /// is split into statements, rewritten from T-SQL and run by SQLite, and the results are
    /// written back as TDS column types.
    /// </summary>
    public static class Program
    {
        public static string DbFile;

        public static int Main(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("usage: SqlServer.exe <port> <dbfile> [schema.sql]"); return 1; }
            DbFile = Path.GetFullPath(args[1]);
            if (!File.Exists(DbFile))
            {
                string schema = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
                using (var db = Session.OpenDb())
                {
                    var sql = new List<string> { "pragma journal_mode=wal", "create table sys_role_members (MemberName nvarchar(128) collate nocase, RoleName nvarchar(128) collate nocase, primary key (MemberName, RoleName))" };
                    sql.AddRange(Session.Split(Regex.Replace(File.ReadAllText(schema), @"--[^\n]*", "")).Select(s => Session.Translate(s, null, "")));
                    foreach (string s in sql)
                        using (var cmd = new SqliteCommand(s, db)) cmd.ExecuteNonQuery();
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
            }
        }
    }

    class Col
    {
        public string Name, Table, Base; public int Kind, Len; public bool Key, Null;
        public bool Fixed { get { return !Null && Kind != 0 && Kind != 6; } } // NOT NULL numbers and dates go as fixed-length types
    }

    class Session
    {
        const int PacketSize = 4096;
        const int KStr = 0, KInt = 1, KBig = 2, KBit = 3, KDate = 4, KFlt = 5, KBin = 6;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General CI_AS
        static readonly string[] Procs = { "sp_helpuser", "sp_addrolemember", "SquenceNextValue", "PCacheAddTable", "PCacheRemoveTable", "DeleteRelatedRecords" };
        static long _txCounter;

        TcpClient _client; Stream _s; SqliteConnection _db; MemoryStream _o = new MemoryStream();
        string _user = "", _database = "";
        bool _fmtOnly, _browse, _inTx; long _txId; byte _packetId; int _lastDone = -1;

        public Session(TcpClient c) { _client = c; _s = c.GetStream(); }

        public static SqliteConnection OpenDb()
        {
            // All sessions share this one file. Unlike SQL Server's row and page locks, a SQLite
            // writer locks the whole database, and other writers wait up to the 30 second timeout
            // before failing.
            var db = new SqliteConnection("Data Source=" + Program.DbFile + ";Version=3;Default Timeout=30");
            db.Open();
            return db;
        }

        public void Run()
        {
            try
            {
                _db = OpenDb();
                while (true)
                {
                    byte type, status;
                    byte[] m = ReadMessage(out type, out status);
                    if (m == null) break;
                    if ((status & 0x08) != 0) Reset();
                    byte doneTok = type == 3 ? (byte)0xFE : (byte)0xFD;
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(); break;
                            case 0x10: Login(m); break;
                            case 0x01: Batch(m); break;
                            case 0x03: Rpc(m); break;
                            case 0x0E: TransactionManager(m); break;
                            case 0x06: Done(0xFD, 0x20, 0, 0); break;
                            default: throw new NotSupportedException("TDS packet type " + type + " is not supported.");
                        }
                    }
                    catch (Exception e)
                    {
                        Error(e is SqliteException ? ((SqliteException)e).Message.Replace("\r\n", " ").Replace("\n", " ") : e.Message);
                        Done(doneTok, 0x02, 0, 0);
                    }
                    Send();
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { _client.Close(); if (_db != null) _db.Dispose(); }
        }

        void Reset()
        {
            if (_inTx) { NonQuery("rollback", null); _inTx = false; }
            _fmtOnly = _browse = false;
        }

        // ---------------------------------------------------------------- packets

        byte[] ReadMessage(out byte type, out byte status)
        {
            var msg = new MemoryStream();
            type = status = 0;
            do
            {
                byte[] h = ReadExact(8);
                if (h == null) return null;
                type = h[0]; status = h[1];
                byte[] body = ReadExact(((h[2] << 8) | h[3]) - 8);
                if (body == null) return null;
                msg.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            return msg.ToArray();
        }

        byte[] ReadExact(int n)
        {
            byte[] b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = _s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        void Send()
        {
            byte[] data = _o.ToArray();
            int pos = 0;
            do
            {
                int len = Math.Min(PacketSize - 8, data.Length - pos);
                bool last = pos + len >= data.Length;
                byte[] p = new byte[len + 8];
                p[0] = 0x04; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((len + 8) >> 8); p[3] = (byte)(len + 8);
                p[5] = 0x34; p[6] = ++_packetId;
                Buffer.BlockCopy(data, pos, p, 8, len);
                _s.Write(p, 0, p.Length);
                pos += len;
            } while (pos < data.Length);
            _s.Flush();
            _o.SetLength(0);
            _lastDone = -1;
        }

        void B(int v) { _o.WriteByte((byte)v); }
        void US(int v) { B(v); B(v >> 8); }
        void L(int v) { US(v); US(v >> 16); }
        void LL(long v) { L((int)v); L((int)(v >> 32)); }
        void Bytes(byte[] b) { _o.Write(b, 0, b.Length); }
        void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        void USVar(string s) { US(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        void Done(byte token, int status, int curCmd, long count)
        {
            _lastDone = (int)_o.Length;
            B(token); US(status); US(curCmd); LL(count);
        }

        void Error(string msg)
        {
            string server = "SqlServer";
            B(0xAA); US(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            L(50000); B(1); B(16); USVar(msg); BVar(server); BVar(""); L(1);
        }

        void EnvChange(int type, string newValue, string oldValue)
        {
            B(0xE3); US(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2); B(type); BVar(newValue); BVar(oldValue);
        }

        void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            B(0xE3); US(1 + 1 + newValue.Length + 1 + oldValue.Length); B(type);
            B(newValue.Length); Bytes(newValue); B(oldValue.Length); Bytes(oldValue);
        }

        // ---------------------------------------------------------------- login

        void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off), terminator.
            byte[][] opts = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = opts.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                B(i); B(offset >> 8); B(offset); B(0); B(opts[i].Length);
                offset += opts[i].Length;
            }
            B(0xFF);
            foreach (byte[] o in opts) Bytes(o);
        }

        void Login(byte[] m)
        {
            // Only the user name and the database name are read; the password is never checked, so
            // any login succeeds, unlike SQL Server. The database name is only echoed back, and
            // every name opens the same file.
            Func<int, string> field = at => Encoding.Unicode.GetString(m, m[at] | (m[at + 1] << 8), 2 * (m[at + 2] | (m[at + 3] << 8)));
            _user = field(40);
            _database = field(68);
            EnvChange(1, _database.Length > 0 ? _database : "master", "master");
            EnvChange(7, Collation, new byte[0]);
            string prog = "Microsoft SQL Server";
            B(0xAD); US(1 + 4 + 1 + prog.Length * 2 + 4); B(1);
            Bytes(new byte[] { 0x74, 0, 0, 4 }); BVar(prog); Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            // The packet size is fixed at 4096 whatever size the client asked for, whereas SQL
            // Server can agree on the size the client requests.
            EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            Done(0xFD, 0, 0, 0);
        }

        // ---------------------------------------------------------------- requests

        void Batch(byte[] m)
        {
            int p = BitConverter.ToInt32(m, 0);
            RunText(Encoding.Unicode.GetString(m, p, m.Length - p), null, 0xFD);
            if (_lastDone < 0) Done(0xFD, 0, 0, 0);
            _o.GetBuffer()[_lastDone + 1] &= 0xFE; // the last DONE says no more results follow
        }

        void Rpc(byte[] m)
        {
            int p = BitConverter.ToInt32(m, 0);
            int nameLen = m[p] | (m[p + 1] << 8); p += 2;
            string proc;
            // Of the well-known procedure ids, only 10 (sp_executesql) is run. Others, such as
            // sp_prepare, become "procid N" and fail in CallProc as an unknown procedure.
            if (nameLen == 0xFFFF) { proc = (m[p] | (m[p + 1] << 8)) == 10 ? "sp_executesql" : "procid " + m[p]; p += 2; }
            else { proc = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var prms = new List<KeyValuePair<string, object>>();
            while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
            {
                string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2).Trim();
                p += 1 + m[p] * 2 + 1; // name, status flags
                prms.Add(new KeyValuePair<string, object>(name.TrimStart('@'), ReadValue(m, ref p)));
            }
            int ret = 0;
            proc = proc.Split('.').Last().Trim('[', ']');
            if (string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                bool fmtOnly = _fmtOnly, browse = _browse; // SET options inside sp_executesql end with it
                // The second parameter, the declaration string, is skipped, so parameter types
                // come only from the values as sent.
                try { RunText((string)prms[0].Value, Dict(prms.Skip(2)), 0xFF); }
                finally { _fmtOnly = fmtOnly; _browse = browse; }
            }
            else
                ret = CallProc(proc, Dict(prms));
            // Unlike a real procedure result, the return status after sp_executesql is always 0.
            B(0x79); L(ret);
            Done(0xFE, 0, 0, 0);
        }

        static Dictionary<string, object> Dict(IEnumerable<KeyValuePair<string, object>> prms)
        {
            var d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in prms) d[kv.Key] = kv.Value;
            return d;
        }

        void TransactionManager(byte[] m)
        {
            int p = BitConverter.ToInt32(m, 0);
            int request = m[p] | (m[p + 1] << 8);
            byte[] none = new byte[0];
            // Only begin, commit and rollback are handled. Any isolation level or transaction name
            // in the request is ignored, and save points are not supported, unlike SQL Server.
            if (request == 5) // begin
            {
                NonQuery("begin", null); _inTx = true;
                _txId = Interlocked.Increment(ref _txCounter);
                EnvChange(8, BitConverter.GetBytes(_txId), none);
            }
            else if (request == 7 || request == 8) // commit, rollback
            {
                if (_inTx) NonQuery(request == 7 ? "commit" : "rollback", null);
                _inTx = false;
                EnvChange(request == 7 ? 9 : 10, none, BitConverter.GetBytes(_txId));
            }
            else throw new NotSupportedException("Transaction manager request " + request + " is not supported.");
            Done(0xFD, 0, 0, 0);
        }

        // Reads one typed value of an RPC parameter (TYPE_INFO followed by the value).
        static object ReadValue(byte[] m, ref int p)
        {
            byte t = m[p++];
            int len;
            switch (t)
            {
                case 0x1F: return null;
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3D: case 0x3E: case 0x3B:
                    len = t == 0x30 || t == 0x32 ? 1 : t == 0x34 ? 2 : t == 0x38 || t == 0x3B ? 4 : 8;
                    return Fixed(t, m, ref p, len);
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                    p++; len = m[p++];
                    return len == 0 ? null : Fixed(t, m, ref p, len);
                case 0x6A: case 0x6C:
                    {
                        byte scale = m[p + 2]; p += 3; len = m[p++];
                        if (len == 0) return null;
                        decimal v = 0;
                        for (int i = len - 1; i >= 1; i--) v = v * 256 + m[p + i];
                        v /= (decimal)Math.Pow(10, scale);
                        if (m[p] == 0) v = -v;
                        p += len;
                        return v;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        bool isText = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                        int max = m[p] | (m[p + 1] << 8); p += 2;
                        if (isText) p += 5;
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(m, p); p += 8;
                            if (total == -1) return null;
                            var ms = new MemoryStream();
                            for (int chunk; (chunk = BitConverter.ToInt32(m, p)) != 0; p += 4 + chunk) ms.Write(m, p + 4, chunk);
                            p += 4;
                            data = ms.ToArray();
                        }
                        else
                        {
                            len = m[p] | (m[p + 1] << 8); p += 2;
                            if (len == 0xFFFF) return null;
                            data = new byte[len]; Buffer.BlockCopy(m, p, data, 0, len); p += len;
                        }
                        return !isText ? (object)data : unicode ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(28591).GetString(data);
                    }
                case 0x63: case 0x23:
                    {
                        p += 4 + 5;
                        len = BitConverter.ToInt32(m, p); p += 4;
                        if (len == -1) return null;
                        string s = (t == 0x63 ? Encoding.Unicode : Encoding.GetEncoding(28591)).GetString(m, p, len);
                        p += len;
                        return s;
                    }
                default: throw new NotSupportedException("Parameter type 0x" + t.ToString("X2") + " is not supported.");
            }
        }

        static object Fixed(byte t, byte[] m, ref int p, int len)
        {
            int at = p; p += len;
            switch (t)
            {
                case 0x6D: case 0x3E: case 0x3B: return len == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                case 0x6F: case 0x3D:
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0));
                case 0x68: case 0x32: return m[at] != 0;
                case 0x24: var g = new byte[16]; Buffer.BlockCopy(m, at, g, 0, 16); return new Guid(g).ToString().ToUpper();
                default: return len == 1 ? m[at] : len == 2 ? BitConverter.ToInt16(m, at) : len == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
            }
        }

        // ---------------------------------------------------------------- statements

        // Runs a batch: SET options change the session, every other statement goes to SQLite.
        void RunText(string sql, Dictionary<string, object> prms, byte doneTok)
        {
            int pos = 0;
            // Only FMTONLY and NO_BROWSETABLE take effect. Every other "SET x ON|OFF" is removed
            // from the text and does nothing, and a SET that takes a value is passed to SQLite
            // unchanged.
            var set = new Regex(@"\bSET\s+(\w+)\s+(ON|OFF)\b\s*;?", RegexOptions.IgnoreCase);
            for (Match mt = set.Match(sql); ; mt = mt.NextMatch())
            {
                foreach (string stmt in Split(sql.Substring(pos, (mt.Success ? mt.Index : sql.Length) - pos)))
                    Exec(stmt, prms, doneTok);
                if (!mt.Success) break;
                bool on = mt.Groups[2].Value.ToUpper() == "ON";
                if (mt.Groups[1].Value.ToUpper() == "FMTONLY") _fmtOnly = on;
                if (mt.Groups[1].Value.ToUpper() == "NO_BROWSETABLE") _browse = on;
                pos = mt.Index + mt.Length;
            }
        }

        // Splits on ';' outside quotes.
        public static List<string> Split(string sql)
        {
            // Unlike T-SQL, statements are separated only by ';', so text without ';' goes to
            // SQLite as one statement. Only single quotes are tracked, so a ';' inside a comment
            // or a bracketed name still splits the text.
            var list = new List<string>();
            int start = 0; bool quote = false;
            for (int i = 0; i <= sql.Length; i++)
            {
                if (i < sql.Length && sql[i] == '\'') quote = !quote;
                if (i == sql.Length || (sql[i] == ';' && !quote))
                {
                    string s = sql.Substring(start, i - start).Trim();
                    if (s.Length > 0) list.Add(s);
                    start = i + 1;
                }
            }
            return list;
        }

        void Exec(string stmt, Dictionary<string, object> prms, byte doneTok)
        {
            Match call = Regex.Match(stmt, @"^(?:exec(?:ute)?\s+)?(\w+)$", RegexOptions.IgnoreCase);
            // A procedure named alone in a batch is called with no arguments, so those that need
            // one fail with the "expects parameter" error.
            if (call.Success && Procs.Contains(call.Groups[1].Value, StringComparer.OrdinalIgnoreCase))
            {
                CallProc(call.Groups[1].Value, new Dictionary<string, object>());
                return;
            }
            string verb = Regex.Match(stmt, @"^\(*\s*(\w+)").Groups[1].Value.ToLower();
            bool query = verb == "select" || verb == "with" || verb == "pragma";
            if (_fmtOnly && !query) return;
            SqliteCommand cmd = Command(Translate(stmt, prms, _user), prms);
            if (query) { Select(cmd, doneTok); return; }
            int n;
            using (cmd) n = cmd.ExecuteNonQuery();
            int curCmd = verb == "insert" ? 0xC3 : verb == "delete" ? 0xC4 : verb == "update" ? 0xC5 : 0;
            Done(doneTok, curCmd != 0 ? 0x11 : 0x01, curCmd, curCmd != 0 ? n : 0);
        }

        SqliteCommand Command(string sql, Dictionary<string, object> prms)
        {
            var cmd = new SqliteCommand(sql, _db);
            if (prms != null)
                foreach (var kv in prms)
                {
                    // Decimal values become double and may lose digits, and datetimes are bound as
                    // text. SQL Server keeps both types exact.
                    object v = kv.Value is decimal ? Convert.ToDouble(kv.Value) : kv.Value is DateTime ? ((DateTime)kv.Value).ToString("yyyy-MM-dd HH:mm:ss.fff") : kv.Value;
                    cmd.Parameters.Add(new SqliteParameter("@" + kv.Key, v ?? DBNull.Value));
                }
            return cmd;
        }

        int NonQuery(string sql, Dictionary<string, object> prms) { using (var cmd = Command(sql, prms)) return cmd.ExecuteNonQuery(); }

        // T-SQL that SQLite doesn't speak, rewritten.
        public static string Translate(string sql, Dictionary<string, object> prms, string user)
        {
            sql = Regex.Replace(sql, @"\bsys\.all_objects\b", "(select name collate nocase as name, case type when 'view' then 'VIEW' else 'USER_TABLE' end as type_desc from sqlite_master where type in ('table', 'view'))", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bsuser_sname\(\s*\)", "'" + user.Replace("'", "''") + "'", RegexOptions.IgnoreCase);
            // The N prefix is simply dropped, so Unicode literals become plain SQLite strings.
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            // '+' between strings (a literal or a string parameter on either side) becomes '||'.
            string operand = @"('(?:[^']|'')*'|@?[\w.\[\]]+)", was;
            do
            {
                was = sql;
                sql = Regex.Replace(sql, operand + @"\s*\+\s*" + operand, mt =>
                {
                    Func<string, bool> isText = s => s.StartsWith("'") || (s.StartsWith("@") && prms != null && prms.ContainsKey(s.Substring(1)) && prms[s.Substring(1)] is string);
                    return isText(mt.Groups[1].Value) || isText(mt.Groups[2].Value) ? mt.Groups[1].Value + " || " + mt.Groups[2].Value : mt.Value;
                });
            } while (sql != was);
            // select top n ...  ->  select ... limit n (at the end of that select, inside any parentheses)
            for (Match mt; (mt = Regex.Match(sql, @"\bselect\s+top\s+\(?(\d+)\)?\s+", RegexOptions.IgnoreCase)).Success;)
            {
                int end = mt.Index + mt.Length, depth = 0; bool quote = false;
                for (; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quote = !quote;
                    else if (!quote && c == '(') depth++;
                    else if (!quote && c == ')' && depth-- == 0) break;
                }
                sql = sql.Substring(0, mt.Index) + "select " + sql.Substring(mt.Index + mt.Length, end - mt.Index - mt.Length) + " limit " + mt.Groups[1].Value + sql.Substring(end);
            }
            // SQLite's nocase folds only ASCII letters, so accented letters compare
            // case-sensitively here, unlike SQL Server's Latin1_General CI_AS. Any max length
            // becomes 2147483647.
            if (Regex.IsMatch(sql, @"^\s*(create|alter)\s+table\b", RegexOptions.IgnoreCase))
                sql = Regex.Replace(sql, @"([,(]\s*(?:\[[^\]]+\]|\w+)\s+(?:n?varchar|n?char|n?text)\b)(\s*\(\s*(max|\d+)\s*\))?",
                    mt => mt.Groups[1].Value + (mt.Groups[2].Success ? "(" + (mt.Groups[3].Value.ToLower() == "max" ? "2147483647" : mt.Groups[3].Value) + ")" : "") + " collate nocase",
                    RegexOptions.IgnoreCase);
            return sql;
        }

        // ---------------------------------------------------------------- result sets

        void Select(SqliteCommand cmd, byte doneTok)
        {
            var cols = new List<Col>();
            var rows = new List<object[]>();
            using (cmd)
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                DataTable schema = r.GetSchemaTable();
                for (int i = 0; i < r.FieldCount; i++)
                {
                    DataRow s = schema.Rows[i];
                    Type t = (Type)s["DataType"];
                    var c = new Col { Name = r.GetName(i), Table = s["BaseTableName"] as string ?? "", Base = s["BaseColumnName"] as string ?? "",
                        Key = true.Equals(s["IsKey"]), Null = !false.Equals(s["AllowDBNull"]), Len = -1 };
                    c.Kind = r.GetDataTypeName(i) == "" ? -1 : t == typeof(string) ? KStr : t == typeof(long) ? KBig
                        : t == typeof(int) || t == typeof(short) || t == typeof(byte) ? KInt : t == typeof(bool) ? KBit : t == typeof(DateTime) ? KDate
                        : t == typeof(double) || t == typeof(float) || t == typeof(decimal) ? KFlt : t == typeof(byte[]) ? KBin : KStr;
                    if (c.Kind == KStr && s["ColumnSize"] is int && (int)s["ColumnSize"] <= 4000) c.Len = (int)s["ColumnSize"];
                    cols.Add(c);
                }
                while (!_fmtOnly && r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
            }
            for (int i = 0; i < cols.Count; i++)
            {
                Col c = cols[i];
                if (c.Kind < 0) // an expression: typed by its values
                {
                    object v = rows.Select(rw => rw[i]).FirstOrDefault(x => x != null);
                    c.Kind = v is long || v is int ? (rows.All(rw => rw[i] == null || Math.Abs(Convert.ToInt64(rw[i])) <= int.MaxValue) ? KInt : KBig)
                        : v is double ? KFlt : v is byte[] ? KBin : v is DateTime ? KDate : v is bool ? KBit : KStr;
                    c.Null = true;
                }
                if (c.Kind == KStr && c.Len > 0 && rows.Any(rw => rw[i] != null && Convert.ToString(rw[i], CultureInfo.InvariantCulture).Length > c.Len)) c.Len = -1;
            }
            // COLMETADATA
            B(0x81); US(cols.Count);
            foreach (Col c in cols)
            {
                L(0); US((c.Null ? 1 : 0) | 0x08);
                switch (c.Kind)
                {
                    // Every text column goes out as nvarchar, whatever its declared type, and
                    // becomes nvarchar(max) when its size is unknown, over 4000 characters, or
                    // exceeded by a value.
                    case KStr: B(0xE7); US(c.Len > 0 ? c.Len * 2 : 0xFFFF); Bytes(Collation); break;
                    case KBin: B(0xA5); US(0xFFFF); break;
                    case KInt: if (c.Fixed) B(0x38); else { B(0x26); B(4); } break;
                    case KBig: if (c.Fixed) B(0x7F); else { B(0x26); B(8); } break;
                    case KBit: if (c.Fixed) B(0x32); else { B(0x68); B(1); } break;
                    case KDate: if (c.Fixed) B(0x3D); else { B(0x6F); B(8); } break;
                    // Decimal and money columns go out as float, not as decimal or money types.
                    case KFlt: if (c.Fixed) B(0x3E); else { B(0x6D); B(8); } break;
                }
                BVar(c.Name);
            }
            if (_browse) BrowseInfo(cols);
            foreach (object[] row in rows)
            {
                B(0xD1);
                for (int i = 0; i < cols.Count; i++) WriteValue(cols[i], row[i]);
            }
            Done(doneTok, 0x11, 0xC1, rows.Count);
        }

        // TABNAME and COLINFO: the base table of each column and which columns are its key.
        void BrowseInfo(List<Col> cols)
        {
            var tables = cols.Where(c => c.Table != "").Select(c => c.Table).Distinct().ToList();
            B(0xA4); US(tables.Sum(t => 1 + 2 + t.Length * 2));
            foreach (string t in tables) { B(1); USVar(t); }
            var info = new MemoryStream();
            MemoryStream keep = _o; _o = info;
            for (int i = 0; i < cols.Count; i++)
            {
                Col c = cols[i];
                bool diff = c.Base != "" && !string.Equals(c.Base, c.Name, StringComparison.OrdinalIgnoreCase);
                B(i + 1); B(tables.IndexOf(c.Table) + 1);
                B((c.Table == "" ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (diff ? 0x20 : 0));
                if (diff) BVar(c.Base);
            }
            _o = keep;
            B(0xA5); US((int)info.Length); Bytes(info.ToArray());
        }

        void WriteValue(Col c, object v)
        {
            switch (c.Kind)
            {
                case KStr:
                case KBin:
                    if (v == null) { if (c.Len > 0) US(0xFFFF); else LL(-1); return; }
                    byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (c.Len > 0) { US(b.Length); Bytes(b); return; }
                    LL(b.Length);
                    if (b.Length > 0) { L(b.Length); Bytes(b); }
                    L(0);
                    return;
            }
            if (v == null && !c.Fixed) { B(0); return; }
            if (v == null) v = c.Kind == KDate ? new DateTime(1900, 1, 1) : (object)0;
            if (!c.Fixed) B(c.Kind == KInt ? 4 : c.Kind == KBit ? 1 : 8);
            switch (c.Kind)
            {
                case KInt: L(Convert.ToInt32(v)); break;
                case KBig: LL(Convert.ToInt64(v)); break;
                case KBit: B(v is string ? ((string)v == "1" || string.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToBoolean(v) ? 1 : 0); break;
                case KFlt: Bytes(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture))); break;
                case KDate:
                    DateTime d = v is DateTime ? (DateTime)v : DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
                    L((d.Date - new DateTime(1900, 1, 1)).Days); L((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
            }
        }

        // ---------------------------------------------------------------- procedures

        static object Arg(Dictionary<string, object> prms, string proc, string name)
        {
            object v;
            if (!prms.TryGetValue(name, out v))
                throw new Exception(string.Format("Procedure or function '{0}' expects parameter '@{1}', which was not supplied.", proc, name));
            return v;
        }

        static string TableName(object v)
        {
            string t = Convert.ToString(v);
            if (!Regex.IsMatch(t ?? "", @"^\w+$")) throw new Exception("Invalid table name '" + t + "'.");
            return t;
        }

        const string Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";

        int CallProc(string proc, Dictionary<string, object> prms)
        {
            var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            switch (proc.ToLower())
            {
                case "sp_helpuser": // the roles the user is a member of, or public
                    // Unlike SQL Server's sp_helpuser, only UserName, RoleName and LoginName are
                    // returned. Roles come from sys_role_members, or 'public' when the user is in
                    // none.
                    p["n"] = prms.ContainsKey("name_in_db") ? prms["name_in_db"] : _user;
                    Select(Command("select @n as UserName, RoleName, @n as LoginName from sys_role_members where MemberName = @n "
                        + "union all select @n, 'public', @n where not exists (select 1 from sys_role_members where MemberName = @n)", p), 0xFF);
                    return 0;
                case "sp_addrolemember":
                    p["r"] = Arg(prms, proc, "rolename"); p["m"] = Arg(prms, proc, "membername");
                    NonQuery("insert or ignore into sys_role_members (MemberName, RoleName) values (@m, @r)", p);
                    return 0;
                case "squencenextvalue": // the next value comes back as the return status
                    p["s"] = Arg(prms, proc, "SeqenceID");
                    NonQuery("insert or ignore into _MDSequences (SequenceID, Value) values (@s, 0)", p);
                    NonQuery("update _MDSequences set Value = Value + 1 where SequenceID = @s", p);
                    using (var cmd = Command("select Value from _MDSequences where SequenceID = @s", p)) return Convert.ToInt32(cmd.ExecuteScalar());
                case "pcacheaddtable": // registers the table and keeps its Modified stamp current through triggers
                    {
                        string t = TableName(Arg(prms, proc, "TableName"));
                        p["t"] = t;
                        NonQuery("insert or replace into _MDPCache (TableName, Modified) values (@t, " + Now + ")", p);
                        foreach (string ev in new[] { "insert", "update", "delete" })
                            NonQuery(string.Format("create trigger if not exists [pcache_{0}_{1}] after {1} on [{0}] begin update _MDPCache set Modified = {2} where TableName = '{0}'; end", t, ev, Now), null);
                        return 0;
                    }
                case "pcacheremovetable":
                    {
                        string t = TableName(Arg(prms, proc, "TableName"));
                        p["t"] = t;
                        NonQuery("delete from _MDPCache where TableName = @t", p);
                        foreach (string ev in new[] { "insert", "update", "delete" })
                            NonQuery(string.Format("drop trigger if exists [pcache_{0}_{1}]", t, ev), null);
                        return 0;
                    }
                case "deleterelatedrecords": // rows of any table that point at the UUID through a ...UUID column
                    {
                        p["u"] = Arg(prms, proc, "UUID");
                        var tables = new List<string>();
                        using (var cmd = Command("select name from sqlite_master where type = 'table' and name not like 'sqlite%'", null))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read()) tables.Add(r.GetString(0));
                        foreach (string t in tables)
                        {
                            var cols = new List<string>();
                            using (var cmd = Command("pragma table_info([" + t + "])", null))
                            using (var r = cmd.ExecuteReader())
                                while (r.Read()) cols.Add(r.GetString(1));
                            foreach (string c in cols.Where(c => c.EndsWith("UUID", StringComparison.OrdinalIgnoreCase) && !c.Equals("UUID", StringComparison.OrdinalIgnoreCase)))
                                NonQuery(string.Format("delete from [{0}] where [{1}] = @u", t, c), p);
                        }
                        return 0;
                    }
            }
            throw new Exception(string.Format("Could not find stored procedure '{0}'.", proc));
        }
    }
}
