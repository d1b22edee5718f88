// Stand-in for a Connection server, which can't be had here: not the real product, only the few
// views and stored procedures the program uses. A server is the SQLite file <ServerName>.db in the
// folder named by the environment variable CXN_SERVERS_DIR; where that is missing and
// <ServerName>.sql (a seed: its rows) is there, the file is made from the schema below and that
// seed. Where neither is there, the server does not answer.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Cisco.UnityConnection.StandIn
{
    internal static class StandInServer
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        // Columns are declared in the case the program's forms look them up.
        private const string Schema =
            "CREATE TABLE vw_subscriber (ObjectId TEXT PRIMARY KEY, Alias TEXT, DisplayName TEXT, DTMFAccessId TEXT, Password TEXT);" +
            "CREATE TABLE vw_broadcastmessage (objectid TEXT PRIMARY KEY, subscriberobjectid TEXT, CreationDate TEXT, StartDate TEXT, EndDate TEXT, Audio BLOB);" +
            "CREATE TABLE vw_broadcastmessagerecipient (broadcastmessageobjectid TEXT, subscriberobjectid TEXT, status INTEGER, " +
            "PRIMARY KEY (broadcastmessageobjectid, subscriberobjectid));";

        // The server's stored procedures, by name; their parameters are bound by name.
        internal static readonly Dictionary<string, string> Procedures = new Dictionary<string, string>
        {
            { "csp_BroadcastMessageSetRead", "INSERT OR REPLACE INTO vw_broadcastmessagerecipient VALUES (@pBroadcastMessageObjectId, @pSubscriberObjectId, @pRead)" },
            { "csp_BroadcastMessageDelete", "DELETE FROM vw_broadcastmessagerecipient WHERE broadcastmessageobjectid=@pObjectId; DELETE FROM vw_broadcastmessage WHERE objectid=@pObjectId" }
        };

        internal static SqliteConnection Open(string pServerName)
        {
            string folder = Environment.GetEnvironmentVariable("CXN_SERVERS_DIR") ?? ".";
            string database = Path.Combine(folder, pServerName + ".db");
            string seed = Path.Combine(folder, pServerName + ".sql");
            bool create = !File.Exists(database);
            if (create && !File.Exists(seed))
            {
                throw new IOException("The remote name could not be resolved: '" + pServerName + "'");
            }
            var connection = new SqliteConnection("Data Source=" + database);
            connection.Open();
            if (create)
            {
                Execute(connection, Schema + File.ReadAllText(seed));
            }
            return connection;
        }

        /// <summary>
        /// Returns the ObjectId of the subscriber that logs in; throws where the login is refused.
        /// </summary>
        internal static string Login(SqliteConnection pConnection, string pLogin, string pPassword)
        {
            using (var command = pConnection.CreateCommand())
            {
                command.CommandText = "SELECT ObjectId FROM vw_subscriber WHERE Alias=@login COLLATE NOCASE AND Password=@password";
                command.Parameters.AddWithValue("@login", pLogin ?? "");
                command.Parameters.AddWithValue("@password", pPassword ?? "");
                var objectId = command.ExecuteScalar() as string;
                if (objectId == null)
                {
                    throw new UnauthorizedAccessException("(401) Unauthorized: login refused for user " + pLogin);
                }
                return objectId;
            }
        }

        internal static int Execute(SqliteConnection pConnection, string pSql, params SqliteParameter[] pParameters)
        {
            using (var command = pConnection.CreateCommand())
            {
                command.CommandText = pSql;
                command.Parameters.AddRange(pParameters);
                return command.ExecuteNonQuery();
            }
        }
    }
}
