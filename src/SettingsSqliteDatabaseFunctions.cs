using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace UCBroadcastMessageTool
{
    /// <summary>
    /// The saved server list: a SQLite file in the user's application-data folder, one row per
    /// server name holding what AddServerLoginInfo is given.
    /// </summary>
    public static class SettingsSqliteDatabaseFunctions
    {
        private static string _connectionString;

        /// <summary>
        /// Opens the settings file, creating it and its table where missing.
        /// </summary>
        public static bool OpenDatabase()
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UCBroadcastMessageTool");
                Directory.CreateDirectory(folder);
                _connectionString = "Data Source=" + Path.Combine(folder, "Settings.db");
                Execute("CREATE TABLE IF NOT EXISTS ServerLoginInfo (ServerName TEXT PRIMARY KEY, Login TEXT, Value INTEGER, Password TEXT, " +
                        "Option1 INTEGER, Text1 TEXT, Text2 TEXT, Option2 INTEGER)");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void RemoveAllServerLoginInfo()
        {
            Execute("DELETE FROM ServerLoginInfo");
        }

        public static void AddServerLoginInfo(string pServerName, string pLogin, long pValue, string pPassword, bool pOption1, string pText1, string pText2,
            bool pOption2)
        {
            Execute("INSERT OR REPLACE INTO ServerLoginInfo VALUES (@name, @login, @value, @password, @option1, @text1, @text2, @option2)",
                new SqliteParameter("@name", pServerName), new SqliteParameter("@login", pLogin), new SqliteParameter("@value", pValue),
                new SqliteParameter("@password", pPassword), new SqliteParameter("@option1", pOption1), new SqliteParameter("@text1", pText1),
                new SqliteParameter("@text2", pText2), new SqliteParameter("@option2", pOption2));
        }

        public static bool GetAllServerNames(out List<string> pServerNames)
        {
            pServerNames = new List<string>();
            try
            {
                using (var connection = new SqliteConnection(_connectionString))
                using (var command = new SqliteCommand("SELECT ServerName FROM ServerLoginInfo ORDER BY rowid", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            pServerNames.Add(reader.GetString(0));
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DoesServerExistInSettingDatabase(string pServerName, bool pReserved)
        {
            string login, password;
            long value;
            return GetServerLoginInfo(pServerName, pReserved, out login, out value, out password);
        }

        public static bool GetServerLoginInfo(string pServerName, bool pReserved, out string pLogin, out long pValue, out string pPassword)
        {
            pLogin = "";
            pValue = 0;
            pPassword = "";
            try
            {
                using (var connection = new SqliteConnection(_connectionString))
                using (var command = new SqliteCommand("SELECT Login, Value, Password FROM ServerLoginInfo WHERE ServerName=@name", connection))
                {
                    command.Parameters.AddWithValue("@name", pServerName);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return false;
                        }
                        pLogin = reader.GetString(0);
                        pValue = reader.GetInt64(1);
                        pPassword = reader.GetString(2);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Execute(string pSql, params SqliteParameter[] pParameters)
        {
            using (var connection = new SqliteConnection(_connectionString))
            using (var command = new SqliteCommand(pSql, connection))
            {
                command.Parameters.AddRange(pParameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
