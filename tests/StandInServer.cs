/*
 * Runs a separate SQL Server process on a free local port, seeded with two tables, three rows and
 * one procedure, for the tests of the class that uses it. The constructor makes a per-instance
 * temp folder, writes the seed script there, picks a port and starts the process with the fixed
 * login and a data file in that folder. ConnString points at that port, and Dispose clears
 * connection pools, stops the process and removes the folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace GarreNia.Tests
{
    // The SQL Server stand-in (stubs/SqlServerStandIn) started on a free port with a few tables of its own,
    // stopped after the tests of the class that uses it (DataClassesTests).
    public class StandInServer : IDisposable
    {
        public const string Login = "standin", Password = "St4nd-in!", Database = "StandInTests";
        public readonly int Port;
        readonly Process m_Process;
        /// <summary>
        /// The GUID's "N" format gives 32 hex digits without hyphens, so each instance gets its own
        /// folder and data file.
        /// </summary>
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "standin" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The GO lines split the script into batches, since CREATE PROCEDURE must start its own
        /// batch. Row D1 takes Status 'A' from the column default.
        /// </summary>
        const string Script = @"
CREATE TABLE t_Head (DocNo nvarchar(20) NOT NULL PRIMARY KEY, DocDate datetime NULL, Amount decimal(18,2) NULL, Status nvarchar(1) NULL DEFAULT 'A')
CREATE TABLE t_Line (DocNo nvarchar(20) NOT NULL, LineNum int NOT NULL, Item nvarchar(50) NULL, Qty int NULL, PRIMARY KEY (DocNo, LineNum))
GO
INSERT INTO t_Head (DocNo, DocDate, Amount) VALUES ('D1', '2026-01-05', 100.50)
INSERT INTO t_Head (DocNo, DocDate, Amount, Status) VALUES ('D2', '2026-01-06', NULL, 'A')
INSERT INTO t_Line VALUES ('D1', 1, 'Paper', 5)
INSERT INTO t_Line VALUES ('D1', 2, 'Ink', 2)
GO
CREATE PROCEDURE sp_SetStatus @DocNo varchar(20), @Status varchar(1)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM t_Head WHERE DocNo = @DocNo)
        RAISERROR('No such document', 16, 1)
    ELSE
        UPDATE t_Head SET Status = @Status WHERE DocNo = @DocNo
    SELECT DocNo, Status FROM t_Head WHERE DocNo = @DocNo
END
GO
";

        public StandInServer()
        {
            Directory.CreateDirectory(m_Dir);
            string script = Path.Combine(m_Dir, "tables.sql");
            File.WriteAllText(script, Script);
            Port = SchemaTests.FreePort();
            m_Process = SchemaTests.StartStandIn(Port, Login, Password, Path.Combine(m_Dir, "data.db"), script);
        }

        /// <summary>
        /// A password other than the default gives the same server and login with that password
        /// instead.
        /// </summary>
        public string ConnString(string password = Password)
        {
            return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + Database + ";User id=" + Login + "; Password=" + password + "; ";
        }

        public void Dispose()
        {
            // Pools are cleared first so that no pooled connection to this port outlives the
            // process.
            SqlConnection.ClearAllPools();
            // Kill throws InvalidOperationException if the process exits between the check and the
            // call. The wait of up to 5 s lets the data file be released before the folder is
            // deleted.
            try { if (!m_Process.HasExited) m_Process.Kill(); m_Process.WaitForExit(5000); } catch (InvalidOperationException) { }
            m_Process.Dispose();
            try { Directory.Delete(m_Dir, true); } catch (IOException) { }
        }
    }
}
