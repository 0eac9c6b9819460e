// Stand-in for Microsoft SQL Server (part of SqlServerStandIn): reads T-SQL text into tokens and statements,
// and rewrites T-SQL expressions and queries into SQLite's dialect (names, TOP, OFFSET/FETCH, alias = expr,
// OUTER APPLY, string '+', the T-SQL functions part 003 uses).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	public enum TK { Word, Name, Str, Num, Var, Op, LP, RP, Comma, Semi, Dot }

	public class Tok
	{
		public TK K; public string T;
		public string U { get { return K == TK.Word ? T.ToUpperInvariant() : null; } }
		public Tok(TK k, string t) { K = k; T = t; }
		public override string ToString() { return T; }
		public bool Is(string w) { return K == TK.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase); }
	}

	public static class TSql
	{
		public static List<Tok> Lex(string s)
		{
			var r = new List<Tok>();
			int i = 0, n = s.Length;
			while (i < n)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
				if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
				int st = i;
				if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
				if (c == '\'')
				{
					var sb = new StringBuilder(); i++;
					while (i < n)
					{
						if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
						sb.Append(s[i++]);
					}
					r.Add(new Tok(TK.Str, sb.ToString()));
				}
				else if (c == '[')
				{
					var sb = new StringBuilder(); i++;
					while (i < n)
					{
						if (s[i] == ']') { if (i + 1 < n && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
						sb.Append(s[i++]);
					}
					r.Add(new Tok(TK.Name, sb.ToString()));
				}
				else if (c == '"')
				{
					// A double-quoted run always becomes a name here, with no "" escape inside it.
					// SQL Server reads it as a string when QUOTED_IDENTIFIER is OFF, and it lets
					// "" stand for one quote inside a quoted identifier.
					int e = s.IndexOf('"', i + 1); if (e < 0) e = n - 1;
					r.Add(new Tok(TK.Name, s.Substring(i + 1, e - i - 1))); i = e + 1;
				}
				else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
				{
					i += 2;
					while (i < n && Uri.IsHexDigit(s[i])) i++;
					string hex = s.Substring(st + 2, i - st - 2);
					r.Add(new Tok(TK.Num, "X'" + (hex.Length % 2 == 1 ? "0" : "") + hex + "'"));
				}
				else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
				{
					while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
					r.Add(new Tok(TK.Num, s.Substring(st, i - st)));
				}
				else if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
				{
					i++;
					while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
					string w = s.Substring(st, i - st);
					r.Add(new Tok(c == '@' ? TK.Var : TK.Word, w));
				}
				else if (c == '(') { r.Add(new Tok(TK.LP, "(")); i++; }
				else if (c == ')') { r.Add(new Tok(TK.RP, ")")); i++; }
				else if (c == ',') { r.Add(new Tok(TK.Comma, ",")); i++; }
				else if (c == ';') { r.Add(new Tok(TK.Semi, ";")); i++; }
				else if (c == '.') { r.Add(new Tok(TK.Dot, ".")); i++; }
				else
				{
					string two = i + 1 < n ? s.Substring(i, 2) : "";
					if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "||") { r.Add(new Tok(TK.Op, two)); i += 2; }
					else { r.Add(new Tok(TK.Op, c.ToString())); i++; }
				}
			}
			return r;
		}

		/// <summary>Splits a script into batches at lines holding only GO.</summary>
		public static List<string> SplitGo(string script)
		{
			var res = new List<string>();
			var sb = new StringBuilder();
			foreach (var line in script.Replace("\r\n", "\n").Split('\n'))
			{
				// Only a line holding GO alone splits the script. A line such as GO 3 is kept as
				// batch text, while sqlcmd would run the preceding batch three times.
				if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { res.Add(sb.ToString()); sb.Clear(); }
				else sb.Append(line).Append('\n');
			}
			res.Add(sb.ToString());
			return res.Where(b => b.Trim().Length > 0).ToList();
		}

		static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{ "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "CREATE", "ALTER", "DROP", "EXEC",
		  "EXECUTE", "RETURN", "ENABLE", "DISABLE", "TRUNCATE", "PRINT", "WHILE", "USE", "COMMIT", "ROLLBACK", "RAISERROR", "GO", "WITH" };

		/// <summary>Index just past the simple statement that starts at i.</summary>
		public static int StatementEnd(List<Tok> t, int i)
		{
			string k = t[i].U;
			if ((k == "CREATE" || k == "ALTER") && i + 1 < t.Count)
			{
				string what = t[i + 1].U;
				if (what == "PROCEDURE" || what == "PROC" || what == "FUNCTION" || what == "VIEW" || what == "TRIGGER") return t.Count;
			}
			int depth = 0, cases = 0;
			bool sawSelect = false, sawSet = false;
			for (int j = i + 1; j < t.Count; j++)
			{
				var x = t[j];
				if (x.K == TK.LP) depth++;
				else if (x.K == TK.RP) depth--;
				if (depth > 0) continue;
				if (depth < 0) return j;
				if (x.K == TK.Semi) return j;
				if (x.K != TK.Word) continue;
				string u = x.U;
				if (u == "CASE") { cases++; continue; }
				if (cases > 0) { if (u == "END") cases--; continue; }
				if (!Starters.Contains(u)) continue;
				var prev = t[j - 1];
				if (u == "SELECT" && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))) continue;
				if (k == "INSERT" && !sawSelect && (u == "SELECT" || u == "EXEC" || u == "EXECUTE")) { sawSelect = true; continue; }
				if (k == "UPDATE" && u == "SET" && !sawSet) { sawSet = true; continue; }
				if (u == "WITH" && !(j + 1 < t.Count && t[j + 1].K == TK.Word && t[j + 2 < t.Count ? j + 2 : j].Is("AS"))) continue;
				if (k == "BEGIN" && j == i + 1) continue;
				if ((k == "COMMIT" || k == "ROLLBACK") && j == i + 1) continue;
				return j;
			}
			return t.Count;
		}

		// ---- tree of tokens: parentheses and CASE ... END become nested groups ----

		public class Node
		{
			public Tok Tok;			// leaf
			public List<Node> Kids;	// group: "(" ... ")" or CASE ... END (Case = true)
			public bool Case;
			public bool IsGroup { get { return Kids != null; } }
			public override string ToString() { return Tok != null ? Tok.T : "(...)"; }
		}

		public static List<Node> Tree(List<Tok> t, int from, int to)
		{
			int i = from;
			return Tree(t, ref i, to, null);
		}

		static List<Node> Tree(List<Tok> t, ref int i, int to, string close)
		{
			var res = new List<Node>();
			while (i < to)
			{
				var x = t[i];
				if (close == ")" && x.K == TK.RP) { i++; return res; }
				if (close == "END" && x.Is("END")) { i++; return res; }
				i++;
				if (x.K == TK.LP) res.Add(new Node { Kids = Tree(t, ref i, to, ")") });
				else if (x.Is("CASE")) res.Add(new Node { Kids = Tree(t, ref i, to, "END"), Case = true });
				else res.Add(new Node { Tok = x });
			}
			return res;
		}

		public static bool Is(this Node n, string w) { return n != null && n.Tok != null && n.Tok.Is(w); }
		public static bool IsK(this Node n, TK k) { return n != null && n.Tok != null && n.Tok.K == k; }
		public static bool IsOp(this Node n, string op) { return n != null && n.Tok != null && n.Tok.K == TK.Op && n.Tok.T == op; }
		static Node Leaf(TK k, string s) { return new Node { Tok = new Tok(k, s) }; }
		static Node W(string s) { return Leaf(TK.Word, s); }

		public static string Text(List<Node> ns)
		{
			var sb = new StringBuilder();
			foreach (var n in ns) Emit(n, sb);
			return sb.ToString();
		}

		static void Emit(Node n, StringBuilder sb)
		{
			if (n.IsGroup)
			{
				sb.Append(n.Case ? " CASE " : "(");
				foreach (var k in n.Kids) Emit(k, sb);
				sb.Append(n.Case ? " END " : ")");
				return;
			}
			var t = n.Tok;
			switch (t.K)
			{
				case TK.Str: sb.Append(" '").Append(t.T.Replace("'", "''")).Append("' "); break;
				case TK.Name: sb.Append(" \"").Append(t.T.Replace("\"", "\"\"")).Append("\" "); break;
				case TK.Dot: sb.Append('.'); break;
				case TK.Var: sb.Append(' ').Append(t.T.StartsWith("@@") ? t.T : "@v_" + t.T.Substring(1)).Append(' '); break;
				default:
					if (sb.Length > 0 && sb[sb.Length - 1] == '.') sb.Append(t.T);
					else sb.Append(' ').Append(t.T).Append(' ');
					break;
			}
		}

		// ---- translation to SQLite ----

		static readonly Dictionary<string, string> FuncMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ISNULL", "ifnull" }, { "GETDATE", "__getdate" }, { "CURRENT_TIMESTAMP", "__getdate" }, { "LEN", "__len" }, { "LEFT", "__left" },
			{ "RIGHT", "__right" }, { "SUBSTRING", "substr" }, { "CHARINDEX", "__charindex" }, { "DATEADD", "__dateadd" },
			{ "DATEDIFF", "__datediff" }, { "YEAR", "__year" }, { "MONTH", "__month" }, { "DAY", "__day" }, { "ISNUMERIC", "__isnumeric" },
			{ "NEWID", "__newid" }, { "SPACE", "__space" }, { "REPLICATE", "__replicate" }, { "CONCAT", "__concat" },
			{ "OBJECT_NAME", "__object_name" }, { "OBJECT_ID", "__object_id" }, { "DATALENGTH", "length" }, { "DB_NAME", "__db_name" },
			{ "SUSER_SNAME", "__user_name" }, { "USER_NAME", "__user_name" }, { "DATEPART", "__datepart" }, { "STR", "__str" },
		};

		static readonly HashSet<string> DatePartFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART" };

		/// <summary>Translates a T-SQL query or expression (tokens [from,to)) into SQLite text.</summary>
		public static string Translate(List<Tok> t, int from, int to, Engine e)
		{
			var nodes = Tree(t, from, to);
			nodes = Xlate(nodes, e);
			return Text(nodes);
		}

		public static List<Node> Xlate(List<Node> ns, Engine e)
		{
			ns = Names(ns);
			// groups first
			for (int i = 0; i < ns.Count; i++)
				if (ns[i].IsGroup) ns[i] = new Node { Kids = Xlate(ns[i].Kids, e), Case = ns[i].Case };
			ns = Functions(ns, e);
			ns = Apply(ns, e);
			ns = JoinScopes(ns, e);
			ns = SelectList(ns);
			ns = TopAndOffset(ns);
			ns = Concat(ns);
			DateLiterals(ns);
			return ns;
		}

		static readonly System.Text.RegularExpressions.Regex UsDate = new System.Text.RegularExpressions.Regex(@"^\d{1,2}/\d{1,2}/\d{4}( \d{1,2}:\d{2}(:\d{2})?( ?[AP]M)?)?$");

		/// <summary>'M/d/yyyy' compared with a value is a date, kept in the stand-in's date text.</summary>
		static void DateLiterals(List<Node> ns)
		{
			for (int i = 0; i < ns.Count; i++)
			{
				if (!ns[i].IsK(TK.Str) || !UsDate.IsMatch(ns[i].Tok.T)) continue;
				// Only a string in M/d/yyyy form that sits beside a comparison, BETWEEN or AND is
				// rewritten as a date. SQL Server converts any string compared with a date column,
				// in whatever formats its date settings accept.
				bool cmp = (i > 0 && (IsCompare(ns[i - 1]) || ns[i - 1].Is("BETWEEN") || ns[i - 1].Is("AND"))) || (i + 1 < ns.Count && IsCompare(ns[i + 1]));
				DateTime d;
				if (cmp && DateTime.TryParse(ns[i].Tok.T, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))
					ns[i] = Leaf(TK.Str, Values.DateText(d));
			}
		}

		static bool IsCompare(Node n)
		{
			return n.IsK(TK.Op) && (n.Tok.T == "=" || n.Tok.T == "<>" || n.Tok.T == "!=" || n.Tok.T == "<" || n.Tok.T == ">" || n.Tok.T == "<=" || n.Tok.T == ">=");
		}

		static List<Node> Names(List<Node> ns)
		{
			var r = new List<Node>();
			for (int i = 0; i < ns.Count; i++)
			{
				var n = ns[i];
				// schema prefixes: dbo.x, [dbo].[x], sys.triggers, db..x
				if ((n.IsK(TK.Word) || n.IsK(TK.Name)) && i + 2 < ns.Count && ns[i + 1].IsK(TK.Dot))
				{
					string s = n.Tok.T.ToLowerInvariant();
					if (s == "dbo" && (ns[i + 2].IsK(TK.Word) || ns[i + 2].IsK(TK.Name))) { i++; continue; }
					if (s == "sys" || s == "information_schema") { r.Add(Leaf(TK.Name, s + "_" + ns[i + 2].Tok.T.ToLowerInvariant())); i += 2; continue; }
				}
				// a table named with owner or database after FROM/JOIN/INTO/UPDATE/TABLE: only its last part is kept
				if ((n.IsK(TK.Word) || n.IsK(TK.Name)) && i + 2 < ns.Count && ns[i + 1].IsK(TK.Dot) && i > 0 &&
					(ns[i - 1].Is("FROM") || ns[i - 1].Is("JOIN") || ns[i - 1].Is("INTO") || ns[i - 1].Is("UPDATE") || ns[i - 1].Is("TABLE")))
				{
					int j = i;
					while (j + 1 < ns.Count && ns[j + 1].IsK(TK.Dot)) { j++; while (j + 1 < ns.Count && ns[j + 1].IsK(TK.Dot)) j++; j++; }
					var last = ns[j];
					string lt = last.Tok.T.ToLowerInvariant();
					r.Add(ns[i].Tok.T.ToLowerInvariant() == "sys" || ns[i].Tok.T.ToLowerInvariant() == "information_schema" ? Leaf(TK.Name, ns[i].Tok.T.ToLowerInvariant() + "_" + lt) : last);
					i = j;
					continue;
				}
				// WITH (NOLOCK) and WITH (READUNCOMMITTED) table hints are dropped without any
				// effect on isolation. In SQL Server they make the read uncommitted.
				if (n.Is("WITH") && i + 1 < ns.Count && ns[i + 1].IsGroup && ns[i + 1].Kids.Count > 0 && ns[i + 1].Kids.All(k => k.Is("NOLOCK") || k.Is("READUNCOMMITTED") || k.IsK(TK.Comma))) { i++; continue; }
				r.Add(n);
			}
			return r;
		}

		static List<Node> Functions(List<Node> ns, Engine e)
		{
			var r = new List<Node>();
			for (int i = 0; i < ns.Count; i++)
			{
				var n = ns[i];
				bool call = n.Tok != null && (n.Tok.K == TK.Word || n.Tok.K == TK.Name) && i + 1 < ns.Count && ns[i + 1].IsGroup && !ns[i + 1].Case && (i == 0 || !ns[i - 1].IsK(TK.Dot));
				if (call && n.Tok.K == TK.Word && (n.Is("CAST") || n.Is("CONVERT")))
				{
					var args = ns[i + 1].Kids;
					List<Node> expr, type, style = null;
					if (n.Is("CAST"))
					{
						int a = args.FindLastIndex(k => k.Is("AS"));
						expr = args.Take(a).ToList(); type = args.Skip(a + 1).ToList();
					}
					else
					{
						var parts = SplitComma(args);
						type = parts[0]; expr = parts[1]; if (parts.Count > 2) style = parts[2];
					}
					var kids = new List<Node>(expr) { Leaf(TK.Comma, ","), Leaf(TK.Str, TypeText(type)) };
					if (style != null) { kids.Add(Leaf(TK.Comma, ",")); kids.AddRange(style); }
					r.Add(W("__cast")); r.Add(new Node { Kids = kids }); i++;
					continue;
				}
				if (call && e != null && e.IsFunction(n.Tok.T))
				{
					var kids = new List<Node> { Leaf(TK.Str, n.Tok.T) };
					if (ns[i + 1].Kids.Count > 0) { kids.Add(Leaf(TK.Comma, ",")); kids.AddRange(ns[i + 1].Kids); }
					r.Add(W("__udf")); r.Add(new Node { Kids = kids }); i++;
					continue;
				}
				string mapped;
				if (n.Tok != null && n.Tok.K == TK.Word && FuncMap.TryGetValue(n.Tok.T, out mapped) && (call || n.Is("CURRENT_TIMESTAMP")))
				{
					r.Add(W(mapped));
					if (!call) { r.Add(new Node { Kids = new List<Node>() }); continue; }
					var g = ns[i + 1];
					if (DatePartFuncs.Contains(n.Tok.T) && g.Kids.Count > 0 && g.Kids[0].IsK(TK.Word))
					{
						var kids = new List<Node>(g.Kids); kids[0] = Leaf(TK.Str, kids[0].Tok.T.ToLowerInvariant());
						g = new Node { Kids = kids };
					}
					r.Add(g); i++;
					continue;
				}
				if (n.Tok != null && n.Tok.K == TK.Var && n.Tok.T.StartsWith("@@"))
				{
					r.Add(Leaf(TK.Num, e == null ? "0" : e.GlobalVar(n.Tok.T)));
					continue;
				}
				r.Add(n);
			}
			return r;
		}

		public static string TypeText(List<Node> type)
		{
			var sb = new StringBuilder();
			foreach (var k in type)
			{
				if (k.IsGroup) sb.Append("(").Append(string.Join(",", k.Kids.Where(x => !x.IsK(TK.Comma)).Select(x => x.Tok.T))).Append(")");
				else sb.Append(k.Tok.T);
			}
			return sb.ToString().ToLowerInvariant();
		}

		public static List<List<Node>> SplitComma(List<Node> ns)
		{
			var res = new List<List<Node>> { new List<Node>() };
			foreach (var n in ns)
			{
				if (n.IsK(TK.Comma)) res.Add(new List<Node>());
				else res[res.Count - 1].Add(n);
			}
			return res;
		}

		/// <summary>OUTER/CROSS APPLY (SELECT [TOP n] list FROM t [AS] x WHERE ... [ORDER BY ...]) AS a
		/// becomes a LEFT/INNER JOIN on the rowid of the first matching row.</summary>
		static List<Node> Apply(List<Node> ns, Engine e)
		{
			for (int i = 0; i + 3 < ns.Count; i++)
			{
				if (!((ns[i].Is("OUTER") || ns[i].Is("CROSS")) && ns[i + 1].Is("APPLY") && ns[i + 2].IsGroup)) continue;
				var q = ns[i + 2].Kids;
				int from = q.FindIndex(k => k.Is("FROM"));
				int where = q.FindIndex(k => k.Is("WHERE"));
				int order = q.FindIndex(k => k.Is("ORDER"));
				int limit = q.FindIndex(k => k.Is("LIMIT"));
				int fromEnd = where >= 0 ? where : order >= 0 ? order : limit >= 0 ? limit : q.Count;
				var src = q.Skip(from + 1).Take(fromEnd - from - 1).ToList();
				var alias = src.Count > 1 ? src[src.Count - 1] : src[0];
				var inner = new List<Node>(q.Take(from));
				inner.Insert(1, W("rowid")); inner.Insert(2, W("AS")); inner.Insert(3, W("__rid")); inner.Insert(4, Leaf(TK.Comma, ","));
				inner.Add(W("FROM")); inner.AddRange(src);
				var sub = new List<Node> { W("SELECT"), Leaf(TK.Name, alias.Tok.T), Leaf(TK.Dot, "."), W("rowid"), W("FROM") };
				sub.AddRange(src);
				// The joined subquery is cut to its first matching row by the LIMIT 1 added next.
				// Each outer row therefore gets at most one row from an APPLY here, whereas SQL
				// Server returns every row the applied query yields.
				sub.AddRange(q.Skip(fromEnd).TakeWhile(k => !k.Is("LIMIT")));
				sub.Add(W("LIMIT")); sub.Add(Leaf(TK.Num, "1"));
				var repl = new List<Node> { W(ns[i].Is("OUTER") ? "LEFT" : "INNER"), W("JOIN"), new Node { Kids = inner } };
				int j = i + 3;
				if (ns[j].Is("AS")) j++;
				var outerAlias = ns[j];
				repl.Add(W("AS")); repl.Add(outerAlias);
				repl.Add(W("ON")); repl.Add(outerAlias); repl.Add(Leaf(TK.Dot, ".")); repl.Add(W("__rid")); repl.Add(Leaf(TK.Op, "="));
				repl.Add(new Node { Kids = sub });
				ns.RemoveRange(i, j + 1 - i);
				ns.InsertRange(i, repl);
			}
			return ns;
		}

		static readonly HashSet<string> FromBreak = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{ "ON", "LEFT", "RIGHT", "INNER", "FULL", "OUTER", "CROSS", "JOIN", "WHERE", "GROUP", "ORDER", "UNION", "HAVING", "EXCEPT", "INTERSECT", "OFFSET", "LIMIT", "WITH" };

		/// <summary>An ON condition sees only the sources joined before it (T-SQL), SQLite sees all of the FROM:
		/// a bare column that more than one source has is qualified with the one source before the ON that has it.</summary>
		static List<Node> JoinScopes(List<Node> ns, Engine e)
		{
			for (int i = 0; e != null && i < ns.Count; i++)
			{
				if (!ns[i].Is("FROM")) continue;
				var aliases = new List<string>();
				var cols = new List<HashSet<string>>();
				var ons = new List<int[]>();
				int j = i + 1;
				while (j < ns.Count)
				{
					var src = ns[j++];
					if (!src.IsGroup && src.Tok.K != TK.Word && src.Tok.K != TK.Name) break;
					string alias = src.IsGroup ? "" : src.Tok.T;
					if (j < ns.Count && ns[j].Is("AS")) j++;
					if (j < ns.Count && (ns[j].IsK(TK.Name) || (ns[j].IsK(TK.Word) && !FromBreak.Contains(ns[j].Tok.T)))) alias = ns[j++].Tok.T;
					aliases.Add(alias);
					cols.Add(src.IsGroup ? OutputNames(src.Kids) : e.Columns(src.Tok.T));
					if (j < ns.Count && ns[j].Is("ON"))
					{
						int k = ++j;
						while (k < ns.Count && !ns[k].IsK(TK.Comma) && !(ns[k].IsK(TK.Word) && FromBreak.Contains(ns[k].Tok.T) && !ns[k].Is("ON"))) k++;
						ons.Add(new[] { j, k, aliases.Count });
						j = k;
					}
					if (j < ns.Count && ns[j].IsK(TK.Comma)) { j++; continue; }
					while (j < ns.Count && (ns[j].Is("LEFT") || ns[j].Is("RIGHT") || ns[j].Is("INNER") || ns[j].Is("FULL") || ns[j].Is("OUTER") || ns[j].Is("CROSS"))) j++;
					if (j < ns.Count && ns[j].Is("JOIN")) { j++; continue; }
					break;
				}
				for (int o = ons.Count - 1; o >= 0; o--)
					for (int k = ons[o][1] - 1; k >= ons[o][0]; k--)
					{
						var n = ns[k];
						if (!(n.IsK(TK.Word) || n.IsK(TK.Name)) || (k > 0 && ns[k - 1].IsK(TK.Dot)) || (k + 1 < ns.Count && (ns[k + 1].IsK(TK.Dot) || ns[k + 1].IsGroup))) continue;
						if (cols.Count(c => c.Contains(n.Tok.T)) < 2) continue;
						var seen = Enumerable.Range(0, ons[o][2]).Where(x => cols[x].Contains(n.Tok.T) && aliases[x].Length > 0).ToList();
						if (seen.Count == 1) ns.InsertRange(k, new[] { Leaf(TK.Name, aliases[seen[0]]), Leaf(TK.Dot, ".") });
					}
			}
			return ns;
		}

		/// <summary>The column names a (translated) derived table gives: its first select list's names.</summary>
		static HashSet<string> OutputNames(List<Node> q)
		{
			var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			int s = q.FindIndex(k => k.Is("SELECT"));
			if (s < 0) return names;
			int end = q.FindIndex(s, k => k.Is("FROM") || k.Is("UNION"));
			foreach (var item in SplitComma(q.Skip(s + 1).Take((end < 0 ? q.Count : end) - s - 1).ToList()))
			{
				var last = item.LastOrDefault();
				if (last != null && (last.IsK(TK.Word) || last.IsK(TK.Name))) names.Add(last.Tok.T);
			}
			return names;
		}

		/// <summary>alias = expr in a select list becomes expr AS alias.</summary>
		static List<Node> SelectList(List<Node> ns)
		{
			for (int i = 0; i < ns.Count; i++)
			{
				if (!ns[i].Is("SELECT")) continue;
				int j = i + 1;
				if (j < ns.Count && (ns[j].Is("DISTINCT") || ns[j].Is("ALL"))) j++;
				if (j < ns.Count && ns[j].Is("TOP")) { j += 2; if (j < ns.Count && ns[j].Is("PERCENT")) j++; }
				int end = j;
				while (end < ns.Count && !(ns[end].Is("FROM") || ns[end].Is("UNION") || ns[end].Is("INTO") || ns[end].Is("WHERE") || ns[end].Is("ORDER") || ns[end].Is("GROUP") || ns[end].Is("EXCEPT") || ns[end].Is("INTERSECT"))) end++;
				var items = new List<Node>();
				int k = j;
				while (k < end)
				{
					int c = k;
					while (c < end && !ns[c].IsK(TK.Comma)) c++;
					var item = ns.Skip(k).Take(c - k).ToList();
					if (item.Count > 2 && (item[0].IsK(TK.Word) || item[0].IsK(TK.Name) || item[0].IsK(TK.Str)) && item[1].IsOp("="))
					{
						var alias = item[0].IsK(TK.Str) ? Leaf(TK.Name, item[0].Tok.T) : item[0];
						item = item.Skip(2).ToList(); item.Add(W("AS")); item.Add(alias);
					}
					items.AddRange(item);
					if (c < end) items.Add(ns[c]);
					k = c + 1;
				}
				ns.RemoveRange(j, end - j);
				ns.InsertRange(j, items);
				i = j + items.Count - 1;
			}
			return ns;
		}

		/// <summary>TOP n → LIMIT n at the end of the query; OFFSET x ROWS FETCH NEXT y ROWS ONLY → LIMIT y OFFSET x.</summary>
		static List<Node> TopAndOffset(List<Node> ns)
		{
			int off = ns.FindIndex(n => n.Is("OFFSET"));
			if (off >= 0)
			{
				int rows = ns.FindIndex(off, n => n.Is("ROWS") || n.Is("ROW"));
				var x = ns.Skip(off + 1).Take(rows - off - 1).ToList();
				int fetch = ns.FindIndex(rows, n => n.Is("FETCH"));
				var lim = new List<Node> { W("LIMIT") };
				int endf = rows + 1;
				if (fetch >= 0)
				{
					int r2 = ns.FindIndex(fetch + 2, n => n.Is("ROWS") || n.Is("ROW"));
					lim.AddRange(ns.Skip(fetch + 2).Take(r2 - fetch - 2));
					endf = r2 + 2;
				}
				else lim.Add(Leaf(TK.Num, "-1"));
				lim.Add(W("OFFSET")); lim.AddRange(x);
				ns.RemoveRange(off, endf - off);
				ns.InsertRange(off, lim);
			}
			if (ns.Count > 2 && ns[0].Is("SELECT"))
			{
				// Only a TOP right after the leading SELECT, or after SELECT DISTINCT, becomes a
				// LIMIT. A TOP after SELECT ALL, or in a statement that does not start with
				// SELECT, is left as it stands.
				int t = ns[1].Is("DISTINCT") ? 2 : 1;
				if (ns[t].Is("TOP"))
				{
					var n = ns[t + 1];
					int cnt = 2;
					bool pct = t + 2 < ns.Count && ns[t + 2].Is("PERCENT");
					if (pct) cnt = 3;
					ns.RemoveRange(t, cnt);
					int end = ns.FindIndex(k => k.Is("UNION") || k.Is("EXCEPT") || k.Is("INTERSECT"));
					var lim = new List<Node> { W("LIMIT"), n.IsGroup ? n : new Node { Kids = new List<Node> { n } } };
					// TOP n PERCENT is removed with no LIMIT put in its place, so every row comes
					// back. SQL Server returns only that percentage of the rows.
					if (pct) lim = new List<Node>();
					if (end < 0) ns.AddRange(lim); else ns.InsertRange(end, lim);
				}
			}
			return ns;
		}

		static readonly HashSet<string> ExprBreak = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{ "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "AS", "THEN", "WHEN", "ELSE", "END", "LIKE", "IN", "IS", "BETWEEN", "ORDER", "GROUP",
		  "BY", "HAVING", "UNION", "ALL", "JOIN", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "LIMIT", "OFFSET", "SET", "VALUES", "INTO",
		  "DISTINCT", "ASC", "DESC", "EXISTS", "ESCAPE", "UPDATE", "DELETE", "INSERT", "COLLATE", "RETURN", "IF", "WHILE", "CASE", "DECLARE", "PRINT" };

		static bool Operand(Node n)
		{
			if (n == null) return false;
			if (n.IsGroup) return true;
			switch (n.Tok.K)
			{
				case TK.Word: return !ExprBreak.Contains(n.Tok.T) || n.Is("END");
				case TK.Name: case TK.Str: case TK.Num: case TK.Var: return true;
			}
			return false;
		}

		/// <summary>Binary + and - chains become __add/__sub so that strings concatenate and dates move by days as in T-SQL.</summary>
		static List<Node> Concat(List<Node> ns)
		{
			var r = new List<Node>();
			int i = 0;
			while (i < ns.Count)
			{
				// a run of tokens without breaks
				int j = i;
				while (j < ns.Count && !IsBreak(ns, j)) j++;
				if (j == i) { r.Add(ns[i]); i++; continue; }
				r.AddRange(Chain(ns.GetRange(i, j - i)));
				i = j;
			}
			return r;
		}

		static bool IsBreak(List<Node> ns, int j)
		{
			var n = ns[j];
			if (n.IsGroup) return false;
			if (n.IsK(TK.Comma) || n.IsK(TK.Semi)) return true;
			if (n.IsK(TK.Op)) { var o = n.Tok.T; return !(o == "+" || o == "-" || o == "*" || o == "/" || o == "%" || o == "||" || o == "&" || o == "|" || o == "^" || o == "~"); }
			if (n.IsK(TK.Word)) return ExprBreak.Contains(n.Tok.T);
			return false;
		}

		static List<Node> Chain(List<Node> run)
		{
			var terms = new List<List<Node>> { new List<Node>() };
			var ops = new List<string>();
			for (int k = 0; k < run.Count; k++)
			{
				var n = run[k];
				if ((n.IsOp("+") || n.IsOp("-")) && k > 0 && Operand(run[k - 1]) && terms[terms.Count - 1].Count > 0)
				{
					ops.Add(n.Tok.T); terms.Add(new List<Node>());
				}
				else terms[terms.Count - 1].Add(n);
			}
			if (ops.Count == 0) return run;
			List<Node> acc = terms[0];
			for (int k = 0; k < ops.Count; k++)
			{
				var kids = new List<Node>(acc) { Leaf(TK.Comma, ",") };
				kids.AddRange(terms[k + 1]);
				acc = new List<Node> { W(ops[k] == "+" ? "__add" : "__sub"), new Node { Kids = kids } };
			}
			return acc;
		}
	}
}
