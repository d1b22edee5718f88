using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Cisco.UnityConnection.OdbcSdk;
using Cisco.Utility;

namespace UCBroadcastMessageTool
{
    public class LimitedMessageSend
    {
        /// <summary>
        /// Equality and hash use ObjectId only; alias and extension are kept for logging. Two
        /// entries for the same user with different alias or extension text count as one.
        /// </summary>
        private class UserDetails : IEquatable<UserDetails>
        {
            readonly string _alias;
            readonly string _extension;
            internal readonly string ObjectId;

            internal UserDetails(string pAlias, string pExtension, string pObjectId)
            {
                _alias = pAlias;
                _extension = pExtension;
                ObjectId = pObjectId;
            }

            public override string ToString()
            {
                return string.Format("User alias={0}, extension={1}, ObjectId={2}", _alias, _extension, ObjectId);
            }
            public override int GetHashCode()
            {
                return ObjectId.GetHashCode(); 
            }
            public override bool Equals(object obj)
            {
                var user = obj as UserDetails;
                return user != null && Equals(user);
            }
            public bool Equals(UserDetails other)
            {
                return other != null && ObjectId.Equals(other.ObjectId);
            }
        }

        private List<UserDetails> _csvUsers;
        private UnityConnectionServerOdbcSdk _cxn;

        public int CsvUserCount { get { return (_csvUsers == null ? 0 : _csvUsers.Count); } }
        
