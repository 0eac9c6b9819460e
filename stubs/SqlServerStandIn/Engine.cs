// Stand-in for Microsoft SQL Server (part of SqlServerStandIn): runs T-SQL batches, procedures and scalar
// functions of one client session against its SQLite database (variables, IF/ELSE, WHILE, BEGIN/END,
// DECLARE/SET, SELECT/INSERT/UPDATE/DELETE, CREATE/DROP, catalog views, transactions, bulk inserts).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public class Var { public string Type; public object Value; }

	public class Ctx
	{
		public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
		public Session Out;		// null inside scalar functions
		public bool InProc;
		public bool Returned;
		public object ReturnValue;
	}

	public class Engine : IDisposable
	{
		[ThreadStatic] public static Engine Current;

		public readonly string Database;
		readonly SqliteConnection m_Conn;
		int m_TranCount;
		bool m_NoCount, m_FmtOnly, m_Browse;
		long m_RowCount;
		string m_BulkTable;
		HashSet<string> m_Functions;
		public readonly string Path;

		public Engine(string database)
		{
			Database = database;
			Path = Program.OpenCatalog(database);
			m_Conn = new SqliteConnection("Data Source=" + Path + ";BinaryGUID=False;DateTimeFormat=ISO8601");
			m_Conn.Open();
			Current = this;
			Exec("PRAGMA busy_timeout=20000");
		}

		public static void Prepare(SqliteConnection c)
		{
			foreach (var s in new[] {
				"PRAGMA journal_mode=WAL",
				"CREATE TABLE IF NOT EXISTS __objects(id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT COLLATE NOCASE, xtype TEXT, parent_id INT, is_disabled INT DEFAULT 0, body TEXT)",
				"CREATE TABLE IF NOT EXISTS __columns(obj_id INT, name TEXT COLLATE NOCASE, colid INT, type TEXT, is_identity INT, cdefault INT, nullable INT, maxlen INT, prec INT, scale INT)",
				"CREATE VIEW IF NOT EXISTS sysobjects AS SELECT id, name, xtype, xtype AS type, parent_id AS parent_obj, 1 AS uid FROM __objects",
				"CREATE VIEW IF NOT EXISTS syscolumns AS SELECT obj_id AS id, name, colid, cdefault, type AS typename FROM __columns",
				"CREATE VIEW IF NOT EXISTS syscomments AS SELECT id, 1 AS colid, body AS text FROM __objects WHERE body IS NOT NULL",
				"CREATE VIEW IF NOT EXISTS sys_triggers AS SELECT name, id AS object_id, parent_id, 'TR' AS type, 'SQL_TRIGGER' AS type_desc, is_disabled, 0 AS is_instead_of_trigger FROM __objects WHERE xtype = 'TR'",
				"CREATE VIEW IF NOT EXISTS sys_objects AS SELECT name, id AS object_id, parent_id AS parent_object_id, xtype AS type FROM __objects",
				"CREATE VIEW IF NOT EXISTS sys_tables AS SELECT name, id AS object_id FROM __objects WHERE xtype = 'U'",
				"CREATE VIEW IF NOT EXISTS information_schema_tables AS SELECT 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE xtype WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM __objects WHERE xtype IN ('U','V')",
				"CREATE VIEW IF NOT EXISTS information_schema_columns AS SELECT 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.colid AS ORDINAL_POSITION, " +
					"CASE WHEN instr(c.type, '(') > 0 THEN substr(c.type, 1, instr(c.type, '(') - 1) ELSE c.type END AS DATA_TYPE, c.maxlen AS CHARACTER_MAXIMUM_LENGTH, " +
					"c.prec AS NUMERIC_PRECISION, c.scale AS NUMERIC_SCALE, CASE c.nullable WHEN 0 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE FROM __columns c JOIN __objects o ON o.id = c.obj_id" })
				using (var cmd = new SqliteCommand(s, c)) cmd.ExecuteNonQuery();
		}

		public void Dispose()
		{
			try { if (m_TranCount > 0) Exec("ROLLBACK"); } catch { }
			m_Conn.Dispose();
		}

		public void Reset()
		{
			if (m_TranCount > 0) { try { Exec("ROLLBACK"); } catch { } m_TranCount = 0; }
			m_NoCount = m_FmtOnly = m_Browse = false;
			m_BulkTable = null;
		}

		void Exec(string sql)
		{
			using (var cmd = new SqliteCommand(sql, m_Conn)) cmd.ExecuteNonQuery();
		}

		// ---- transactions ----

		public void Begin() { if (m_TranCount++ == 0) Exec("BEGIN"); }

		public void Commit()
		{
			if (m_TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
			if (--m_TranCount == 0) Exec("COMMIT");
		}

		public void Rollback()
		{
			if (m_TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
			m_TranCount = 0; Exec("ROLLBACK");
		}

		public string GlobalVar(string name)
		{
			switch (name.ToUpperInvariant())
			{
				case "@@ROWCOUNT": return m_RowCount.ToString();
				case "@@TRANCOUNT": return m_TranCount.ToString();
				case "@@IDENTITY":
					// last_insert_rowid gives the rowid of the last insert into any table, whether
					// or not it has an identity column, where SQL Server's @@IDENTITY is NULL
					// until an identity value has been generated.
					using (var c = new SqliteCommand("SELECT last_insert_rowid()", m_Conn)) return Convert.ToString(c.ExecuteScalar());
				// Every session reports the same id here, where SQL Server gives each session its
				// own @@SPID.
				case "@@SPID": return "51";
				// @@ERROR is always 0 here, even after a failed statement, where SQL Server
				// returns the error number of the last statement.
				case "@@ERROR": return "0";
				case "@@VERSION": return "'Microsoft SQL Server 2016 (stand-in over SQLite)'";
				case "@@SERVERNAME": return "'STANDIN'";
			}
			throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
		}

		/// <summary>The columns of a table or view (none for a name that is neither).</summary>
		public HashSet<string> Columns(string table)
		{
			var cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			using (var cmd = new SqliteCommand("SELECT name FROM pragma_table_info(@t)", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@t", table));
				using (var r = cmd.ExecuteReader()) while (r.Read()) cols.Add(r.GetString(0));
			}
			return cols;
		}

		public bool IsFunction(string name)
		{
			if (m_Functions == null)
			{
				m_Functions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				using (var c = new SqliteCommand("SELECT name FROM __objects WHERE xtype = 'FN'", m_Conn))
				using (var r = c.ExecuteReader()) while (r.Read()) m_Functions.Add(r.GetString(0));
			}
			return m_Functions.Contains(name);
		}

		// ---- batches and statements ----

		public void ExecuteBatch(string sql, Session s, Ctx ctx)
		{
			var t = TSql.Lex(sql);
			if (ctx == null) ctx = new Ctx();
			ctx.Out = s;
			int i = 0;
			while (i < t.Count && !ctx.Returned) i = ExecStmt(t, i, ctx);
		}

		int SkipStmt(List<Tok> t, int i)
		{
			if (t[i].K == TK.Semi) return i + 1;
			if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
			{
				i++;
				while (i < t.Count && !t[i].Is("END")) i = SkipStmt(t, i);
				return Semi(t, i + 1);
			}
			if (t[i].Is("IF"))
			{
				int j = SkipStmt(t, TSql.StatementEnd(t, i));
				if (j < t.Count && t[j].Is("ELSE")) j = SkipStmt(t, j + 1);
				return j;
			}
			if (t[i].Is("WHILE")) return SkipStmt(t, TSql.StatementEnd(t, i));
			return Semi(t, TSql.StatementEnd(t, i));
		}

		static int Semi(List<Tok> t, int i) { return i < t.Count && t[i].K == TK.Semi ? i + 1 : i; }

		int ExecStmt(List<Tok> t, int i, Ctx c)
		{
			var first = t[i];
			if (first.K == TK.Semi) return i + 1;
			string k = first.U;
			if (k == "BEGIN" && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
			{
				i++;
				while (i < t.Count && !t[i].Is("END"))
					i = c.Returned ? SkipStmt(t, i) : ExecStmt(t, i, c);
				return Semi(t, i + 1);
			}
			if (k == "IF")
			{
				int ce = TSql.StatementEnd(t, i);
				bool cond = Truth(t, i + 1, ce, c);
				int j = cond ? ExecStmt(t, ce, c) : SkipStmt(t, ce);
				if (j < t.Count && t[j].Is("ELSE")) j = !cond && !c.Returned ? ExecStmt(t, j + 1, c) : SkipStmt(t, j + 1);
				return j;
			}
			if (k == "WHILE")
			{
				int ce = TSql.StatementEnd(t, i);
				int end = SkipStmt(t, ce);
				// The loop also stops after 1,000,000 passes while the condition is still true, a
				// cap SQL Server does not have, so a runaway loop ends quietly instead of running
				// on.
				for (int guard = 0; guard < 1000000 && !c.Returned && Truth(t, i + 1, ce, c); guard++) ExecStmt(t, ce, c);
				return end;
			}
			int e = TSql.StatementEnd(t, i);
			Simple(t, i, e, c);
			return Semi(t, e);
		}

		void Simple(List<Tok> t, int i, int e, Ctx c)
		{
			string k = t[i].U;
			switch (k)
			{
				case "SELECT": case "WITH": Select(t, i, e, c); return;
				case "INSERT":
					if (i + 1 < e && t[i + 1].Is("BULK")) { InsertBulk(t, i + 2, e, c); return; }
					Dml(t, i, e, c, 0xC3); return;
				case "UPDATE": Dml(t, i, e, c, 0xC5); return;
				case "DELETE": Dml(t, i, e, c, 0xC4); return;
				case "DECLARE": Declare(t, i + 1, e, c); return;
				case "SET": Set(t, i + 1, e, c); return;
				case "EXEC": case "EXECUTE": ExecCall(t, i + 1, e, c); return;
				case "RETURN":
					c.Returned = true;
					if (e > i + 1) c.ReturnValue = Eval(t, i + 1, e, c);
					return;
				case "CREATE": case "ALTER": Create(t, i, e, c); return;
				case "DROP": Drop(t, i, e); return;
				case "ENABLE": case "DISABLE": Trigger(t, i, e, k == "DISABLE"); return;
				case "TRUNCATE":
					// TRUNCATE runs as a plain DELETE, so an AUTOINCREMENT identity keeps counting
					// from its last value, where SQL Server's TRUNCATE TABLE resets the identity
					// seed.
					Run("DELETE FROM " + QName(t[e - 1].T), c);
					return;
				case "BEGIN": Begin(); return;
				case "COMMIT": Commit(); return;
				case "ROLLBACK": Rollback(); return;
				// PRINT is dropped here, where SQL Server sends its text to the client as an
				// informational message.
				case "PRINT": case "USE": case "GO": return;
				case "RAISERROR":
					var args = TSql.SplitComma(TSql.Tree(t, i + 1, e)[0].Kids);
					int sev = Convert.ToInt32(EvalNodes(args[1], c));
					// Only the message and severity arguments are used: format arguments such as
					// %s or %d are not substituted, the number is always 50000, severities above
					// 16 are cut to 16, and below 11 nothing reaches the client, where SQL Server
					// sends such a RAISERROR as an informational message.
					if (sev >= 11) throw new SqlError(50000, Values.ToText(EvalNodes(args[0], c)), (byte)Math.Min(sev, 16));
					return;
			}
			throw new SqlError(156, "Incorrect syntax near the keyword '" + t[i].T + "'.", 15);
		}

		static string QName(string n) { return "\"" + n.Replace("\"", "\"\"") + "\""; }

		// ---- expressions ----

		public object Eval(List<Tok> t, int from, int to, Ctx c)
		{
			string sql = "SELECT " + TSql.Translate(t, from, to, this);
			using (var cmd = Command(sql, c)) return Checked(cmd.ExecuteScalar());
		}

		static object Checked(object v) { Fn.Check(); return Values.FromDb(v); }

		public object Lookup(string sql, object p)
		{
			using (var cmd = new SqliteCommand(sql, m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@p", Values.ToDb(p)));
				return Values.FromDb(cmd.ExecuteScalar());
			}
		}

		object EvalNodes(List<TSql.Node> ns, Ctx c)
		{
			string sql = "SELECT " + TSql.Text(TSql.Xlate(ns, this));
			using (var cmd = Command(sql, c)) return Checked(cmd.ExecuteScalar());
		}

		bool Truth(List<Tok> t, int from, int to, Ctx c)
		{
			string sql = "SELECT CASE WHEN " + TSql.Translate(t, from, to, this) + " THEN 1 ELSE 0 END";
			using (var cmd = Command(sql, c)) return Convert.ToInt64(Checked(cmd.ExecuteScalar())) == 1;
		}

		SqliteCommand Command(string sql, Ctx c)
		{
			var cmd = new SqliteCommand(sql, m_Conn);
			if (c != null)
				foreach (var v in c.Vars)
				{
					string pn = "@v_" + v.Key.Substring(1);
					if (sql.IndexOf(pn + " ", StringComparison.OrdinalIgnoreCase) >= 0)
						cmd.Parameters.Add(new SqliteParameter(pn, Values.ToDb(v.Value.Value)));
				}
			if (Regex.IsMatch(sql, @"@v_\w+") && c != null)
			{
				foreach (Match m in Regex.Matches(sql, @"@v_(\w+)"))
					if (!c.Vars.ContainsKey("@" + m.Groups[1].Value))
						throw new SqlError(137, "Must declare the scalar variable \"@" + m.Groups[1].Value + "\".", 15);
			}
			return cmd;
		}

		int Run(string sql, Ctx c)
		{
			try
			{
				using (var cmd = Command(sql, c))
				{
					int n = cmd.ExecuteNonQuery();
					Fn.Check();
					m_RowCount = n;
					return n;
				}
			}
			catch (SqliteException ex) { throw Translate(ex); }
		}

		public static SqlError ToSqlError(Exception ex)
		{
			if (ex is SqlError) return (SqlError)ex;
			if (ex is SqliteException) return Translate((SqliteException)ex);
			return new SqlError(50000, ex.Message);
		}

		public static SqlError Translate(SqliteException ex)
		{
			string m = ex.Message;
			int nl = m.IndexOf('\n');
			if (nl >= 0) m = m.Substring(nl + 1).Trim();
			Match mt;
			if ((mt = Regex.Match(m, "no such table: (?:main\\.)?(\\S+)")).Success) return new SqlError(208, "Invalid object name '" + mt.Groups[1].Value + "'.");
			if ((mt = Regex.Match(m, "no such column: (\\S+)")).Success) return new SqlError(207, "Invalid column name '" + mt.Groups[1].Value.Split('.').Last() + "'.");
			if ((mt = Regex.Match(m, "UNIQUE constraint failed: (\\S+)")).Success)
				return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo." + mt.Groups[1].Value.Split('.')[0].TrimEnd(',') + "'. The statement has been terminated.", 14);
			if ((mt = Regex.Match(m, "NOT NULL constraint failed: (\\S+)")).Success)
			{
				var p = mt.Groups[1].Value.Split('.');
				return new SqlError(515, "Cannot insert the value NULL into column '" + p.Last() + "', table '" + p[0] + "'; column does not allow nulls. INSERT fails. The statement has been terminated.");
			}
			if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m, 15);
			return new SqlError(50000, m);
		}

		// ---- SELECT ----

		void Select(List<Tok> t, int i, int e, Ctx c)
		{
			int v = i + 1;
			if (v < e && t[v].Is("DISTINCT")) v++;
			if (v < e && t[v].Is("TOP")) v += t[v + 1].K == TK.LP ? 4 : 2;
			if (v + 1 < e && t[v].K == TK.Var && t[v + 1].K == TK.Op && t[v + 1].T == "=")
			{
				SelectAssign(t, i, e, c);
				return;
			}
			string sql = TSql.Translate(t, i, e, this);
			var r = Query(sql, c, m_FmtOnly, m_Browse);
			m_RowCount = r.Rows.Count;
			if (c.Out != null) c.Out.SendResult(r, c.InProc);
		}

		/// <summary>SELECT @a = expr, @b = expr FROM ... : the variables take the values of the last row.</summary>
		void SelectAssign(List<Tok> t, int i, int e, Ctx c)
		{
			var ns = TSql.Tree(t, i + 1, e);
			var q = new List<TSql.Node> { new TSql.Node { Tok = new Tok(TK.Word, "SELECT") } };
			while (!ns[0].IsK(TK.Var)) { q.Add(ns[0]); ns.RemoveAt(0); }
			int head = q.Count;
			int from = ns.FindIndex(n => n.Is("FROM"));
			var list = from < 0 ? ns : ns.Take(from).ToList();
			var targets = new List<string>();
			foreach (var item in TSql.SplitComma(list))
			{
				targets.Add(item[0].Tok.T);
				if (q.Count > head) q.Add(new TSql.Node { Tok = new Tok(TK.Comma, ",") });
				q.AddRange(item.Skip(2));
			}
			if (from >= 0) q.AddRange(ns.Skip(from));
			string sql = TSql.Text(TSql.Xlate(q, this));
			using (var cmd = Command(sql, c))
			using (var r = cmd.ExecuteReader())
			{
				int rows = 0;
				while (r.Read())
				{
					rows++;
					for (int k = 0; k < targets.Count; k++) Assign(c, targets[k], Values.FromDb(SafeGet(r, k)));
				}
				m_RowCount = rows;
			}
			Fn.Check();
		}

		static object SafeGet(SqliteDataReader r, int i)
		{
			try { return r.GetValue(i); }
			catch { try { return r.GetString(i); } catch { return DBNull.Value; } }
		}

		public Result Query(string sql, Ctx c, bool fmtOnly, bool browse)
		{
			var res = new Result();
			try
			{
				using (var cmd = Command(sql, c))
				using (var r = cmd.ExecuteReader())
				{
					int n = r.FieldCount;
					var decl = new string[n];
					for (int k = 0; k < n; k++)
					{
						string name = r.GetName(k);
						if (name.IndexOfAny("()'@".ToCharArray()) >= 0 || Regex.IsMatch(name, @"^[\d-]")) name = "";
						decl[k] = r.GetDataTypeName(k);
						res.Cols.Add(new Col { Name = name });
					}
					if (!fmtOnly)
						while (r.Read())
						{
							var row = new object[n];
							for (int k = 0; k < n; k++) row[k] = SafeGet(r, k);
							res.Rows.Add(row);
						}
					Fn.Check();
					if (browse) BrowseInfo(r, res, fmtOnly);
					for (int k = 0; k < n; k++) Values.SetType(res, k, decl[k]);
				}
			}
			catch (SqliteException ex) { throw Translate(ex); }
			return res;
		}

		/// <summary>Base tables, base columns, keys and identity of a result, as browse mode (NO_BROWSETABLE ON) reports them.</summary>
		void BrowseInfo(SqliteDataReader r, Result res, bool fmtOnly)
		{
			res.Browse = true;
			var st = r.GetSchemaTable();
			for (int k = 0; k < res.Cols.Count; k++)
			{
				var row = st.Rows[k];
				string bt = row["BaseTableName"] as string, bc = row["BaseColumnName"] as string;
				var col = res.Cols[k];
				if (string.IsNullOrEmpty(bt)) { col.Expr = true; continue; }
				col.BaseTable = bt; col.BaseCol = bc;
				if (!res.Tables.Contains(bt, StringComparer.OrdinalIgnoreCase)) res.Tables.Add(bt);
				else col.BaseTable = res.Tables.First(x => string.Equals(x, bt, StringComparison.OrdinalIgnoreCase));
			}
			foreach (var table in res.Tables.ToList())
			{
				var keys = new List<string[]>();
				using (var cmd = new SqliteCommand("SELECT name, type, pk FROM pragma_table_info(@t) WHERE pk > 0 ORDER BY pk", m_Conn))
				{
					cmd.Parameters.Add(new SqliteParameter("@t", table));
					using (var kr = cmd.ExecuteReader()) while (kr.Read()) keys.Add(new[] { kr.GetString(0), kr.GetString(1) });
				}
				var ident = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				using (var cmd = new SqliteCommand("SELECT c.name FROM __columns c JOIN __objects o ON o.id = c.obj_id WHERE o.name = @t AND c.is_identity = 1", m_Conn))
				{
					cmd.Parameters.Add(new SqliteParameter("@t", table));
					using (var kr = cmd.ExecuteReader()) while (kr.Read()) ident.Add(kr.GetString(0));
				}
				foreach (var col in res.Cols.Where(x => x.BaseTable == table))
					if (ident.Contains(col.BaseCol)) col.Identity = true;
				foreach (var key in keys)
				{
					var col = res.Cols.FirstOrDefault(x => x.BaseTable == table && string.Equals(x.BaseCol, key[0], StringComparison.OrdinalIgnoreCase));
					if (col != null) { col.Key = true; continue; }
					if (!fmtOnly) continue;
					col = new Col { Name = key[0], BaseTable = table, BaseCol = key[0], Key = true, Hidden = true, Identity = ident.Contains(key[0]) };
					res.Cols.Add(col);
					Values.SetType(res, res.Cols.Count - 1, key[1]);
				}
			}
		}

		// ---- INSERT / UPDATE / DELETE ----

		void Dml(List<Tok> t, int i, int e, Ctx c, ushort cmd)
		{
			var toks = t.GetRange(i, e - i);
			if (cmd == 0xC3 && !toks[1].Is("INTO")) toks.Insert(1, new Tok(TK.Word, "INTO"));
			if (cmd == 0xC4 && !toks[1].Is("FROM")) toks.Insert(1, new Tok(TK.Word, "FROM"));
			if (m_FmtOnly) return;
			string sql = TSql.Translate(toks, 0, toks.Count, this);
			int n = Run(sql, c);
			if (c.Out != null) c.Out.SendCount(cmd, m_NoCount ? -1 : n, c.InProc);
		}

		// ---- DECLARE / SET ----

		void Declare(List<Tok> t, int i, int e, Ctx c)
		{
			var ns = TSql.Tree(t, i, e);
			foreach (var item in TSql.SplitComma(ns))
			{
				string name = item[0].Tok.T;
				int eq = item.FindIndex(n => n.IsOp("="));
				var typeNodes = item.Skip(1).Take((eq < 0 ? item.Count : eq) - 1).Where(n => !n.Is("AS")).ToList();
				var v = new Var { Type = TSql.TypeText(typeNodes) };
				c.Vars[name] = v;
				if (eq >= 0) v.Value = Values.Coerce(EvalNodes(item.Skip(eq + 1).ToList(), c), v.Type);
			}
		}

		void Assign(Ctx c, string name, object value)
		{
			Var v;
			if (!c.Vars.TryGetValue(name, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
			v.Value = Values.Coerce(value, v.Type);
		}

		void Set(List<Tok> t, int i, int e, Ctx c)
		{
			if (t[i].K == TK.Var)
			{
				string op = t[i + 1].T;
				object val = Eval(t, i + 2, e, c);
				if (op == "+=" || op == "-=")
				{
					var cur = c.Vars.ContainsKey(t[i].T) ? c.Vars[t[i].T].Value : null;
					val = op == "+=" ? Functions.Add(cur, val) : Functions.Sub(cur, val);
				}
				Assign(c, t[i].T, val);
				return;
			}
			string opt = t[i].U;
			bool on = e > i + 1 && t[e - 1].Is("ON");
			if (opt == "NOCOUNT") m_NoCount = on;
			else if (opt == "FMTONLY") m_FmtOnly = on;
			else if (opt == "NO_BROWSETABLE") m_Browse = on;
		}

		// ---- EXEC ----

		void ExecCall(List<Tok> t, int i, int e, Ctx c)
		{
			if (t[i].K == TK.LP)
			{
				ExecuteBatch(Values.ToText(Eval(t, i, e, c)), c.Out, new Ctx { Out = c.Out, InProc = c.InProc });
				return;
			}
			string ret = null;
			if (t[i].K == TK.Var && t[i + 1].T == "=") { ret = t[i].T; i += 2; }
			int j = i;
			while (j + 1 < e && t[j + 1].K == TK.Dot) j += 2;
			while (j < e && t[j].K == TK.Dot) j++;
			string name = t[j].T;
			var args = new List<KeyValuePair<string, object>>();
			var outs = new List<KeyValuePair<int, string>>();
			if (j + 1 < e)
				foreach (var item in TSql.SplitComma(TSql.Tree(t, j + 1, e)))
				{
					string pn = null;
					var expr = item;
					if (item.Count > 2 && item[0].IsK(TK.Var) && item[1].IsOp("=")) { pn = item[0].Tok.T; expr = item.Skip(2).ToList(); }
					bool isOut = expr.Count > 1 && (expr[expr.Count - 1].Is("OUTPUT") || expr[expr.Count - 1].Is("OUT"));
					if (isOut) { expr = expr.Take(expr.Count - 1).ToList(); outs.Add(new KeyValuePair<int, string>(args.Count, expr[0].Tok.T)); }
					args.Add(new KeyValuePair<string, object>(pn, expr.Count == 1 && expr[0].IsK(TK.Word) && !expr[0].Is("NULL") ? expr[0].Tok.T : EvalNodes(expr, c)));
				}
			var pars = args.Select(a => new Param { Name = a.Key, Value = a.Value }).ToList();
			foreach (var o in outs) pars[o.Key].Output = true;
			int status = CallProc(name, pars, c.Out);
			foreach (var o in outs) Assign(c, o.Value, pars[o.Key].Value);
			if (ret != null) Assign(c, ret, status);
		}

		public int ExecuteRpc(string name, int procId, List<Param> pars, Session s)
		{
			if (procId == 10) name = "sp_executesql";
			else if (procId != 0) throw new SqlError(2812, "Could not find stored procedure id " + procId + ".");
			return CallProc(name, pars, s);
		}

		int CallProc(string name, List<Param> pars, Session s)
		{
			string lname = name.ToLowerInvariant();
			if (lname == "sp_executesql")
			{
				var ctx = new Ctx { Out = s, InProc = true };
				if (pars.Count > 1 && pars[1].Value is string)
					foreach (var d in ParamDecls(TSql.Lex((string)pars[1].Value), 0))
						ctx.Vars[d.Name] = new Var { Type = d.Type };
				for (int k = 2; k < pars.Count; k++)
				{
					Var v;
					if (!ctx.Vars.TryGetValue(pars[k].Name, out v)) ctx.Vars[pars[k].Name] = v = new Var();
					v.Value = Values.Coerce(pars[k].Value, v.Type);
				}
				bool keep = m_NoCount;
				try { ExecuteBatch(Values.ToText(pars[0].Value), s, ctx); }
				finally { m_NoCount = keep; }
				for (int k = 2; k < pars.Count; k++) if (pars[k].Output) { pars[k].Value = ctx.Vars[pars[k].Name].Value; pars[k].OutCol = Values.ColFor(pars[k].Value); }
				return 0;
			}
			if (lname == "sp_tablecollations_100" || lname == "sp_tablecollations_90")
			{
				string table = Values.ToText(pars[0].Value);
				// The collation columns are always NULL here, where SQL Server returns each
				// column's collation.
				var res = Query("SELECT cid + 1 AS colid, name, NULL AS tds_collation, NULL AS collation_name FROM pragma_table_info(" + Values.Literal(Unquote(table)) + ")", null, false, false);
				Values.SetType(res, 2, "varbinary(5)"); Values.SetType(res, 3, "nvarchar(128)");
				if (s != null) s.SendResult(res, s.InRpc);
				return 0;
			}
			string body = ObjectBody(name, "P");
			if (body == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
			var t = TSql.Lex(body);
			int i = 2;
			while (t[i].K != TK.Var && !t[i].Is("AS")) i++;
			var decls = ParamDecls(t, i);
			int asAt = decls.Count > 0 ? decls[decls.Count - 1].End : i;
			while (!t[asAt].Is("AS")) asAt++;
			var c = new Ctx { Out = s, InProc = true };
			var bound = new List<KeyValuePair<Param, Decl>>();
			int pos = 0;
			foreach (var p in pars)
			{
				var d = p.Name == null ? (pos < decls.Count ? decls[pos] : null) : decls.FirstOrDefault(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
				pos++;
				if (d == null)
				{
					if (p.Name != null) throw new SqlError(8145, p.Name + " is not a parameter for procedure " + name + ".");
					throw new SqlError(8144, "Procedure or function " + name + " has too many arguments specified.");
				}
				c.Vars[d.Name] = new Var { Type = d.Type, Value = Values.Coerce(p.Value, d.Type) };
				bound.Add(new KeyValuePair<Param, Decl>(p, d));
			}
			foreach (var d in decls.Where(x => !c.Vars.ContainsKey(x.Name)))
			{
				if (d.Default == null && !d.Output)
					throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + d.Name + "', which was not supplied.");
				c.Vars[d.Name] = new Var { Type = d.Type, Value = d.Default == null ? null : Values.Coerce(Eval(d.Default, 0, d.Default.Count, null), d.Type) };
			}
			int j = asAt + 1;
			bool noCount = m_NoCount;
			try { while (j < t.Count && !c.Returned) j = ExecStmt(t, j, c); }
			finally { m_NoCount = noCount; }
			foreach (var b in bound.Where(x => x.Key.Output && x.Value.Output))
			{
				b.Key.Value = c.Vars[b.Value.Name].Value;
				b.Key.OutCol = Values.ColFor(b.Key.Value);
			}
			return c.ReturnValue == null ? 0 : Convert.ToInt32(c.ReturnValue);
		}

		static string Unquote(string n)
		{
			var parts = n.Split('.');
			return parts[parts.Length - 1].Trim('[', ']', '"');
		}

		class Decl { public string Name, Type; public List<Tok> Default; public bool Output; public int End; }

		/// <summary>@name type [= default] [OUTPUT], ... up to AS or the end (parentheses around the list allowed).</summary>
		static List<Decl> ParamDecls(List<Tok> t, int i)
		{
			var res = new List<Decl>();
			while (i < t.Count && t[i].K == TK.LP) i++;
			while (i < t.Count && t[i].K == TK.Var)
			{
				var d = new Decl { Name = t[i].T };
				int j = i + 1;
				if (t[j].Is("AS")) j++;
				var type = new StringBuilder(t[j].T); j++;
				if (j < t.Count && t[j].K == TK.LP) { while (t[j].K != TK.RP) type.Append(t[j++].T); type.Append(")"); j++; }
				d.Type = type.ToString().ToLowerInvariant();
				if (j < t.Count && t[j].T == "=")
				{
					int s = ++j;
					if (t[j].K == TK.Op) j++;
					j++;
					d.Default = t.GetRange(s, j - s);
				}
				while (j < t.Count && (t[j].Is("OUTPUT") || t[j].Is("OUT") || t[j].Is("READONLY"))) { d.Output |= !t[j].Is("READONLY"); j++; }
				d.End = j;
				res.Add(d);
				if (j < t.Count && t[j].K == TK.Comma) j++;
				i = j;
			}
			return res;
		}

		string ObjectBody(string name, string xtype)
		{
			using (var cmd = new SqliteCommand("SELECT body FROM __objects WHERE name = @n AND xtype = @x", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@n", name));
				cmd.Parameters.Add(new SqliteParameter("@x", xtype));
				return cmd.ExecuteScalar() as string;
			}
		}

		/// <summary>Runs a scalar function defined by CREATE FUNCTION (called from SQLite through __udf).</summary>
		public object CallFunction(string name, object[] args)
		{
			string body = ObjectBody(name, "FN");
			if (body == null) throw new SqlError(4121, "Cannot find either column \"dbo\" or the user-defined function \"dbo." + name + "\".");
			var t = TSql.Lex(body);
			int i = 2;
			while (t[i].K != TK.LP) i++;
			var decls = ParamDecls(t, i + 1);
			int j = decls.Count > 0 ? decls[decls.Count - 1].End : i + 1;
			while (!t[j].Is("RETURNS")) j++;
			string rtype = t[j + 1].T + (t[j + 2].K == TK.LP ? "(" + t[j + 3].T + ")" : "");
			while (!t[j].Is("AS")) j++;
			var c = new Ctx();
			for (int k = 0; k < decls.Count; k++)
				c.Vars[decls[k].Name] = new Var { Type = decls[k].Type, Value = Values.Coerce(k < args.Length ? Values.FromDb(args[k]) : null, decls[k].Type) };
			j++;
			while (j < t.Count && !c.Returned) j = ExecStmt(t, j, c);
			return Values.ToDb(Values.Coerce(c.ReturnValue, rtype.ToLowerInvariant()));
		}

		// ---- CREATE / DROP / triggers ----

		void Create(List<Tok> t, int i, int e, Ctx c)
		{
			bool alter = t[i].Is("ALTER");
			int j = i + 1;
			if (t[j].Is("UNIQUE") || t[j].Is("CLUSTERED") || t[j].Is("NONCLUSTERED")) j++;
			if (t[j].Is("CLUSTERED") || t[j].Is("NONCLUSTERED")) j++;
			string what = t[j].U;
			int n = j + 1;
			string name = t[n].T;
			while (n + 2 < e && t[n + 1].K == TK.Dot) { n += 2; name = t[n].T; }
			string body = string.Join(" ", t.GetRange(i, e - i).Select(x => Source(x)));
			if (alter) body = "CREATE" + body.Substring(5);
			switch (what)
			{
				case "TABLE":
					if (alter) { AlterTable(t, n + 1, e, name, c); return; }
					CreateTable(t, n + 1, e, name); return;
				case "VIEW":
					int a = n + 1;
					while (!t[a].Is("AS")) a++;
					// ALTER VIEW drops and recreates the SQLite view, and Register gives it a new
					// id, where SQL Server keeps the view's object id.
					if (alter) Run("DROP VIEW IF EXISTS " + QName(name), null);
					Run("CREATE VIEW " + QName(name) + " AS " + TSql.Translate(t, a + 1, e, this), null);
					Register(name, "V", null, 0, alter);
					return;
				case "PROCEDURE": case "PROC": Register(name, "P", body, 0, alter); return;
				case "FUNCTION": Register(name, "FN", body, 0, alter); m_Functions = null; return;
				case "TRIGGER":
					int on = t.FindIndex(n, x => x.Is("ON"));
					Register(name, "TR", body, ObjectId(t[on + 1 + (t[on + 2].K == TK.Dot ? 2 : 0)].T), alter);
					return;
				case "INDEX":
					int onI = t.FindIndex(n, x => x.Is("ON"));
					int tn = onI + 1; while (t[tn + 1].K == TK.Dot) tn += 2;
					int lp = t.FindIndex(tn, x => x.K == TK.LP);
					int rp = t.FindIndex(lp, x => x.K == TK.RP);
					var cols = t.GetRange(lp + 1, rp - lp - 1).Where(x => x.K == TK.Name || x.K == TK.Word || x.K == TK.Comma).Select(x => x.K == TK.Comma ? "," : x.Is("ASC") || x.Is("DESC") ? x.T : QName(x.T));
					Run("CREATE " + (t[i + 1].Is("UNIQUE") ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + QName(name) + " ON " + QName(t[tn].T) + "(" + string.Join(" ", cols) + ")", null);
					return;
			}
			throw new SqlError(343, "Unknown object type '" + what + "' used in a CREATE, DROP, or ALTER statement.", 15);
		}

		static string Source(Tok x)
		{
			switch (x.K)
			{
				case TK.Str: return "'" + x.T.Replace("'", "''") + "'";
				case TK.Name: return "[" + x.T.Replace("]", "]]") + "]";
			}
			return x.T;
		}

		long ObjectId(string name)
		{
			using (var cmd = new SqliteCommand("SELECT id FROM __objects WHERE name = @n AND xtype IN ('U','V')", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@n", name));
				var v = cmd.ExecuteScalar();
				if (v == null) throw new SqlError(208, "Invalid object name '" + name + "'.");
				return Convert.ToInt64(v);
			}
		}

		long Register(string name, string xtype, string body, long parent, bool replace)
		{
			if (replace) Unregister(name);
			else
				using (var cmd = new SqliteCommand("SELECT count(*) FROM __objects WHERE name = @n AND xtype <> 'D'", m_Conn))
				{
					cmd.Parameters.Add(new SqliteParameter("@n", name));
					if (Convert.ToInt64(cmd.ExecuteScalar()) > 0) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
				}
			using (var cmd = new SqliteCommand("INSERT INTO __objects(name, xtype, parent_id, body) VALUES (@n, @x, @p, @b); SELECT last_insert_rowid()", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@n", name));
				cmd.Parameters.Add(new SqliteParameter("@x", xtype));
				cmd.Parameters.Add(new SqliteParameter("@p", parent));
				cmd.Parameters.Add(new SqliteParameter("@b", (object)body ?? DBNull.Value));
				return Convert.ToInt64(cmd.ExecuteScalar());
			}
		}

		void Unregister(string name)
		{
			using (var cmd = new SqliteCommand("DELETE FROM __columns WHERE obj_id IN (SELECT id FROM __objects WHERE name = @n); DELETE FROM __objects WHERE parent_id IN (SELECT id FROM __objects WHERE name = @n) AND xtype = 'D'; DELETE FROM __objects WHERE name = @n", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@n", name));
				cmd.ExecuteNonQuery();
			}
		}

		static readonly HashSet<string> ColumnStop = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{ "NULL", "NOT", "PRIMARY", "IDENTITY", "DEFAULT", "CONSTRAINT", "UNIQUE", "REFERENCES", "COLLATE", "CHECK", "FOREIGN", "ROWGUIDCOL", "SPARSE" };

		void CreateTable(List<Tok> t, int i, int e, string name)
		{
			var ns = TSql.Tree(t, i, e);
			var defs = TSql.SplitComma(ns[0].Kids);
			var cols = new List<string>();
			var meta = new List<object[]>();
			var tableCons = new List<string>();
			string identity = null;
			var pkCols = new List<string>();
			foreach (var d in defs)
			{
				if (d.Count == 0) continue;
				int k = 0;
				if (d[0].Is("CONSTRAINT")) k = 2;
				if (d[k].Is("PRIMARY") || d[k].Is("UNIQUE"))
				{
					var g = d.First(x => x.IsGroup);
					var names = g.Kids.Where(x => x.IsK(TK.Word) || x.IsK(TK.Name)).Where(x => !x.Is("ASC") && !x.Is("DESC")).Select(x => x.Tok.T).ToList();
					if (d[k].Is("PRIMARY")) pkCols.AddRange(names);
					tableCons.Add((d[k].Is("PRIMARY") ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", names.Select(QName)) + ")");
					continue;
				}
				// FOREIGN KEY and CHECK table constraints are dropped, so they are never enforced,
				// unlike in SQL Server.
				if (d[k].Is("FOREIGN") || d[k].Is("CHECK")) continue;
				string col = d[0].Tok.T;
				int p = 1;
				var typeNodes = new List<TSql.Node>();
				while (p < d.Count && !ColumnStop.Contains(d[p].Tok != null ? d[p].Tok.T : "") ) typeNodes.Add(d[p++]);
				string type = TSql.TypeText(typeNodes).Replace("(max)", "(-1)");
				if (type == "") type = "nvarchar(4000)";
				var sb = new StringBuilder(QName(col) + " " + type);
				if (Values.IsText(type)) sb.Append(" COLLATE NOCASE");
				string deflt = null; bool ident = false, notNull = false;
				for (; p < d.Count; p++)
				{
					if (d[p].Is("NOT") && d[p + 1].Is("NULL")) { sb.Append(" NOT NULL"); p++; notNull = true; }
					else if (d[p].Is("PRIMARY")) { notNull = true; pkCols.Add(col); p++; if (p + 1 < d.Count && (d[p + 1].Is("CLUSTERED") || d[p + 1].Is("NONCLUSTERED"))) p++; }
					else if (d[p].Is("UNIQUE")) sb.Append(" UNIQUE");
					else if (d[p].Is("IDENTITY")) { ident = true; identity = col; if (p + 1 < d.Count && d[p + 1].IsGroup) p++; }
					else if (d[p].Is("CONSTRAINT")) p++;
					else if (d[p].Is("DEFAULT"))
					{
						var expr = new List<TSql.Node> { d[++p] };
						while (p + 1 < d.Count && !ColumnStop.Contains(d[p + 1].Tok != null ? d[p + 1].Tok.T : "")) expr.Add(d[++p]);
						deflt = "(" + string.Join(" ", expr.Select(NodeSource)) + ")";
						if (!deflt.StartsWith("((") && expr.Count == 1 && expr[0].IsK(TK.Num)) deflt = "(" + deflt + ")";
						sb.Append(" DEFAULT (" + TSql.Text(TSql.Xlate(expr, this)) + ")");
					}
					else if (d[p].Is("REFERENCES")) { p++; if (p + 1 < d.Count && d[p + 1].IsGroup) p++; }
					else if (d[p].Is("COLLATE")) p++;
				}
				cols.Add(sb.ToString());
				meta.Add(new object[] { col, type, ident, deflt, notNull || ident });
			}
			if (identity != null)
			{
				int at = meta.FindIndex(m => (string)m[0] == identity);
				if (pkCols.Count == 0 || (pkCols.Count == 1 && string.Equals(pkCols[0], identity, StringComparison.OrdinalIgnoreCase)))
				{
					cols[at] = QName(identity) + " INTEGER PRIMARY KEY AUTOINCREMENT";
					pkCols.Clear();
					tableCons.RemoveAll(x => x.StartsWith("PRIMARY"));
				}
			}
			if (pkCols.Count > 0 && !tableCons.Any(x => x.StartsWith("PRIMARY"))) tableCons.Add("PRIMARY KEY (" + string.Join(", ", pkCols.Select(QName)) + ")");
			Run("CREATE TABLE " + QName(name) + " (" + string.Join(", ", cols.Concat(tableCons)) + ")", null);
			foreach (var m in meta.Where(x => Values.FromDecl((string)x[1]) != null && (Values.FromDecl((string)x[1]).Type == 0x6F || Values.FromDecl((string)x[1]).Type == 0x29)))
			{
				// dates (and times, 'HH:mm:ss') are kept in one text form so that equal values compare equal
				string fn = Values.FromDecl((string)m[1]).Type == 0x29 ? "__normtime" : "__normdate";
				string col = QName((string)m[0]), when = " WHEN NEW." + col + " IS NOT NULL AND NEW." + col + " <> " + fn + "(NEW." + col + ") BEGIN UPDATE " +
					QName(name) + " SET " + col + " = " + fn + "(NEW." + col + ") WHERE rowid = NEW.rowid; END";
				Run("CREATE TRIGGER " + QName("__nd_" + name + "_" + m[0] + "_i") + " AFTER INSERT ON " + QName(name) + when, null);
				Run("CREATE TRIGGER " + QName("__nd_" + name + "_" + m[0] + "_u") + " AFTER UPDATE OF " + col + " ON " + QName(name) + when, null);
			}
			long id = Register(name, "U", null, 0, false);
			for (int k = 0; k < meta.Count; k++)
			{
				long did = 0;
				if (meta[k][3] != null) did = Register("DF_" + name + "_" + meta[k][0], "D", (string)meta[k][3], id, true);
				using (var cmd = new SqliteCommand("INSERT INTO __columns(obj_id, name, colid, type, is_identity, cdefault, nullable, maxlen, prec, scale) VALUES (@o, @n, @c, @t, @i, @d, @u, @m, @p, @s)", m_Conn))
				{
					bool key = pkCols.Contains((string)meta[k][0], StringComparer.OrdinalIgnoreCase);
					var info = Values.SizeInfo((string)meta[k][1]);
					cmd.Parameters.Add(new SqliteParameter("@u", (bool)meta[k][4] || key ? 0 : 1));
					cmd.Parameters.Add(new SqliteParameter("@m", info[0] ?? (object)DBNull.Value));
					cmd.Parameters.Add(new SqliteParameter("@p", info[1] ?? (object)DBNull.Value));
					cmd.Parameters.Add(new SqliteParameter("@s", info[2] ?? (object)DBNull.Value));
					cmd.Parameters.Add(new SqliteParameter("@o", id));
					cmd.Parameters.Add(new SqliteParameter("@n", meta[k][0]));
					cmd.Parameters.Add(new SqliteParameter("@c", k + 1));
					cmd.Parameters.Add(new SqliteParameter("@t", meta[k][1]));
					cmd.Parameters.Add(new SqliteParameter("@i", (bool)meta[k][2] ? 1 : 0));
					cmd.Parameters.Add(new SqliteParameter("@d", did));
					cmd.ExecuteNonQuery();
				}
			}
		}

		static string NodeSource(TSql.Node n)
		{
			if (n.IsGroup) return (n.Case ? "CASE " : "(") + string.Join(" ", n.Kids.Select(NodeSource)) + (n.Case ? " END" : ")");
			return Source(n.Tok);
		}

		void AlterTable(List<Tok> t, int i, int e, string name, Ctx c)
		{
			// Only ALTER TABLE ... ADD does anything here; other forms such as ALTER COLUMN or
			// DROP COLUMN return without change or error, where SQL Server applies them.
			if (!t[i].Is("ADD")) return;
			int j = i + 1;
			if (t[j].Is("COLUMN")) j++;
			var typeEnd = j + 1;
			while (typeEnd < e && !ColumnStop.Contains(t[typeEnd].T)) typeEnd++;
			string type = string.Join("", t.GetRange(j + 1, typeEnd - j - 1).Select(x => x.T)).ToLowerInvariant().Replace("(max)", "(-1)");
			Run("ALTER TABLE " + QName(name) + " ADD COLUMN " + QName(t[j].T) + " " + type + (Values.IsText(type) ? " COLLATE NOCASE" : ""), null);
			long id = ObjectId(name);
			using (var cmd = new SqliteCommand("INSERT INTO __columns(obj_id, name, colid, type, is_identity, cdefault, nullable, maxlen, prec, scale) VALUES (@o, @n, (SELECT count(*) + 1 FROM __columns WHERE obj_id = @o), @t, 0, 0, 1, @m, @p, @s)", m_Conn))
			{
				var info = Values.SizeInfo(type);
				cmd.Parameters.Add(new SqliteParameter("@m", info[0] ?? (object)DBNull.Value));
				cmd.Parameters.Add(new SqliteParameter("@p", info[1] ?? (object)DBNull.Value));
				cmd.Parameters.Add(new SqliteParameter("@s", info[2] ?? (object)DBNull.Value));
				cmd.Parameters.Add(new SqliteParameter("@o", id));
				cmd.Parameters.Add(new SqliteParameter("@n", t[j].T));
				cmd.Parameters.Add(new SqliteParameter("@t", type));
				cmd.ExecuteNonQuery();
			}
		}

		void Drop(List<Tok> t, int i, int e)
		{
			string what = t[i + 1].U;
			int n = i + 2;
			bool ifExists = t[n].Is("IF");
			if (ifExists) n += 2;
			while (n + 2 < e && t[n + 1].K == TK.Dot) n += 2;
			string name = t[n].T;
			string x = what == "TABLE" ? "U" : what == "VIEW" ? "V" : what == "FUNCTION" ? "FN" : what == "TRIGGER" ? "TR" : "P";
			string body = ObjectBody(name, x);
			bool exists;
			using (var cmd = new SqliteCommand("SELECT count(*) FROM __objects WHERE name = @n AND xtype = @x", m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@n", name));
				cmd.Parameters.Add(new SqliteParameter("@x", x));
				exists = Convert.ToInt64(cmd.ExecuteScalar()) > 0;
			}
			if (!exists)
			{
				if (ifExists) return;
				throw new SqlError(3701, "Cannot drop the " + what.ToLowerInvariant() + " '" + name + "', because it does not exist or you do not have permission.");
			}
			if (x == "U" || x == "V") Run("DROP " + what + " " + QName(name), null);
			Unregister(name);
			if (x == "FN") m_Functions = null;
		}

		void Trigger(List<Tok> t, int i, int e, bool disable)
		{
			int on = t.FindIndex(i, x => x.Is("ON"));
			if (on < 0 || on >= e) throw new SqlError(102, "Incorrect syntax near 'TRIGGER'.", 15);
			int tn = on + 1; while (tn + 2 < e && t[tn + 1].K == TK.Dot) tn += 2;
			long parent = ObjectId(t[tn].T);
			bool all = t[i + 2].Is("ALL");
			string sql = "UPDATE __objects SET is_disabled = @d WHERE xtype = 'TR' AND parent_id = @p" + (all ? "" : " AND name = @n");
			using (var cmd = new SqliteCommand(sql, m_Conn))
			{
				cmd.Parameters.Add(new SqliteParameter("@d", disable ? 1 : 0));
				cmd.Parameters.Add(new SqliteParameter("@p", parent));
				cmd.Parameters.Add(new SqliteParameter("@n", t[i + 2].T));
				if (cmd.ExecuteNonQuery() == 0 && !all)
					throw new SqlError(3701, "Cannot find the object \"" + t[i + 2].T + "\" because it does not exist or you do not have permissions.");
			}
		}

		// ---- bulk copy ----

		void InsertBulk(List<Tok> t, int i, int e, Ctx c)
		{
			int j = i;
			while (j + 2 < e && t[j + 1].K == TK.Dot) j += 2;
			m_BulkTable = t[j].T;
			if (c.Out != null) c.Out.SendCount(0xC3, -1, c.InProc);
		}

		public long BulkInsert(List<string> names, List<object[]> rows)
		{
			if (m_BulkTable == null) throw new SqlError(4804, "A bulk load arrived without an INSERT BULK statement.");
			string sql = "INSERT INTO " + QName(m_BulkTable) + " (" + string.Join(", ", names.Select(QName)) + ") VALUES (" +
				string.Join(", ", names.Select((n, k) => "@b" + k)) + ")";
			m_BulkTable = null;
			bool own = m_TranCount == 0;
			if (own) Exec("BEGIN");
			try
			{
				using (var cmd = new SqliteCommand(sql, m_Conn))
				{
					foreach (var row in rows)
					{
						cmd.Parameters.Clear();
						for (int k = 0; k < names.Count; k++) cmd.Parameters.Add(new SqliteParameter("@b" + k, Values.ToDb(row[k])));
						cmd.ExecuteNonQuery();
					}
				}
				if (own) Exec("COMMIT");
			}
			catch (SqliteException ex)
			{
				if (own) Exec("ROLLBACK");
				throw Translate(ex);
			}
			m_RowCount = rows.Count;
			return rows.Count;
		}
	}
}
