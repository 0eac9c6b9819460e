// Stand-in for Microsoft SQL Server (part of SqlServerStandIn): the TDS 7.4 side of one client connection,
// written from the public TDS protocol description: PRELOGIN (no encryption), LOGIN7 (SQL authentication),
// SQL batches, RPC calls, transaction-manager requests, bulk load, and the token stream sent back.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>One column of a result set as sent in COLMETADATA.</summary>
	public class Col
	{
		public string Name;
		public byte Type;		// TDS type byte
		public int Len;			// fixed length, or max length in bytes (0xFFFF = PLP)
		public byte Prec, Scale;
		public bool Identity, Key, Hidden, Expr;
		public string BaseTable, BaseCol;
	}

	public class Result
	{
		public List<Col> Cols = new List<Col>();
		public List<object[]> Rows = new List<object[]>();
		public bool Browse;
		public List<string> Tables = new List<string>();
	}

	public class SqlError : Exception
	{
		public int Number; public byte Class;
		public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; }
	}

	/// <summary>A value read from the client with its TDS type (RPC parameters, bulk rows).</summary>
	public class TypeInfo
	{
		public byte Type; public int Len; public byte Prec, Scale; public bool Plp;
	}

	public class Session
	{
		const byte TokColMeta = 0x81, TokRow = 0xD1, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF, TokError = 0xAA,
			TokEnv = 0xE3, TokLoginAck = 0xAD, TokReturnStatus = 0x79, TokReturnValue = 0xAC, TokTabName = 0xA4, TokColInfo = 0xA5;
		/// <summary>
		/// One fixed collation is sent at login and for every varchar and nvarchar column, whatever
		/// the database. SQL Server reports the collation of each database and column.
		/// </summary>
		public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		readonly NetworkStream m_Net;
		int m_PacketSize = 4096;
		byte m_PacketId;
		MemoryStream m_Out = new MemoryStream();
		BinaryWriter w;
		Engine m_Engine;
		bool m_InRpc;

		public Session(TcpClient client)
		{
			m_Net = client.GetStream();
			w = new BinaryWriter(m_Out, Encoding.Unicode);
		}

		byte[] ReadMessage(out byte type, out byte status)
		{
			var ms = new MemoryStream();
			type = 0; status = 0;
			var head = new byte[8];
			while (true)
			{
				if (!ReadFull(head, 8)) return null;
				type = head[0];
				status = head[1];
				int len = (head[2] << 8) | head[3];
				var body = new byte[len - 8];
				if (!ReadFull(body, body.Length)) return null;
				ms.Write(body, 0, body.Length);
				if ((head[1] & 1) != 0) return ms.ToArray();
			}
		}

		bool ReadFull(byte[] buf, int n)
		{
			int got = 0;
			while (got < n)
			{
				int r = m_Net.Read(buf, got, n - got);
				if (r <= 0) return false;
				got += r;
			}
			return true;
		}

		void Flush()
		{
			var data = m_Out.ToArray();
			m_Out.SetLength(0);
			int max = m_PacketSize - 8, pos = 0;
			do
			{
				int n = Math.Min(max, data.Length - pos);
				var p = new byte[n + 8];
				p[0] = 4;
				p[1] = (byte)(pos + n >= data.Length ? 1 : 0);
				p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
				p[6] = ++m_PacketId;
				Buffer.BlockCopy(data, pos, p, 8, n);
				m_Net.Write(p, 0, p.Length);
				pos += n;
			} while (pos < data.Length);
		}

		public void Run()
		{
			try
			{
				byte type, status;
				while (true)
				{
					var msg = ReadMessage(out type, out status);
					if (msg == null) break;
					// Either reset-connection bit in a packet status calls Engine.Reset before the
					// message is handled.
					if ((status & 0x18) != 0 && m_Engine != null) m_Engine.Reset();
					switch (type)
					{
						case 0x12: PreLogin(); break;
						case 0x10: if (!Login(msg)) return; break;
						case 0x01: Batch(msg); break;
						case 0x03: Rpc(msg); break;
						case 0x0E: TransMgr(msg); break;
						case 0x07: BulkLoad(msg); break;
						// Messages are read one at a time, so by the time an attention arrives the
						// previous request has already run to the end. This only acknowledges the
						// attention with the DONE attention bit; nothing is cancelled, unlike SQL
						// Server, which stops a running batch.
						case 0x06: Done(TokDone, 0x20, 0, 0); Flush(); break;
						default: return;
					}
				}
			}
			catch (IOException) { }
			finally
			{
				if (m_Engine != null) m_Engine.Dispose();
				m_Net.Close();
			}
		}

		/// <summary>
		/// PRELOGIN always answers that encryption is not supported, so no TLS handshake ever
		/// follows. SQL Server can negotiate encryption here.
		/// </summary>
		void PreLogin()
		{
			// options: VERSION(6), ENCRYPTION(1)=not supported, INSTOPT(1), THREADID(0), MARS(1)
			byte[][] vals = { new byte[] { 12, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			int off = vals.Length * 5 + 1;
			for (int i = 0; i < vals.Length; i++)
			{
				w.Write((byte)i); w.Write((byte)(off >> 8)); w.Write((byte)off);
				w.Write((byte)(vals[i].Length >> 8)); w.Write((byte)vals[i].Length);
				off += vals[i].Length;
			}
			w.Write((byte)0xFF);
			foreach (var v in vals) w.Write(v);
			Flush();
		}

		static string LoginString(byte[] m, int pos)
		{
			int off = BitConverter.ToUInt16(m, pos), len = BitConverter.ToUInt16(m, pos + 2);
			return Encoding.Unicode.GetString(m, off, len * 2);
		}

		bool Login(byte[] m)
		{
			int size = BitConverter.ToInt32(m, 8);
			// A requested packet size outside 512 to 32767 is ignored, and replies keep using 4096
			// bytes.
			if (size >= 512 && size <= 32767) m_PacketSize = size;
			string user = LoginString(m, 40);
			int poff = BitConverter.ToUInt16(m, 44), plen = BitConverter.ToUInt16(m, 46) * 2;
			var pw = new byte[plen];
			for (int i = 0; i < plen; i++)
			{
				int b = m[poff + i] ^ 0xA5;
				pw[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
			}
			string password = Encoding.Unicode.GetString(pw);
			string db = LoginString(m, 68);
			bool integrated = (m[25] & 0x80) != 0;
			// Only the one login and password given at start are accepted. Integrated Windows
			// authentication is always refused, while SQL Server can accept it.
			if (integrated || user != Program.Login || password != Program.Password)
			{
				Error(18456, "Login failed for user '" + user + "'.", 14, 1);
				Done(TokDone, 2, 0, 0);
				Flush();
				return false;
			}
			try
			{
				m_Engine = new Engine(string.IsNullOrEmpty(db) ? "master" : db);
			}
			catch (SqlError e)
			{
				Error(e.Number, e.Message, e.Class, 1);
				Error(18456, "Login failed for user '" + user + "'.", 14, 1);
				Done(TokDone, 2, 0, 0);
				Flush();
				return false;
			}
			EnvString(1, m_Engine.Database, "master");
			EnvBytes(7, Collation, new byte[0]);
			EnvString(4, m_PacketSize.ToString(), "4096");
			var prog = "Microsoft SQL Server";
			w.Write(TokLoginAck);
			w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0, 0, 4 });
			BVarChar(prog);
			w.Write(new byte[] { 12, 0, 0x0F, 0xA0 });
			Done(TokDone, 0, 0, 0);
			Flush();
			return true;
		}

		// ---- token writers ----

		void BVarChar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
		void USVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

		void EnvString(byte type, string nv, string ov)
		{
			w.Write(TokEnv); w.Write((ushort)(3 + nv.Length * 2 + ov.Length * 2));
			w.Write(type); BVarChar(nv); BVarChar(ov);
		}

		void EnvBytes(byte type, byte[] nv, byte[] ov)
		{
			w.Write(TokEnv); w.Write((ushort)(3 + nv.Length + ov.Length));
			w.Write(type); w.Write((byte)nv.Length); w.Write(nv); w.Write((byte)ov.Length); w.Write(ov);
		}

		void Done(byte token, ushort status, ushort cmd, long count)
		{
			w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
		}

		void Error(int number, string msg, byte cls, byte state = 1)
		{
			if (msg.Length > 2000) msg = msg.Substring(0, 2000);
			string server = "STANDIN";
			w.Write(TokError);
			w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
			w.Write(number); w.Write(state); w.Write(cls);
			USVarChar(msg); BVarChar(server); BVarChar(""); w.Write(1);
		}

		public void WriteTypeInfo(Col c)
		{
			w.Write(c.Type);
			switch (c.Type)
			{
				case 0xE7: case 0xA5:
					w.Write((ushort)c.Len);
					if (c.Type == 0xE7) w.Write(Collation);
					break;
				case 0x6A: w.Write((byte)17); w.Write(c.Prec); w.Write(c.Scale); break;
				case 0x29: w.Write(c.Scale); break;
				default: w.Write((byte)c.Len); break;
			}
		}

		void ColMetaData(Result r)
		{
			w.Write(TokColMeta);
			w.Write((ushort)r.Cols.Count);
			foreach (var c in r.Cols)
			{
				w.Write(0);
				ushort flags = 0x0001 | 0x0008;
				if (c.Identity) flags = 0x0011;
				if (c.Expr) flags = 0x0001 | 0x0020;
				if (c.Hidden) flags |= 0x2000;
				if (c.Key) flags |= 0x4000;
				w.Write(flags);
				WriteTypeInfo(c);
				BVarChar(c.Name);
			}
			if (!r.Browse) return;
			var ms = new MemoryStream();
			foreach (var t in r.Tables)
			{
				ms.WriteByte(1);
				ms.WriteByte((byte)t.Length); ms.WriteByte(0);
				var b = Encoding.Unicode.GetBytes(t); ms.Write(b, 0, b.Length);
			}
			w.Write(TokTabName); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
			ms = new MemoryStream();
			for (int i = 0; i < r.Cols.Count; i++)
			{
				var c = r.Cols[i];
				ms.WriteByte((byte)(i + 1));
				ms.WriteByte((byte)(c.BaseTable == null ? 0 : r.Tables.IndexOf(c.BaseTable) + 1));
				byte st = (byte)((c.Expr ? 4 : 0) | (c.Key ? 8 : 0) | (c.Hidden ? 0x10 : 0));
				bool diff = c.BaseCol != null && c.BaseCol != c.Name;
				if (diff) st |= 0x20;
				ms.WriteByte(st);
				if (diff)
				{
					ms.WriteByte((byte)c.BaseCol.Length);
					var b = Encoding.Unicode.GetBytes(c.BaseCol); ms.Write(b, 0, b.Length);
				}
			}
			w.Write(TokColInfo); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
		}

		public void WriteValue(Col c, object v)
		{
			bool isNull = v == null || v is DBNull;
			switch (c.Type)
			{
				case 0x26:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)c.Len);
					long l = Convert.ToInt64(v is string ? (object)decimal.Parse((string)v, System.Globalization.CultureInfo.InvariantCulture) : v);
					if (c.Len == 1) w.Write((byte)l); else if (c.Len == 2) w.Write((short)l); else if (c.Len == 4) w.Write((int)l); else w.Write(l);
					break;
				case 0x68:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v is string ? (object)long.Parse((string)v) : v) ? 1 : 0));
					break;
				case 0x6D:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)8); w.Write(Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture));
					break;
				case 0x6E:
					if (isNull) { w.Write((byte)0); break; }
					long money = (long)Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture) * 10000m);
					w.Write((byte)8); w.Write((int)(money >> 32)); w.Write((uint)money);
					break;
				case 0x6A:
					if (isNull) { w.Write((byte)0); break; }
					var d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture), c.Scale)), c.Prec, c.Scale);
					w.Write((byte)17); w.Write((byte)(d.IsPositive ? 1 : 0));
					foreach (var part in d.Data) w.Write(part);
					break;
				case 0x6F:
					if (isNull) { w.Write((byte)0); break; }
					var dt = Values.ToDate(v);
					var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
					w.Write((byte)8); w.Write(days); w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
					break;
				case 0x29:
					if (isNull) { w.Write((byte)0); break; }
					long units = Values.ToTime(v).Ticks;
					for (int i = c.Scale; i < 7; i++) units /= 10;
					int tlen = c.Scale <= 2 ? 3 : c.Scale <= 4 ? 4 : 5;
					w.Write((byte)tlen);
					for (int i = 0; i < tlen; i++) w.Write((byte)(units >> (8 * i)));
					break;
				case 0x24:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)16); w.Write((v is Guid ? (Guid)v : v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString())).ToByteArray());
					break;
				case 0xE7: case 0xA5:
					byte[] data = isNull ? null : c.Type == 0xE7 ? Encoding.Unicode.GetBytes(Values.ToText(v)) : v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
					if (c.Len != 0xFFFF)
					{
						if (data == null) w.Write((ushort)0xFFFF);
						else { w.Write((ushort)data.Length); w.Write(data); }
					}
					else if (data == null) w.Write(ulong.MaxValue);
					else
					{
						w.Write((ulong)data.Length);
						if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
						w.Write(0);
					}
					break;
			}
		}

		public void SendResult(Result r, bool inProc)
		{
			ColMetaData(r);
			foreach (var row in r.Rows)
			{
				w.Write(TokRow);
				for (int i = 0; i < r.Cols.Count; i++) WriteValue(r.Cols[i], i < row.Length ? row[i] : null);
			}
			Done(inProc ? TokDoneInProc : TokDone, 0x11, 0xC1, r.Rows.Count);
		}

		public void SendCount(ushort cmd, long count, bool inProc)
		{
			Done(inProc ? TokDoneInProc : TokDone, (ushort)(count >= 0 ? 0x11 : 0x01), cmd, Math.Max(count, 0));
		}

		public void SendReturnValue(int ordinal, string name, Col c, object v)
		{
			w.Write(TokReturnValue); w.Write((ushort)ordinal); BVarChar(name); w.Write((byte)1);
			w.Write(0); w.Write((ushort)0x0009);
			WriteTypeInfo(c); WriteValue(c, v);
		}

		/// <summary>Ends a request: the last DONE token must not carry the MORE bit.</summary>
		void Finish(byte token, bool error, long count = 0)
		{
			Done(token, (ushort)(error ? 2 : 0), 0, count);
			Flush();
		}

		static int SkipHeaders(byte[] m) { return m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0; }

		void Batch(byte[] m)
		{
			int p = SkipHeaders(m);
			string sql = Encoding.Unicode.GetString(m, p, m.Length - p);
			bool err = false;
			try
			{
				m_Engine.ExecuteBatch(sql, this, null);
			}
			catch (Exception e) { var x = Engine.ToSqlError(e); Error(x.Number, x.Message, x.Class); err = true; }
			Finish(TokDone, err);
		}

		// ---- reading client values (RPC parameters and bulk rows) ----

		public static TypeInfo ReadTypeInfo(BinaryReader r)
		{
			var t = new TypeInfo { Type = r.ReadByte() };
			switch (t.Type)
			{
				case 0x30: t.Len = 1; break;
				case 0x32: t.Len = 1; break;
				case 0x34: t.Len = 2; break;
				case 0x38: t.Len = 4; break;
				case 0x7F: case 0x3D: case 0x3C: case 0x3E: t.Len = 8; break;
				case 0x3B: case 0x3A: case 0x7A: t.Len = 4; break;
				case 0x1F: t.Len = 0; break;
				case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = r.ReadByte(); break;
				case 0x6A: case 0x6C: case 0x37: case 0x3F: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
				case 0x28: t.Len = 3; break;
				case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
				case 0xA7: case 0xAF: case 0xE7: case 0xEF:
					t.Len = r.ReadUInt16(); r.ReadBytes(5); t.Plp = t.Len == 0xFFFF; break;
				case 0xA5: case 0xAD:
					t.Len = r.ReadUInt16(); t.Plp = t.Len == 0xFFFF; break;
				case 0x23: case 0x63:
					t.Len = r.ReadInt32(); r.ReadBytes(5); break;
				case 0x22: t.Len = r.ReadInt32(); break;
				// An xml parameter that is bound to a schema collection raises an error. SQL
				// Server accepts such parameters.
				case 0xF1: if (r.ReadByte() != 0) throw new SqlError(50000, "XML schema collections are not supported."); t.Plp = true; break;
				// Any type code not listed above, for example sql_variant or a CLR user-defined
				// type, ends the whole request with error 50000.
				default: throw new SqlError(50000, "Unsupported TDS type 0x" + t.Type.ToString("X2"));
			}
			return t;
		}

		public static object ReadValue(BinaryReader r, TypeInfo t, bool bulkText = false)
		{
			byte[] data;
			if (t.Plp)
			{
				ulong total = r.ReadUInt64();
				if (total == ulong.MaxValue) return DBNull.Value;
				var ms = new MemoryStream();
				while (true)
				{
					int n = r.ReadInt32();
					if (n == 0) break;
					ms.Write(r.ReadBytes(n), 0, n);
				}
				data = ms.ToArray();
			}
			else
			{
				int len;
				switch (t.Type)
				{
					case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3D: case 0x3C: case 0x3E: case 0x3B: case 0x3A: case 0x7A: case 0x28:
						len = t.Len; break;
					case 0x1F: return DBNull.Value;
					case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
						len = r.ReadUInt16(); if (len == 0xFFFF) return DBNull.Value; break;
					case 0x23: case 0x63: case 0x22:
						if (bulkText)
						{
							int tp = r.ReadByte();
							if (tp == 0) return DBNull.Value;
							r.ReadBytes(tp + 8);
						}
						len = r.ReadInt32(); if (len == -1) return DBNull.Value; break;
					default:
						len = r.ReadByte(); if (len == 0 && t.Type != 0x28) return DBNull.Value; break;
				}
				data = r.ReadBytes(len);
			}
			return Decode(t, data);
		}

		static object Decode(TypeInfo t, byte[] d)
		{
			switch (t.Type)
			{
				case 0xA7: case 0xAF: case 0x23: return Encoding.GetEncoding(1252).GetString(d);
				case 0xE7: case 0xEF: case 0x63: case 0xF1: return Encoding.Unicode.GetString(d);
				case 0xA5: case 0xAD: case 0x22: return d;
				case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
					return d.Length == 1 ? d[0] : d.Length == 2 ? BitConverter.ToInt16(d, 0) : d.Length == 4 ? BitConverter.ToInt32(d, 0) : BitConverter.ToInt64(d, 0);
				case 0x32: case 0x68: return d[0] != 0;
				case 0x3E: case 0x3B: case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
				case 0x3C: case 0x7A: case 0x6E:
					if (d.Length == 4) return BitConverter.ToInt32(d, 0) / 10000m;
					return (((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
				case 0x6A: case 0x6C: case 0x37: case 0x3F:
					var parts = new int[4];
					for (int i = 0; i < (d.Length - 1) / 4; i++) parts[i] = BitConverter.ToInt32(d, 1 + i * 4);
					return new SqlDecimal(t.Prec, t.Scale, d[0] == 1, parts).Value;
				case 0x3D: case 0x3A: case 0x6F:
					if (d.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
					return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) / 0.3));
				case 0x24: return new Guid(d);
				case 0x28: return new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16);
				case 0x29: case 0x2A: case 0x2B:
					int tl = d.Length - (t.Type == 0x29 ? 0 : 3) - (t.Type == 0x2B ? 2 : 0);
					long ticks = 0;
					for (int i = tl - 1; i >= 0; i--) ticks = (ticks << 8) | d[i];
					for (int i = t.Scale; i < 7; i++) ticks *= 10;
					if (t.Type == 0x29) return new TimeSpan(ticks);
					int dd = d[tl] | d[tl + 1] << 8 | d[tl + 2] << 16;
					return new DateTime(1, 1, 1).AddDays(dd).AddTicks(ticks);
			}
			throw new SqlError(50000, "Unsupported TDS type 0x" + t.Type.ToString("X2"));
		}

		// ---- RPC ----

		void Rpc(byte[] m)
		{
			var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
			r.BaseStream.Position = SkipHeaders(m);
			bool err = false;
			try
			{
				while (r.BaseStream.Position < m.Length)
				{
					int nameLen = r.ReadUInt16();
					string name = null; int procId = 0;
					if (nameLen == 0xFFFF) procId = r.ReadUInt16();
					else name = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
					r.ReadUInt16();
					var pars = new List<Param>();
					while (r.BaseStream.Position < m.Length)
					{
						byte b = m[r.BaseStream.Position];
						if (b == 0x80 || b == 0xFF || b == 0xFE) { r.ReadByte(); break; }
						var p = new Param();
						p.Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
						p.Output = (r.ReadByte() & 1) != 0;
						p.Info = ReadTypeInfo(r);
						p.Value = ReadValue(r, p.Info);
						pars.Add(p);
					}
					m_InRpc = true;
					int status = m_Engine.ExecuteRpc(name, procId, pars, this);
					w.Write(TokReturnStatus); w.Write(status);
					int ord = 0;
					foreach (var p in pars)
					{
						if (p.Output && p.OutCol != null) SendReturnValue(ord, p.Name, p.OutCol, p.Value);
						ord++;
					}
					Done(TokDoneProc, (ushort)(r.BaseStream.Position < m.Length ? 0x01 : 0), 0xE0, 0);
				}
			}
			catch (Exception e) { var x = Engine.ToSqlError(e); Error(x.Number, x.Message, x.Class); err = true; }
			m_InRpc = false;
			if (err) Done(TokDoneProc, 2, 0, 0);
			Flush();
		}

		// ---- transactions ----

		void TransMgr(byte[] m)
		{
			int p = SkipHeaders(m);
			int req = BitConverter.ToUInt16(m, p);
			// Every transaction gets the same descriptor value 1. SQL Server hands out a distinct
			// descriptor for each transaction.
			var desc = BitConverter.GetBytes(1L);
			bool err = false;
			try
			{
				switch (req)
				{
					case 5: m_Engine.Begin(); EnvBytes(8, desc, new byte[0]); break;
					case 7: m_Engine.Commit(); EnvBytes(9, new byte[0], desc); break;
					case 8: m_Engine.Rollback(); EnvBytes(10, new byte[0], desc); break;
					// A save-transaction request is acknowledged but does nothing, so a later
					// rollback to that savepoint has nothing to return to.
					case 9: break;
					default: throw new SqlError(50000, "Unsupported transaction request " + req);
				}
			}
			catch (Exception e) { var x = Engine.ToSqlError(e); Error(x.Number, x.Message, x.Class); err = true; }
			Finish(TokDone, err);
		}

		// ---- bulk load: COLMETADATA + ROW tokens after an INSERT BULK batch ----

		void BulkLoad(byte[] m)
		{
			var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
			bool err = false;
			long count = 0;
			try
			{
				if (r.ReadByte() != TokColMeta) throw new SqlError(4804, "The bulk load stream does not start with column metadata.");
				int n = r.ReadUInt16();
				var names = new List<string>();
				var types = new List<TypeInfo>();
				for (int i = 0; i < n; i++)
				{
					r.ReadInt32(); r.ReadUInt16();
					var t = ReadTypeInfo(r);
					if (t.Type == 0x23 || t.Type == 0x63 || t.Type == 0x22)
					{
						int parts = r.ReadByte();
						for (int k = 0; k < parts; k++) r.ReadBytes(r.ReadUInt16() * 2);
					}
					types.Add(t);
					names.Add(Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)));
				}
				var rows = new List<object[]>();
				while (r.BaseStream.Position < m.Length)
				{
					byte tok = r.ReadByte();
					if (tok != TokRow) break;
					var row = new object[n];
					for (int i = 0; i < n; i++) row[i] = ReadValue(r, types[i], true);
					rows.Add(row);
				}
				count = m_Engine.BulkInsert(names, rows);
			}
			catch (Exception e) { var x = Engine.ToSqlError(e); Error(x.Number, x.Message, x.Class); err = true; }
			Done(TokDone, (ushort)(err ? 2 : 0x10), 0xC3, count);
			Flush();
		}

		public bool InRpc { get { return m_InRpc; } }
	}

	public class Param
	{
		public string Name; public bool Output; public TypeInfo Info; public object Value; public Col OutCol;
	}
}