        /// <summary>
        /// The constructor only checks that the file exists. Users are loaded later by
        /// AddUsersFromCsv, which takes its own path.
        /// </summary>
        public LimitedMessageSend(string pPathToCsvFile)
        {
            Logger.Log("Establishing LimitedMessageSend capabilities using CSV=" + pPathToCsvFile);

            if (!File.Exists(pPathToCsvFile))
            {
                throw new ArgumentException("Path to CSV file passed to LimiteMessageSend not found:" + pPathToCsvFile);
            }
        }
        public bool AttachToConnectionServer(string pServerName, string pOdbcLogin, string pOdbcPassword, out string pErrorDescription)
        {
            pErrorDescription = "";

            try
            {
                _cxn = new UnityConnectionServerOdbcSdk("Connection Broadcast Message Tool", null);
                _cxn.LoginDatabaseBlocking(pServerName, pOdbcLogin, pOdbcPassword);
            }
            catch (Exception ex)
            {
                _cxn = null;
                pErrorDescription = "Failed to establish ODBC connection to server:" + ex;
                return false;
            }
            // Here the login threw nothing but the connection is not open; _cxn stays assigned and
            // false is returned.
            if (_cxn.DatabaseConnectionStatus != System.Data.ConnectionState.Open)
            {
                pErrorDescription = "Failed to log into ODBC connection for user to server=" + pServerName;
                return false;
            }
            return true;
        }
        private bool SetUserAsSeenForMessage(string pBroadcastMessageObjectId, string pUserObjectId)
        {
            // pRead=1 flags the given broadcast as read for this one subscriber; each call is a
            // separate stored procedure execution.
            _cxn.StartNewCommand("csp_BroadcastMessageSetRead");
            _cxn.AddCommandParam("pBroadcastMessageObjectId", DbParamType.Guid, pBroadcastMessageObjectId);
            _cxn.AddCommandParam("pSubscriberObjectId", DbParamType.Guid, pUserObjectId);
            _cxn.AddCommandParam("pRead", DbParamType.Int, 1);

            DbFetchResult result = _cxn.ExecuteProc();
            if (!result.Successful)
            {
                Logger.Log("(error) in SetUserAsSeenForMessage on LimitedMessageSend.cs:" + result);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Two modes. With pSendMessagesToSelectedUsers true, every subscriber not in the CSV list
        /// is marked as having heard the broadcast, so only listed users get it. With false, the
        /// listed users are marked instead. Returns false on an empty list or a closed connection.
        /// A failed mark for one user is logged and the loop carries on, so true does not mean
        /// every row succeeded.
        /// </summary>
        public bool UpdateUserSeenList(string pBroadcastMessageObjectid, bool pSendMessagesToSelectedUsers = true)
        {
            if (_csvUsers == null || _csvUsers.Count == 0)
            {
                Logger.Log("(warning) no users found in CSV file for the local Conneciton server:" + _cxn?.DatabaseServerName + " for limited send functionality");
                return false;
            }
            if (_cxn == null || _cxn.DatabaseConnectionStatus != System.Data.ConnectionState.Open)
            {
                Logger.Log("(error) ODBC connection not established in UpdateUserSeenList on LimitedMessageSend.cs");
                return false;
            }
            System.Data.DataTable subscriberTable;
            // Every subscriber in vw_subscriber is checked against the list, with one procedure
            // call for each user that needs marking.
            _cxn.FillDataTableBlocking("SELECT ObjectID, Alias, DTMFAccessId from vw_subscriber", out subscriberTable);

            foreach (System.Data.DataRow row in subscriberTable.Rows)
            {
                var testUser = new UserDetails(row["Alias"].ToString(), row["DTMFAccessId"].ToString(), row["ObjectId"].ToString());
                if (_csvUsers.Contains(testUser))
                {
                    if (!pSendMessagesToSelectedUsers)
                    {
                        if (!SetUserAsSeenForMessage(pBroadcastMessageObjectid, testUser.ObjectId))
                        {
                            Logger.Log("(error) failed to set user to message read status in UpdateUserSeenList on LimitedMessageSend.cs:" + testUser);
                        }
                    }
                }
                else if (pSendMessagesToSelectedUsers)
                {
                    if (!SetUserAsSeenForMessage(pBroadcastMessageObjectid, testUser.ObjectId))
                    {
                        Logger.Log("(error) failed to set user to message read status in UpdateUserSeenList on LimitedMessageSend.cs:" + testUser);
                    }
                    else
                    {
                        Logger.Log("    User set to message read status:" + testUser);
                    }
                }
            }
            return true;
        }
        public void AddUsersFromCsv(string pCsvPath)
        {
            if (_cxn == null)
            {
                Logger.Log("(error) ODBC Connection not open in AddUsersFromCsv on LimitedMessageSend.cs");
                return;
            }
            // The list is replaced on every call, before the file checks, so a missing or invalid
            // file leaves an empty list rather than the previous one. AttachToConnectionServer
            // must come first, since matching queries the database.
            _csvUsers = new List<UserDetails>();
            if (!File.Exists(pCsvPath))
            {
                Logger.Log("(error) CSV File not found in AddUSersFromCSV on LimitedMessageSend.cs:" + pCsvPath, true, true, false, false, true);
                return;
            }
            int aliasColumn;
            int extensionColumn;
            if (!IsCsvValid(pCsvPath, out aliasColumn, out extensionColumn))
            {
                Logger.Log("(error) CSV File not a valid format AddUSersFromCSV on LimitedMessageSend.cs:" + pCsvPath, true, true, false, false, true);
                return;
            }
            int goodLines = 0;
            int badLines = 0;

            Microsoft.VisualBasic.FileIO.TextFieldParser parser;
            try
            {
                parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(pCsvPath);
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught here. It breaks into an attached debugger
                // before logging.
                if (Debugger.IsAttached) Debugger.Break();

                Logger.Log("(error) reading CSV file in AddUsersFromCSV on Page2_SelectUsers:" + ex.Message, true, true, false, false, true);
                return;
            }
            using (parser)
            {
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;

                string[] fields = parser.ReadFields(); // read titles line, check for number of fields
                // The header and the data rows are both measured as length minus one, so a row is
                // rejected only when it has fewer fields than the header. Header ALIAS,EXTENSION
                // gives 1; a row with a single field gives 0 and is counted bad.
                int expectedFieldCount = fields.Length - 1;
        
                while (!(parser.EndOfData))
                {
                    try
                    {   // Read a row
                        fields = parser.ReadFields();
                        if (fields == null)
                        {
                            if (Debugger.IsAttached) Debugger.Break();

                            Logger.Log("(error) null row returned from file reader in AddUsersFromCSV on LimitedMessageSend.cs");
                            // A null row is skipped without counting as good or bad.
                            continue;
                        }
                        if (fields.Length - 1 < expectedFieldCount)
                        {
                            if (Debugger.IsAttached) Debugger.Break();

                            ++badLines;
                            continue;
                        }

                        string alias = "";
                        string extension = "";
                        // -1 means the column is absent from the header.
                        if (aliasColumn > -1)
                        {
                            alias = fields[aliasColumn];
                        }
                        if (extensionColumn > -1)
                        {
                            extension = fields[extensionColumn];
                        }
                        int matchCount;
                        if (!AddSubscriberByAliasOrExtension(alias, extension, out matchCount))
                        {
                            ++badLines;
                            continue;
                        }
                        ++goodLines;
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException)
                    {
                        // A malformed line is logged but counted neither good nor bad.
                        Logger.Log("(error) Invalid line format in AddUsersFromCsv on LimitedMessageSend.cs:" + parser.ErrorLine);
                    }
                } // parser end
            } // parser dispose

            Logger.Log("CSV parsing complete, good lines found in CSV=" + goodLines + ", bad lines=" + badLines);
        }
        /// <summary>
        /// Static, so a file can be checked before attaching to a server. Reads only the header
        /// row; an out index stays -1 for a missing column.
        /// </summary>
        public static bool IsCsvValid(string pCsvPath, out int pAliasColumn, out int pExtensionColumn)
        {
            pAliasColumn = -1;
            pExtensionColumn = -1;

            if (!File.Exists(pCsvPath))
            {
                Logger.Log("(error) CSV File not found in AddUSersFromCSV on Page2_SelectUsers:" + pCsvPath, true, true, false, false, true);
                return false;
            }
            try
            {
                using (var parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(pCsvPath))
                {
                    parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    parser.SetDelimiters(",");
                    parser.HasFieldsEnclosedInQuotes = true;

                    // An empty file fails here before any header is read.
                    if (parser.EndOfData)
                    {
                        Logger.Log("Invalid CSV file format - check the help file for CSV file format details", true, true, false, false, true);
                        return false;
                    }
                    string[] fields = parser.ReadFields(); // read titles line, check for number of fields
                    if (fields == null)
                    {
                        Logger.Log("Invalid CSV format.  Empty row returned fetching first line.  Check the help file for details", true, true, false, false, true);
                        return false;
                    }
                    // Header names match case-insensitively. If a name repeats, the last column
                    // wins. Each cell is checked for ALIAS first, so one cell never sets both
                    // indexes.
                    for (int i = 0; i <= (fields.Length - 1); i++)
                    {
                        if (fields[i].Equals("ALIAS", StringComparison.OrdinalIgnoreCase))
                        {
                            pAliasColumn = i;
                        }
                        else if (fields[i].Equals("EXTENSION", StringComparison.OrdinalIgnoreCase))
                        {
                            pExtensionColumn = i;
                        }
                    }
                    // At least one of the two columns must exist; the other stays -1 and its
                    // values are read as empty.
                    if (pAliasColumn < 0 && pExtensionColumn < 0)
                    {
                        Logger.Log("Invalid CSV format.  No ALIAS or EXTENSION column found in the first row of the selected CSV file.  Check the help file for details", true, true, false, false, true);
                        return false;

                    }
                } // parser dispose
            }
            catch (ArgumentNullException ex)
            {
                if (Debugger.IsAttached) Debugger.Break();

                Logger.Log("(error) reading CSV file in AddUsersFromCSV on Page2_SelectUsers:" + ex.Message, true, true, false, false, true);
                return false;
            }
            return true;
        }
        private bool AddSubscriberByAliasOrExtension(string pAlias, string pExtension, out int pMatchCount)
        {
            pMatchCount = 0;
            if (String.IsNullOrEmpty(pAlias) && String.IsNullOrEmpty(pExtension))
            {
                Logger.Log("Empty alias and extension passed into AddSubscriberbyAliasOrExtension on LimitedMessageSend.cs");
                return false;
            }
            Logger.Log("Searching for user by alias=" + pAlias + ", or extension=" + pExtension);

            // An extension that fails the format check is blanked rather than rejecting the row,
            // so the lookup then rests on alias alone.
            if (!UnityConnectionServerOdbcSdk.IsValidExtension(pExtension, 3))
            {
                pExtension = "";
                Logger.Log("    Invalid extension format");
            }
            string searchedUserObjectId, searchDiagnostic;
            if (!_cxn.FindUserByAliasOrExtension(pAlias, pExtension, true, out pMatchCount, out searchedUserObjectId, out searchDiagnostic))
            {
                Logger.Log("    " + searchDiagnostic);
                return false;
            }
            System.Data.DataTable matched;
            // have to do a second query here, since FindUsers gets back a restricted data set on users.  just get the alias and error out if we don't find it
            DbFetchResult result  = _cxn.FillDataTableBlocking("SELECT Alias, DTMFAccessID, ObjectID FROM vw_subscriber WHERE Objectid=?", out matched, false ,searchedUserObjectId);
            if (!result.Successful)
            {
                Logger.Log("(error) Error querying database for user based on ObjectID returned from search in AddSubscriberByAliasOrExtension on LimitedMessageSend.cs:" + searchedUserObjectId + "\nError=" + result.ErrorDetails, true, true, false, false, true);
                return false;
            }
            // Exactly one row must come back for the ObjectId the search returned.
            if (matched.Rows.Count != 1)
            {
                Logger.Log("(error) Unable to find user based on ObjectID returned from search in AddSubscriberByAliasOrExtension on LimitedMessageSend.cs:" + searchedUserObjectId, true, true, false, false, true);
                return false;
            }
            System.Data.DataRow row = matched.Rows[0];
            var testUser = new UserDetails(row["Alias"].ToString(), row["DTMFAccessID"].ToString(), row["ObjectId"].ToString());
            // A user listed twice in the CSV is stored once, but each line still counts as good.
            if (!_csvUsers.Contains(testUser))
            {
                _csvUsers.Add(testUser);
            }
            return true;
        }
        public string GetMostRecentBroadcastMessage()
        {
            if (_cxn == null)
            {
                Logger.Log("(error) GetMostRecentBroadcastMessage called without being attached to Connection server");
                // Returns empty, not null, when not attached.
                return "";
            }
            // Waits 1 s before the first query. If nothing is found, it waits 3 s before one
            // retry, so a call can block the calling thread for about 4 s and may still return
            // empty. The newest message is picked by creationdate.
            Thread.Sleep(1000);
            string objectId = _cxn.GetSingleValueFromQuery("select FIRST 1 objectid from vw_broadcastmessage order by creationdate DESC");
            if (String.IsNullOrEmpty(objectId))
            {
                Logger.Log("(warning) no broadcast messages found in vw_broadcastmessage - waiting 3 seconds to try again");
                Thread.Sleep(3000);
                objectId = _cxn.GetSingleValueFromQuery("select FIRST 1 objectid from vw_broadcastmessage order by creationdate DESC");
            }
            return objectId;
        }

      }
}
