// Replacement for the outside ODBC library (Cisco.UnityConnection.OdbcSdk), which can't be had
// here: only the members the program calls, working over the stand-in Connection server in
// StandInServer.cs. Takes the program's Informix SQL: "?" marks bound in order, SELECT FIRST n.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Cisco.UnityConnection.StandIn;
using Microsoft.Data.Sqlite;

namespace Cisco.UnityConnection.OdbcSdk
{
    public enum DbParamType
    {
        Guid,
        Int,
        InputOutput
    }

    public class DbFetchResult
    {
        public bool Successful { get; internal set; }
        public string ErrorDetails { get; internal set; } = "";

        public override string ToString()
        {
            return Successful ? "Successful" : "Failed: " + ErrorDetails;
        }
    }

    public class UnityConnectionServerOdbcSdk : IDisposable
    {
        private SqliteConnection _connection;
        private string _procedureName;
        private readonly List<SqliteParameter> _procedureParameters = new List<SqliteParameter>();

        public string DatabaseServerName { get; private set; } = "";

        public ConnectionState DatabaseConnectionStatus
        {
            get { return _connection == null ? ConnectionState.Closed : _connection.State; }
        }

        public UnityConnectionServerOdbcSdk(string pApplicationName, object pReserved = null)
        {
        }

        public override string ToString()
        {
            return DatabaseServerName;
        }

        public DbFetchResult LoginDatabaseBlocking(string pServerName, string pLogin, string pPassword)
        {
            Dispose();
            DatabaseServerName = pServerName;
            return Run(() =>
            {
                _connection = StandInServer.Open(pServerName);
                try
                {
                    StandInServer.Login(_connection, pLogin, pPassword);
                }
                catch
                {
                    Dispose();
                    throw;
                }
            });
        }

        /// <summary>
        /// Runs the query with pValues bound to its "?" marks in order; the table is empty, never
        /// null, where it fails.
        /// </summary>
        public DbFetchResult FillDataTableBlocking(string pSql, out DataTable pTable, bool pReserved = false, params object[] pValues)
        {
            var table = new DataTable();
            var result = Run(() =>
            {
                using (var command = Connection.CreateCommand())
                {
                    int index = 0;
                    command.CommandText = Regex.Replace(
                        Regex.Replace(pSql, @"^\s*select\s+first\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline),
                        @"\?", match => "@p" + index++);
                    for (int i = 0; i < pValues.Length; i++)
                    {
                        command.Parameters.AddWithValue("@p" + i, pValues[i] ?? DBNull.Value);
                    }
                    using (var reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            table.Columns.Add(reader.GetName(i), typeof(object));
                        }
                        while (reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }
                    }
                }
            });
            pTable = result.Successful ? table : new DataTable();
            return result;
        }

        /// <summary>
        /// The first cell of the query's result, or "".
        /// </summary>
        public string GetSingleValueFromQuery(string pSql)
        {
            DataTable table;
            FillDataTableBlocking(pSql, out table);
            return table.Rows.Count > 0 ? table.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// True with the user's ObjectId where exactly one subscriber has the alias or the
        /// extension; false with a diagnostic for none or several.
        /// </summary>
        public bool FindUserByAliasOrExtension(string pAlias, string pExtension, bool pReserved, out int pMatchCount, out string pObjectId,
            out string pDiagnostic)
        {
            pObjectId = "";
            DataTable table;
            var result = FillDataTableBlocking("SELECT ObjectId FROM vw_subscriber WHERE Alias=? COLLATE NOCASE OR DTMFAccessId=?", out table, false,
                string.IsNullOrEmpty(pAlias) ? null : pAlias, string.IsNullOrEmpty(pExtension) ? null : pExtension);
            pMatchCount = table.Rows.Count;
            if (!result.Successful)
            {
                pDiagnostic = "Error searching for user: " + result.ErrorDetails;
                return false;
            }
            if (pMatchCount != 1)
            {
                pDiagnostic = (pMatchCount == 0 ? "No user" : pMatchCount + " users") + " found with alias=" + pAlias + " or extension=" + pExtension;
                return false;
            }
            pObjectId = table.Rows[0][0].ToString();
            pDiagnostic = "";
            return true;
        }

        /// <summary>
        /// Digits only, at least pMinimumLength of them.
        /// </summary>
        public static bool IsValidExtension(string pExtension, int pMinimumLength)
        {
            return pExtension != null && pExtension.Length >= pMinimumLength && pExtension.All(c => c >= '0' && c <= '9');
        }

        public void StartNewCommand(string pProcedureName)
        {
            _procedureName = pProcedureName;
            _procedureParameters.Clear();
        }

        public void AddCommandParam(string pName, DbParamType pType, object pValue)
        {
            _procedureParameters.Add(new SqliteParameter("@" + pName, pValue));
        }

        /// <summary>
        /// Runs the stored procedure named by StartNewCommand with the parameters added since.
        /// </summary>
        public DbFetchResult ExecuteProc()
        {
            return Run(() =>
            {
                string sql;
                if (!StandInServer.Procedures.TryGetValue(_procedureName ?? "", out sql))
                {
                    throw new InvalidOperationException("Routine (" + _procedureName + ") can not be resolved");
                }
                StandInServer.Execute(Connection, sql, _procedureParameters.ToArray());
            });
        }

        private SqliteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    throw new InvalidOperationException("Not logged into the database");
                }
                return _connection;
            }
        }

        private DbFetchResult Run(Action pWork)
        {
            try
            {
                pWork();
                return new DbFetchResult { Successful = true };
            }
            catch (Exception ex)
            {
                return new DbFetchResult { ErrorDetails = ex.Message };
            }
        }

        public void Dispose()
        {
            _connection?.Dispose();
            _connection = null;
        }
    }
}
