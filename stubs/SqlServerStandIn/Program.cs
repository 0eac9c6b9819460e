// Stand-in for Microsoft SQL Server, which part 003 reaches through System.Data.SqlClient and which can't be had
// on these machines: a TDS server on 127.0.0.1 that accepts one SQL login and keeps its data in SQLite
// (Mono.Data.Sqlite over the system libsqlite3), translating the T-SQL the program sends.
// Start: mono SqlServerStandIn.exe <port> <login> <password> <database file or folder> [script.sql ...]
//   A file serves every Initial Catalog; a folder keeps catalog X in <folder>/X.sqlite. Scripts (T-SQL, batches
//   separated by GO) are loaded into a fresh database at start (a file), or when a catalog is first opened (a folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public static class Program
	{
		public static string Login, Password;
		static string s_Data;
		static bool s_Folder;
		static readonly List<string> s_Scripts = new List<string>();
		static readonly HashSet<string> s_Ready = new HashSet<string>();

		public static int Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> <login> <password> <database file or folder> [script.sql ...]");
				return 2;
			}
			int port = int.Parse(args[0]);
			Login = args[1]; Password = args[2];
			s_Data = Path.GetFullPath(args[3]);
			s_Folder = Directory.Exists(s_Data);
			for (int i = 4; i < args.Length; i++) s_Scripts.Add(File.ReadAllText(args[i]));
			Functions.Register();
			if (!s_Folder)
			{
				try { OpenCatalog("master"); }
				catch (Exception e) { Console.Error.WriteLine(e.Message); return 1; }
			}
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SqlServerStandIn listening on 127.0.0.1," + port);
			while (true)
			{
				var client = listener.AcceptTcpClient();
				client.NoDelay = true;
				new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
			}
		}

		/// <summary>The SQLite file of a catalog, made fresh from the scripts the first time in this run.</summary>
		public static string OpenCatalog(string catalog)
		{
			string path = s_Folder ? Path.Combine(s_Data, catalog + ".sqlite") : s_Data;
			lock (s_Ready)
			{
				if (s_Ready.Contains(path)) return path;
				if (s_Scripts.Count > 0)
				{
					foreach (var f in new[] { path, path + "-wal", path + "-shm" }) if (File.Exists(f)) File.Delete(f);
				}
				else if (s_Folder && !File.Exists(path))
					throw new SqlError(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.", 11);
				using (var c = new SqliteConnection("Data Source=" + path))
				{
					c.Open();
					Engine.Prepare(c);
				}
				s_Ready.Add(path);
				if (s_Scripts.Count == 0) return path;
				var current = Engine.Current;
				using (var e = new Engine(catalog))
				{
					foreach (var script in s_Scripts)
						foreach (var batch in TSql.SplitGo(script))
						{
							try { e.ExecuteBatch(batch, null, null); }
							catch (Exception ex)
							{
								s_Ready.Remove(path);
								var x = Engine.ToSqlError(ex);
								throw new SqlError(x.Number, x.Message + " (in script batch: " + batch.Trim().Split('\n')[0] + ")", x.Class);
							}
						}
				}
				Engine.Current = current;
			}
			return path;
		}
	}
}
