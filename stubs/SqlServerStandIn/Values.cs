// Stand-in for Microsoft SQL Server (part of SqlServerStandIn): T-SQL value conversions, the column types
// sent for SQLite values, and the T-SQL functions and operators registered into SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public static class Values
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		static readonly Regex DatePattern = new Regex(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d+)?)?)?$");

		public static object FromDb(object v) { return v is DBNull ? null : v; }

		public static object ToDb(object v)
		{
			if (v == null || v is DBNull) return DBNull.Value;
			if (v is DateTime) return DateText((DateTime)v);
			if (v is decimal) return (double)(decimal)v;
			if (v is float) return (double)(float)v;
			if (v is bool) return (bool)v ? 1L : 0L;
			if (v is Guid) return ((Guid)v).ToString().ToUpperInvariant();
			if (v is byte || v is short || v is int) return Convert.ToInt64(v);
			if (v is TimeSpan) return ((TimeSpan)v).ToString();
			return v;
		}

		public static string ToText(object v)
		{
			if (v == null || v is DBNull) return null;
			if (v is DateTime) return DateText((DateTime)v);
			// Doubles become round-trip text, so 1.0/3 gives 0.3333333333333333, whereas SQL
			// Server's default float-to-varchar conversion keeps six significant digits and gives
			// 0.333333.
			if (v is double) return ((double)v).ToString("R", Inv);
			if (v is bool) return (bool)v ? "1" : "0";
			if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
			if (v is Guid) return ((Guid)v).ToString().ToUpperInvariant();
			return Convert.ToString(v, Inv);
		}

		/// <summary>Dates are kept as text: 'yyyy-MM-dd' at midnight, else with the time to the millisecond.</summary>
		public static string DateText(DateTime d)
		{
			return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", Inv);
		}

		public static string Literal(string s) { return "'" + s.Replace("'", "''") + "'"; }

		public static bool IsDateText(object v) { return v is string && DatePattern.IsMatch((string)v); }

		public static DateTime ToDate(object v)
		{
			if (v is DateTime) return (DateTime)v;
			if (v is string)
			{
				var s = ((string)v).Trim();
				DateTime d;
				if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
				if (DateTime.TryParseExact(s, "yyyyMMdd", Inv, DateTimeStyles.None, out d)) return d;
				throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
			}
			if (v is long || v is double || v is int) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
			throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
		}

		/// <summary>A time of day (T-SQL time); '' is midnight as in SQL Server.</summary>
		public static TimeSpan ToTime(object v)
		{
			if (v is TimeSpan) return (TimeSpan)v;
			if (v is DateTime) return ((DateTime)v).TimeOfDay;
			var s = ToText(v).Trim();
			TimeSpan t;
			if (s == "") return TimeSpan.Zero;
			if (s.Contains(":") && TimeSpan.TryParse(s, Inv, out t) && t >= TimeSpan.Zero && t.TotalDays < 1) return t;
			return ToDate(s).TimeOfDay;
		}

		public static bool IsText(string type)
		{
			return type.Contains("char") || type.Contains("text") || type == "sysname" || type == "xml";
		}

		static string BaseType(string type, out string[] args)
		{
			type = (type ?? "").ToLowerInvariant().Trim();
			int p = type.IndexOf('(');
			args = p < 0 ? new string[0] : type.Substring(p + 1).TrimEnd(')').Split(',').Select(x => x.Trim()).ToArray();
			return p < 0 ? type : type.Substring(0, p).Trim();
		}

		/// <summary>Converts a value to a T-SQL declared type (variables, parameters, CAST/CONVERT).</summary>
		public static object Coerce(object v, string type)
		{
			v = FromDb(v);
			if (v == null || string.IsNullOrEmpty(type)) return v;
			string[] a;
			string b = BaseType(type, out a);
			try
			{
				switch (b)
				{
					// Every integer type returns a long with no range check, so casting 3000000000
					// to int or 300 to tinyint gives that number here, while SQL Server raises an
					// arithmetic overflow error.
					case "int": case "bigint": case "smallint": case "tinyint": case "integer":
						if (IsDateText(v)) return (long)Math.Round((ToDate(v) - new DateTime(1900, 1, 1)).TotalDays);
						if (v is string) { var s = ((string)v).Trim(); if (s == "") return 0L; return long.Parse(s, NumberStyles.Integer, Inv); }
						// A DateTime is truncated to whole days, so noon on the second day gives
						// 1, while date text just above is rounded and gives 2; SQL Server rounds
						// in both cases.
						if (v is DateTime) return (long)(((DateTime)v) - new DateTime(1900, 1, 1)).TotalDays;
						if (v is double || v is decimal || v is float) return (long)Math.Truncate(Convert.ToDecimal(v));
						return Convert.ToInt64(v);
					case "bit":
						// Any string but "1" or "true" gives false here, so '2' and 'abc' are both
						// false, whereas SQL Server turns a nonzero numeric string into 1 and
						// raises a conversion error for other text.
						if (v is string) return ((string)v).Trim() == "1" || ((string)v).Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
						return Convert.ToDecimal(v) != 0;
					case "float": case "real":
						if (v is DateTime || IsDateText(v)) return (ToDate(v) - new DateTime(1900, 1, 1)).TotalDays;
						if (v is string) return double.Parse((string)v, NumberStyles.Float, Inv);
						return Convert.ToDouble(v);
					case "decimal": case "numeric": case "money": case "smallmoney":
						// The value is rounded to the scale but never checked against the declared
						// precision, so 12345 fits decimal(3,0) here, while SQL Server raises an
						// arithmetic overflow error.
						decimal d = v is string ? decimal.Parse((string)v, NumberStyles.Float, Inv) : Convert.ToDecimal(v);
						int scale = b.EndsWith("money") ? 4 : a.Length > 1 ? int.Parse(a[1]) : 0;
						return Math.Round(d, scale, MidpointRounding.AwayFromZero);
					// smalldatetime keeps its seconds and milliseconds here, unlike SQL Server,
					// which rounds it to the minute.
					case "datetime": case "smalldatetime": case "datetime2": return ToDate(v);
					case "date": return ToDate(v).Date;
					case "time": return ToTime(v);
					case "uniqueidentifier": return v is Guid ? v : new Guid(ToText(v));
					case "varbinary": case "binary": case "image": return v is byte[] ? v : Encoding.UTF8.GetBytes(ToText(v));
				}
				if (IsText(b) || b == "sql_variant")
				{
					var s = ToText(v);
					int n;
					// A text type declared without a length keeps the whole text, whereas SQL
					// Server gives varchar a length of 1 in a declaration; char(n) and nchar(n)
					// are also not padded with spaces to n as they are in SQL Server.
					if (a.Length > 0 && int.TryParse(a[0], out n) && n > 0 && s.Length > n) s = s.Substring(0, n);
					return s;
				}
			}
			catch (FormatException)
			{
				throw new SqlError(245, "Conversion failed when converting the value '" + ToText(v) + "' to data type " + b + ".");
			}
			catch (OverflowException)
			{
				throw new SqlError(8115, "Arithmetic overflow error converting value to data type " + b + ".");
			}
			return v;
		}

		/// <summary>Character length, numeric precision and scale of a declared type (INFORMATION_SCHEMA.COLUMNS).</summary>
		public static int?[] SizeInfo(string type)
		{
			string[] a;
			string b = BaseType(type, out a);
			int n = 0;
			bool hasN = a.Length > 0 && int.TryParse(a[0], out n);
			// varchar(max) and nvarchar(max) report length 1 here because "max" is not a number,
			// whereas SQL Server reports -1; ntext reports 2147483647 where SQL Server reports
			// 1073741823.
			if (IsText(b)) return new int?[] { hasN ? n : b.Contains("text") ? 2147483647 : 1, null, null };
			switch (b)
			{
				case "int": return new int?[] { null, 10, 0 };
				case "bigint": return new int?[] { null, 19, 0 };
				case "smallint": return new int?[] { null, 5, 0 };
				case "tinyint": return new int?[] { null, 3, 0 };
				case "float": return new int?[] { null, 53, null };
				case "real": return new int?[] { null, 24, null };
				case "money": return new int?[] { null, 19, 4 };
				case "decimal": case "numeric": return new int?[] { null, hasN ? n : 18, a.Length > 1 ? int.Parse(a[1]) : 0 };
			}
			// smallmoney falls through to all nulls here, unlike SQL Server, which reports
			// precision 10 and scale 4.
			return new int?[] { null, null, null };
		}

		/// <summary>The column type for a declared SQLite type (as written by CREATE TABLE), or null.</summary>
		public static Col FromDecl(string decl)
		{
			string[] a;
			string b = BaseType(decl, out a);
			int n = -1;
			if (a.Length > 0 && !int.TryParse(a[0], out n)) n = -1;
			switch (b)
			{
				case "": return null;
				case "int": case "integer": return new Col { Type = 0x26, Len = 4 };
				case "bigint": return new Col { Type = 0x26, Len = 8 };
				case "smallint": return new Col { Type = 0x26, Len = 2 };
				case "tinyint": return new Col { Type = 0x26, Len = 1 };
				case "bit": case "boolean": return new Col { Type = 0x68, Len = 1 };
				case "float": case "double": case "real": return new Col { Type = 0x6D, Len = 8 };
				case "decimal": case "numeric":
					return new Col { Type = 0x6A, Len = 17, Prec = (byte)(n > 0 ? Math.Min(n, 38) : 18), Scale = (byte)(a.Length > 1 ? int.Parse(a[1]) : 0) };
				case "money": case "smallmoney": return new Col { Type = 0x6E, Len = 8 };
				// date and datetime2 get the same column type as datetime here, whereas SQL Server
				// sends each of them as a type of its own.
				case "datetime": case "smalldatetime": case "datetime2": case "date": return new Col { Type = 0x6F, Len = 8 };
				case "time": return new Col { Type = 0x29, Len = 5, Scale = (byte)(n >= 0 && n <= 7 ? n : 7) };
				case "uniqueidentifier": return new Col { Type = 0x24, Len = 16 };
				case "varbinary": case "binary": case "image": case "blob": case "timestamp": case "rowversion":
					return new Col { Type = 0xA5, Len = n > 0 && n <= 8000 ? n : 0xFFFF };
			}
			if (IsText(b)) return new Col { Type = 0xE7, Len = n > 0 && n <= 4000 ? n * 2 : 0xFFFF };
			return null;
		}

		static Col Infer(List<object[]> rows, int k)
		{
			bool any = false, allInt = true, num = true, dates = true, bools = true, bin = true, big = false;
			int maxLen = 0;
			foreach (var r in rows)
			{
				var v = FromDb(r[k]);
				if (v == null) continue;
				any = true;
				bool isInt = v is long || v is int || v is short || v is byte;
				if (!isInt) allInt = false;
				if (isInt && (Convert.ToInt64(v) > int.MaxValue || Convert.ToInt64(v) < int.MinValue)) big = true;
				if (!(isInt || v is double || v is decimal || v is float)) num = false;
				if (!(v is DateTime || IsDateText(v))) dates = false;
				if (!(v is bool)) bools = false;
				if (!(v is byte[])) bin = false;
				if (v is string) maxLen = Math.Max(maxLen, ((string)v).Length);
			}
			if (!any) return new Col { Type = 0xE7, Len = 8000 };
			if (bools) return new Col { Type = 0x68, Len = 1 };
			if (allInt) return new Col { Type = 0x26, Len = big ? 8 : 4 };
			if (num) return new Col { Type = 0x6D, Len = 8 };
			if (dates) return new Col { Type = 0x6F, Len = 8 };
			if (bin) return new Col { Type = 0xA5, Len = 0xFFFF };
			return new Col { Type = 0xE7, Len = maxLen > 4000 ? 0xFFFF : 8000 };
		}

		/// <summary>Sets the type of column k of a result from its declared type (or its values) and converts the values.</summary>
		public static void SetType(Result res, int k, string decl)
		{
			var c = res.Cols[k];
			var t = FromDecl(decl) ?? Infer(res.Rows, k);
			c.Type = t.Type; c.Len = t.Len; c.Prec = t.Prec; c.Scale = t.Scale;
			try
			{
				foreach (var r in res.Rows) r[k] = Normal(c, r[k]);
			}
			catch (Exception)
			{
				c.Type = 0xE7; c.Len = 0xFFFF;
				foreach (var r in res.Rows) r[k] = ToText(FromDb(r[k]));
			}
			if (c.Type == 0xE7 && c.Len != 0xFFFF && res.Rows.Any(r => r[k] is string && ((string)r[k]).Length * 2 > c.Len))
				c.Len = 0xFFFF;
		}

		static object Normal(Col c, object v)
		{
			v = FromDb(v);
			if (v == null) return null;
			switch (c.Type)
			{
				case 0x26: return Convert.ToInt64(v is string ? (object)decimal.Parse((string)v, Inv) : v is bool ? ((bool)v ? 1 : 0) : v);
				case 0x68: return v is string ? (object)(decimal.Parse((string)v, Inv) != 0) : Convert.ToBoolean(v);
				case 0x6D: return Convert.ToDouble(v, Inv);
				case 0x6A: case 0x6E: return Convert.ToDecimal(v, Inv);
				case 0x6F: return ToDate(v);
				case 0x29: return ToTime(v);
				case 0x24: return v is Guid ? v : new Guid(ToText(v));
				case 0xA5: return v is byte[] ? v : Encoding.UTF8.GetBytes(ToText(v));
				default: return ToText(v);
			}
		}

		/// <summary>The column type for an output parameter's value.</summary>
		public static Col ColFor(object v)
		{
			v = FromDb(v);
			if (v is long) return new Col { Type = 0x26, Len = 8 };
			if (v is int || v is short || v is byte) return new Col { Type = 0x26, Len = 4 };
			if (v is double || v is float || v is decimal) return new Col { Type = 0x6D, Len = 8 };
			if (v is bool) return new Col { Type = 0x68, Len = 1 };
			if (v is DateTime) return new Col { Type = 0x6F, Len = 8 };
			if (v is TimeSpan) return new Col { Type = 0x29, Len = 5, Scale = 7 };
			if (v is byte[]) return new Col { Type = 0xA5, Len = 0xFFFF };
			return new Col { Type = 0xE7, Len = v is string && ((string)v).Length > 4000 ? 0xFFFF : 8000 };
		}
	}

	/// <summary>SQLite functions: an exception inside one is kept and raised after the statement.</summary>
	public abstract class Fn : SqliteFunction
	{
		[ThreadStatic] public static Exception Pending;

		public override object Invoke(object[] a)
		{
			try
			{
				for (int i = 0; i < a.Length; i++) a[i] = Values.FromDb(a[i]);
				return Values.ToDb(Call(a));
			}
			catch (Exception e)
			{
				if (Pending == null) Pending = e;
				return DBNull.Value;
			}
		}

		public static void Check()
		{
			var e = Pending;
			if (e == null) return;
			Pending = null;
			throw e as SqlError ?? new SqlError(50000, e.Message);
		}

		protected abstract object Call(object[] a);
	}

	public static class Functions
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public static void Register()
		{
			foreach (var t in typeof(Functions).Assembly.GetTypes())
				if (t.IsSubclassOf(typeof(Fn)) && !t.IsAbstract) SqliteFunction.RegisterFunction(t);
		}

		static bool Number(object v, out double d)
		{
			d = 0;
			if (v is long || v is double || v is int || v is decimal) { d = Convert.ToDouble(v); return true; }
			return v is string && double.TryParse((string)v, NumberStyles.Float, Inv, out d);
		}

		static object Num(double d, object a, object b)
		{
			bool ints = (a is long || (a is string && !((string)a).Contains("."))) && (b is long || (b is string && !((string)b).Contains(".")));
			return ints && d == Math.Floor(d) && Math.Abs(d) < 9e18 ? (object)(long)d : d;
		}

		public static object Add(object a, object b)
		{
			if (a == null || b == null) return null;
			double x, y;
			if (Values.IsDateText(a) && Number(b, out y)) return Values.ToDate(a).AddDays(y);
			if (Values.IsDateText(b) && Number(a, out x)) return Values.ToDate(b).AddDays(x);
			if (a is string && b is string) return (string)a + (string)b;
			if (Number(a, out x) && Number(b, out y)) return Num(x + y, a, b);
			// Text that is not a number is joined to a number, so 'abc' + 1 gives 'abc1', whereas
			// SQL Server tries to convert 'abc' to int and raises a conversion error.
			return Values.ToText(a) + Values.ToText(b);
		}

		public static object Sub(object a, object b)
		{
			if (a == null || b == null) return null;
			double x, y;
			if (Values.IsDateText(a) && Number(b, out y)) return Values.ToDate(a).AddDays(-y);
			if (Values.IsDateText(a) && Values.IsDateText(b)) return new DateTime(1900, 1, 1) + (Values.ToDate(a) - Values.ToDate(b));
			if (Number(a, out x) && Number(b, out y)) return Num(x - y, a, b);
			throw new SqlError(8117, "Operand data type varchar is invalid for subtract operator.");
		}

		public static DateTime DateAdd(string part, double n, DateTime d)
		{
			switch (part)
			{
				case "year": case "yy": case "yyyy": return d.AddYears((int)n);
				case "quarter": case "qq": case "q": return d.AddMonths(3 * (int)n);
				case "month": case "mm": case "m": return d.AddMonths((int)n);
				case "week": case "wk": case "ww": return d.AddDays(7 * (int)n);
				case "hour": case "hh": return d.AddHours((int)n);
				case "minute": case "mi": case "n": return d.AddMinutes((int)n);
				case "second": case "ss": case "s": return d.AddSeconds((int)n);
				case "millisecond": case "ms": return d.AddMilliseconds((int)n);
			}
			// An unrecognised date part is treated as days here, while SQL Server rejects it as an
			// invalid datepart.
			return d.AddDays((int)n);
		}

		public static long DatePart(string part, DateTime d)
		{
			switch (part)
			{
				case "year": case "yy": case "yyyy": return d.Year;
				case "quarter": case "qq": case "q": return (d.Month + 2) / 3;
				case "month": case "mm": case "m": return d.Month;
				case "dayofyear": case "dy": case "y": return d.DayOfYear;
				case "week": case "wk": case "ww": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
				case "weekday": case "dw": case "w": return (int)d.DayOfWeek + 1;
				case "hour": case "hh": return d.Hour;
				case "minute": case "mi": case "n": return d.Minute;
				case "second": case "ss": case "s": return d.Second;
				case "millisecond": case "ms": return d.Millisecond;
			}
			return d.Day;
		}

		public static long DateDiff(string part, DateTime a, DateTime b)
		{
			switch (part)
			{
				case "year": case "yy": case "yyyy": return b.Year - a.Year;
				case "quarter": case "qq": case "q": return (b.Year - a.Year) * 4 + (b.Month + 2) / 3 - (a.Month + 2) / 3;
				case "month": case "mm": case "m": return (b.Year - a.Year) * 12 + b.Month - a.Month;
				case "week": case "wk": case "ww": return ((b.Date - a.Date).Days + (int)a.DayOfWeek) / 7;
				case "hour": case "hh": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours;
				case "minute": case "mi": case "n": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes;
				case "second": case "ss": case "s": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds;
				case "millisecond": case "ms": return (long)(b - a).TotalMilliseconds;
			}
			// As in DateAdd, an unrecognised date part counts days instead of raising an error as
			// SQL Server does.
			return (b.Date - a.Date).Days;
		}

		static DateTime Trunc(DateTime d, long ticks) { return new DateTime(d.Ticks - d.Ticks % ticks); }

		static readonly Dictionary<string, Regex> LikeCache = new Dictionary<string, Regex>();

		public static bool Like(string value, string pattern, char? escape)
		{
			Regex re;
			string key = pattern + "\u0001" + escape;
			lock (LikeCache)
				if (!LikeCache.TryGetValue(key, out re))
				{
					var sb = new StringBuilder("^");
					for (int i = 0; i < pattern.Length; i++)
					{
						char c = pattern[i];
						if (escape.HasValue && c == escape.Value && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
						if (c == '%') sb.Append(".*");
						else if (c == '_') sb.Append('.');
						else if (c == '[')
						{
							int e = pattern.IndexOf(']', i + 1);
							if (e < 0) { sb.Append("\\["); continue; }
							string body = pattern.Substring(i + 1, e - i - 1);
							bool neg = body.StartsWith("^");
							if (neg) body = body.Substring(1);
							sb.Append('[').Append(neg ? "^" : "").Append(body.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
							i = e;
						}
						else sb.Append(Regex.Escape(c.ToString()));
					}
					sb.Append('$');
					re = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
					LikeCache[key] = re;
				}
			return re.IsMatch(value);
		}
	}

	[SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnLike : Fn { protected override object Call(object[] a) { return a[0] == null || a[1] == null ? null : (object)Functions.Like(Values.ToText(a[1]), Values.ToText(a[0]), null); } }

	[SqliteFunction(Name = "like", Arguments = 3, FuncType = FunctionType.Scalar)]
	public class FnLikeEsc : Fn { protected override object Call(object[] a) { return a[0] == null || a[1] == null ? null : (object)Functions.Like(Values.ToText(a[1]), Values.ToText(a[0]), Values.ToText(a[2])[0]); } }

	[SqliteFunction(Name = "__add", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnAdd : Fn { protected override object Call(object[] a) { return Functions.Add(a[0], a[1]); } }

	[SqliteFunction(Name = "__sub", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnSub : Fn { protected override object Call(object[] a) { return Functions.Sub(a[0], a[1]); } }

	[SqliteFunction(Name = "__getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
	public class FnGetDate : Fn { protected override object Call(object[] a) { return DateTime.Now; } }

	[SqliteFunction(Name = "__len", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnLen : Fn { protected override object Call(object[] a) { return a[0] == null ? null : (object)(long)Values.ToText(a[0]).TrimEnd(' ').Length; } }

	[SqliteFunction(Name = "__left", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnLeft : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null || a[1] == null) return null;
			var s = Values.ToText(a[0]); int n = Convert.ToInt32(a[1]);
			if (n < 0) throw new SqlError(536, "Invalid length parameter passed to the left function.");
			return n >= s.Length ? s : s.Substring(0, n);
		}
	}

	[SqliteFunction(Name = "__right", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnRight : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null || a[1] == null) return null;
			var s = Values.ToText(a[0]); int n = Convert.ToInt32(a[1]);
			if (n < 0) throw new SqlError(536, "Invalid length parameter passed to the right function.");
			return n >= s.Length ? s : s.Substring(s.Length - n);
		}
	}

	[SqliteFunction(Name = "__charindex", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnCharIndex : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null || a[1] == null) return null;
			int start = a.Length > 2 && a[2] != null ? Math.Max(Convert.ToInt32(a[2]) - 1, 0) : 0;
			var s = Values.ToText(a[1]);
			if (start > s.Length) return 0L;
			return (long)s.IndexOf(Values.ToText(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1;
		}
	}

	[SqliteFunction(Name = "__dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
	public class FnDateAdd : Fn { protected override object Call(object[] a) { return a[1] == null || a[2] == null ? null : (object)Functions.DateAdd((string)a[0], Convert.ToDouble(a[1]), Values.ToDate(a[2])); } }

	[SqliteFunction(Name = "__datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
	public class FnDateDiff : Fn { protected override object Call(object[] a) { return a[1] == null || a[2] == null ? null : (object)Functions.DateDiff((string)a[0], Values.ToDate(a[1]), Values.ToDate(a[2])); } }

	[SqliteFunction(Name = "__datepart", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnDatePart : Fn { protected override object Call(object[] a) { return a[1] == null ? null : (object)Functions.DatePart((string)a[0], Values.ToDate(a[1])); } }

	[SqliteFunction(Name = "__year", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnYear : Fn { protected override object Call(object[] a) { return a[0] == null ? null : (object)(long)Values.ToDate(a[0]).Year; } }

	[SqliteFunction(Name = "__month", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnMonth : Fn { protected override object Call(object[] a) { return a[0] == null ? null : (object)(long)Values.ToDate(a[0]).Month; } }

	[SqliteFunction(Name = "__day", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnDay : Fn { protected override object Call(object[] a) { return a[0] == null ? null : (object)(long)Values.ToDate(a[0]).Day; } }

	[SqliteFunction(Name = "__isnumeric", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnIsNumeric : Fn
	{
		protected override object Call(object[] a)
		{
			double d;
			return a[0] is long || a[0] is double || (a[0] is string && double.TryParse((string)a[0], NumberStyles.Any, CultureInfo.InvariantCulture, out d)) ? 1L : 0L;
		}
	}

	[SqliteFunction(Name = "__newid", Arguments = 0, FuncType = FunctionType.Scalar)]
	public class FnNewId : Fn { protected override object Call(object[] a) { return Guid.NewGuid(); } }

	/// <summary>
	/// A negative count gives an empty string here, whereas SQL Server's SPACE returns NULL.
	/// </summary>
	[SqliteFunction(Name = "__space", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnSpace : Fn { protected override object Call(object[] a) { return a[0] == null ? null : new string(' ', Math.Max(0, Convert.ToInt32(a[0]))); } }

	/// <summary>
	/// A negative count gives an empty string here, whereas SQL Server's REPLICATE returns NULL.
	/// </summary>
	[SqliteFunction(Name = "__replicate", Arguments = 2, FuncType = FunctionType.Scalar)]
	public class FnReplicate : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null || a[1] == null) return null;
			return string.Concat(Enumerable.Repeat(Values.ToText(a[0]), Math.Max(0, Convert.ToInt32(a[1]))));
		}
	}

	[SqliteFunction(Name = "__concat", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnConcat : Fn { protected override object Call(object[] a) { return string.Concat(a.Select(x => Values.ToText(x) ?? "")); } }

	[SqliteFunction(Name = "__str", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnStr : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null) return null;
			int len = a.Length > 1 ? Convert.ToInt32(a[1]) : 10, dec = a.Length > 2 ? Convert.ToInt32(a[2]) : 0;
			var s = Math.Round(Convert.ToDouble(a[0]), dec).ToString("F" + dec, CultureInfo.InvariantCulture);
			return s.Length > len ? new string('*', len) : s.PadLeft(len);
		}
	}

	/// <summary>
	/// Any argument is ignored, so a database id still gives the current database's name, unlike
	/// SQL Server's DB_NAME.
	/// </summary>
	[SqliteFunction(Name = "__db_name", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnDbName : Fn { protected override object Call(object[] a) { return Engine.Current.Database; } }

	/// <summary>
	/// Any argument is ignored, unlike SQL Server's USER_NAME, which looks up the user with the
	/// given id.
	/// </summary>
	[SqliteFunction(Name = "__user_name", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnUserName : Fn { protected override object Call(object[] a) { return Program.Login; } }

	[SqliteFunction(Name = "__object_name", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnObjectName : Fn { protected override object Call(object[] a) { return a[0] == null ? null : Engine.Current.Lookup("SELECT name FROM __objects WHERE id = @p", a[0]); } }

	/// <summary>
	/// Only the last part of the name is looked up, so a schema prefix and the optional object type
	/// argument are both ignored, while SQL Server uses them to choose the object.
	/// </summary>
	[SqliteFunction(Name = "__object_id", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnObjectId : Fn
	{
		protected override object Call(object[] a)
		{
			if (a[0] == null) return null;
			var n = Values.ToText(a[0]).Split('.').Last().Trim('[', ']');
			return Engine.Current.Lookup("SELECT id FROM __objects WHERE name = @p", n);
		}
	}

	[SqliteFunction(Name = "__cast", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnCast : Fn
	{
		protected override object Call(object[] a)
		{
			string type = (string)a[1];
			object v = a[0];
			// Only styles 101, 103, 108, 111, 112, 120 and 23 are formatted. Any other style, and
			// a cast with no style, leaves the date in the yyyy-MM-dd or yyyy-MM-dd HH:mm:ss.fff
			// text. SQL Server's default style instead gives a month-name form with AM or PM.
			if (a.Length > 2 && a[2] != null && Values.IsText(type) && (v is DateTime || Values.IsDateText(v)))
			{
				var d = Values.ToDate(v);
				switch (Convert.ToInt32(a[2]))
				{
					case 101: v = d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); break;
					case 103: v = d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); break;
					case 111: v = d.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture); break;
					case 112: v = d.ToString("yyyyMMdd", CultureInfo.InvariantCulture); break;
					case 108: v = d.ToString("HH:mm:ss", CultureInfo.InvariantCulture); break;
					case 120: v = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); break;
					case 23: v = d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); break;
				}
			}
			if ((type == "varchar" || type == "nvarchar") && v != null) v = Values.ToText(v).Length > 30 ? Values.ToText(v).Substring(0, 30) : Values.ToText(v);
			return Values.Coerce(v, type);
		}
	}

	[SqliteFunction(Name = "__normdate", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnNormDate : Fn
	{
		protected override object Call(object[] a)
		{
			DateTime d;
			if (a[0] is string && DateTime.TryParse((string)a[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return Values.DateText(d);
			return a[0];
		}
	}

	[SqliteFunction(Name = "__normtime", Arguments = 1, FuncType = FunctionType.Scalar)]
	public class FnNormTime : Fn { protected override object Call(object[] a) { return a[0] == null ? null : (object)Values.ToTime(a[0]); } }

	[SqliteFunction(Name = "__udf", Arguments = -1, FuncType = FunctionType.Scalar)]
	public class FnUdf : Fn { protected override object Call(object[] a) { return Engine.Current.CallFunction((string)a[0], a.Skip(1).ToArray()); } }
}
