using Cisco.UnityConnection.OdbcSdk;
using Cisco.UnityConnection.User.RestFunctions;
using Cisco.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace UCBroadcastMessageTool.Forms
{
    public partial class FormReviewMessages : Form
    {
        private readonly UnityConnectionServerOdbcSdk _odbcServer;
        private readonly ConnectionServer _restServer;
        private const string InformixDateFormatString = "yyyy-MM-dd HH:mm:ss";
        private FrmSplashScreen _splashScreen;
        private DataTable _dataTableMessages = new DataTable();
        private DataTable _dataTableMessageRecipients = new DataTable();
        private readonly List<string> _tempFileNames = new List<string>();

        #region "New and Load"

        /// <summary>
        /// Logs into the server database over ODBC using the same credentials as the REST
        /// connection. Any login failure throws out of the constructor, so the form is never
        /// created without a working ODBC session.
        /// </summary>
        public FormReviewMessages(ConnectionServer pServer)
        {
            if (pServer == null)
            {
                throw new ArgumentException("Null server parameter pasted to FormReviewMessages constructor");
            }

            //Save server settings
            _restServer = pServer;

            //Log into ODBC
            try
            {
                _odbcServer = new UnityConnectionServerOdbcSdk("Broadcast Message Tool");
                var loginResult = _odbcServer.LoginDatabaseBlocking(pServer.ServerName, pServer.LoginName, pServer.LoginPw);
                if (!loginResult.Successful)
                {
                    throw new Exception("Failed to log into Connection server via ODBC:" + loginResult);
                }
            }
            catch (Exception ex)
            {
                // Wraps both the failed-login exception above and any exception from the SDK
                // itself, so callers see a single exception type.
                throw new Exception("Unable to log into Connection server via ODBC:" + ex);
            }

            InitializeComponent();
            // The title includes the ODBC server object's string form, so it is set after
            // InitializeComponent, which would otherwise overwrite it with the designer text.
            Text = "Broadcate Message Review: " + _odbcServer;
        }

        private void FormReviewMessages_Load(object sender, EventArgs e)
        {
            LoadMessagesBackground();
        }

        #endregion

        #region "Form Logic"

        private void Button_ExitMain_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fires on every selection change, including while the grid is being rebound, so
        /// CurrentRow can be null and is skipped. The "ObjectId" cell is hidden in the grid but
        /// must stay in the message query for this lookup.
        /// </summary>
        private void GridMessages_SelectionChanged(object sender, EventArgs e)
        {
            if (gridMessages.CurrentRow == null)
            {
                return;
            }

            var objectId = gridMessages.CurrentRow.Cells["ObjectId"].Value.ToString();
            UpdateMessageRecipientsGrid(objectId);
        }

        /// <summary>
        /// Downloads the selected message audio to a uniquely named temp .wav and opens it with the
        /// shell's default player. The file is only registered for cleanup once the download
        /// succeeds.
        /// </summary>
        private void ButtonPlayMessage_Click(object sender, EventArgs e)
        {
            if (gridMessages.CurrentRow == null)
            {
                MessageBox.Show("No message selected");
                return;
            }

            //Use objectId to build the url for the wav file
            var msgObjectId = gridMessages.CurrentRow.Cells["objectid"].Value.ToString();

            //Create the temp file we will save our wav to; delete it when the program closes
            var tempFile = Path.GetTempPath() + Guid.NewGuid() + ".wav";

            //Browse the URL and download our wav file
            var getWavResult = BroadcastMessage.GetBroadcastMessageWavFile(_restServer, msgObjectId, tempFile);
            if (!getWavResult.Success)
            {
                Logger.Log("(error) downloading wav file:" + getWavResult);
                return;
            }

            //Delete the temporary WAV file when the program closes
            _tempFileNames.Add(tempFile);

            //Open the wav file with its default application
            Process.Start(tempFile);
        }

        /// <summary>
        /// Deletes through a stored procedure after an OK/Cancel prompt; closing the prompt any
        /// other way also proceeds. On failure only a log entry is written and the list is not
        /// reloaded.
        /// </summary>
        private void ButtonDeleteMessage_Click(object sender, EventArgs e)
        {
            if (gridMessages.CurrentRow == null)
            {
                MessageBox.Show("No message selected");
                return;
            }

            if (MessageBox.Show("Are you sure you want to delete this broadcast message?  Press OK to delete, cancel to abort operation", "Confirm Delete",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                return;

            //Use objectId to delete
            var msgObjectId = gridMessages.CurrentRow.Cells["objectid"].Value.ToString();

            //Start proc name
            _odbcServer.StartNewCommand("csp_BroadcastMessageDelete");
            
            //Add params
            _odbcServer.AddCommandParam("pObjectId", DbParamType.InputOutput, msgObjectId);

            //Execute
            var delResult = _odbcServer.ExecuteProc();
            if (!delResult.Successful)
            {
                Logger.Log("(error) deleting broadcast message:" + delResult);
                return;
            }

            //Reload the message list
            LoadMessagesBackground();
            MessageBox.Show("Message deleted");
        }

        /// <summary>
        /// Exports the recipient table currently bound to the lower grid, one header line of column
        /// names and one line per row.
        /// </summary>
        private void ButtonExport_Click(object sender, EventArgs e)
        {
            if (_dataTableMessageRecipients == null || _dataTableMessageRecipients.Rows.Count == 0)
            {
                MessageBox.Show("No recipients to export");
                return;
            }

            //Show file save prompt
            saveFileDialog1.Title = "Select CSV Output File";
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                //Canceled
                return;
            }

            //Remove any pre-existing CSV file
            if (File.Exists(saveFileDialog1.FileName))
            {
                try
                {
                    File.Delete(saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) could not delete existing CSV file:" + ex);
                    return;
                }
            }

            //Open the output stream
            using (var outStream = new StreamWriter(saveFileDialog1.FileName))
            {
                //Write the header
                var line = "";
                var columnCount = _dataTableMessageRecipients.Columns.Count;
                foreach (DataColumn column in _dataTableMessageRecipients.Columns)
                {
                    line = line + column.ColumnName + ",";
                }

                line = line.TrimEnd(',');
                outStream.WriteLine(line);

                //Write the rows
                foreach (DataRow row in _dataTableMessageRecipients.Rows)
                {
                    line = "";
                    for (var x = 0; x < columnCount; x++)
                    {
                        // A value holding a comma is wrapped in double quotes so it stays one
                        // field. Embedded quotes are not doubled, and any other value is written
                        // as is.
                        if (row[x].ToString().Contains(","))
                        {
                            line = line + '"' + row[x] + "\",";
                        }
                        else
                        {
                            line = line + row[x] + ",";
                        }
                    }

                    line = line.TrimEnd(',');
                    outStream.WriteLine(line);
                }

                outStream.Close();
            }

            //Open the output file with its default application
            Process.Start(saveFileDialog1.FileName);
        }

        #endregion

        #region "Support"

        private void UpdateMessageRecipientsGrid(string pMessageObjectId)
        {
            //Avoid weird race condition where you set/clear this property too fast for the property to be set
            gridMessageRecipients.DataSource = null;

            //Use the messageObjectId to build a list of people who recieved this message.  Union the list with people who we as the subscribers that did not get the message
            //Show their alias, display name, and extension #.  Try to do a left outer join on the topmost list with the second list, but there are issues with how the ODBC driver handles left, right, and full outer joins
            var result = _odbcServer.FillDataTableBlocking
                (
                    "SELECT vw_Subscriber.Alias, " +
                    "vw_Subscriber.DisplayName, " +
                    "vw_Subscriber.DTMFAccessId, " +
                    "vw_BroadcastMessageRecipient.status " +
                    "FROM vw_subscriber, vw_broadcastmessagerecipient " +
                    "WHERE vw_subscriber.objectid=vw_broadcastmessagerecipient.subscriberobjectID " +
                    "AND broadcastmessageobjectid=? " +
                    "UNION " +
                    "SELECT vw_Subscriber.Alias, " +
                    "vw_Subscriber.DisplayName, " +
                    "vw_Subscriber.DTMFAccessId, " +
                    "0 as status " +
                    "FROM vw_subscriber, vw_broadcastmessagerecipient " +
                    "WHERE vw_subscriber.objectid=vw_broadcastmessagerecipient.subscriberobjectID " +
                    "AND vw_subscriber.objectid " +
                    "NOT IN " +
                    "(SELECT vw_Subscriber.ObjectId " +
                    "FROM vw_subscriber, vw_broadcastmessagerecipient " +
                    "WHERE vw_subscriber.objectid=vw_broadcastmessagerecipient.subscriberobjectID " +
                    "AND broadcastmessageobjectid=?)",
                    out _dataTableMessageRecipients, false,
                    pMessageObjectId, pMessageObjectId);

            //Fault
            if (!result.Successful)
            {
                Logger.Log("(error) fetching recipients in UpdateMessageRecipientsGrid:" + result, true, true, false, false, false, false, false);
                return;
            }

            gridMessageRecipients.DataSource = _dataTableMessageRecipients;
            UpdateMessageRecipientsGridDisplay();
        }

        /// <summary>
        /// Column names used here must match the aliases returned by the recipient query. The
        /// indexer throws if a column is missing.
        /// </summary>
        private void UpdateMessageRecipientsGridDisplay()
        {
            //Set column order and titles
            gridMessageRecipients.Columns["Alias"].HeaderText = "Alias";
            gridMessageRecipients.Columns["DisplayName"].HeaderText = "Display Name";
            gridMessageRecipients.Columns["DTMFAccessId"].HeaderText = "Extension";
            gridMessageRecipients.Columns["status"].HeaderText = "Heard";

            //Set other item formatting
            gridMessageRecipients.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridMessageRecipients.ColumnHeadersDefaultCellStyle.Font = new Font(gridMessageRecipients.Font, FontStyle.Bold);

            //Set grid auto-stretch
            gridMessageRecipients.ForceResize();
        }

        /// <summary>
        /// Runs LoadMessages on a worker task but blocks the UI thread on Wait, so the splash
        /// screen is shown and never gets painted or pumped while the query runs. The grid is
        /// cleared first so selection events during the reload do not read a stale table.
        /// </summary>
        private void LoadMessagesBackground()
        {
            //Avoid weird race condition where you set/clear this property too fast for the property to be set
            gridMessages.DataSource = null;

            //Delegate our action to a background thread
            var taskExecute = System.Threading.Tasks.Task.Factory.StartNew(LoadMessages);

            //Create splash screen
            _splashScreen = new FrmSplashScreen { SplashLabelText = "Working..." };
            _splashScreen.Show(this);

            //Set current mouse cursor to hour glass
            Cursor = Cursors.WaitCursor;

            //Ensure that the background thread and splash screen have time to fully launch
            System.Threading.Thread.Sleep(1);

            //Block until the background task completes
            taskExecute.Wait();

            //Task has completed.  Perform our remaining clean up logic.
            _splashScreen.Close();

            //Set mouse cursor back to default spinning blue
            Cursor = DefaultCursor;

            //Handle the no results case
            if (_dataTableMessages.Rows.Count == 0)
            {
                // With no rows the grid stays unbound, so Rows[0] below is only reached when there
                // is at least one row.
                MessageBox.Show("No broadcast messages found for this server");
                return;
            }

            //Results found; load
            gridMessages.DataSource = _dataTableMessages;
            UpdateMessageGridDisplay();

            //Select first row by default
            gridMessages.Rows[0].Selected = true;
        }

        /// <summary>
        /// Runs on a background thread, so it must not touch any control; it only fills
        /// _dataTableMessages. If the query fails the table keeps whatever the out parameter
        /// assigned, and the caller treats zero rows as "no messages".
        /// </summary>
        private void LoadMessages()
        {
            //Query the unity server; build the messages query
            var queryResult = _odbcServer.FillDataTableBlocking
                (
                    "Select vw_broadcastmessage.objectid, " +
                    "vw_broadcastmessage.creationdate, " +
                    "vw_broadcastmessage.startdate, " +
                    "vw_broadcastmessage.enddate, " +
                    "vw_subscriber.alias " +
                    "FROM vw_broadcastmessage, vw_subscriber " +
                    "WHERE vw_broadcastmessage.subscriberobjectid = vw_subscriber.objectid",
                    out _dataTableMessages
                );

            //Fault
            if (!queryResult.Successful)
            {
                Logger.Log("(error) fetching messages in LoadMessages on FormReviewMessages.cs:" + queryResult);
                return;
            }

            //Convert from UTC to local dates
            foreach (DataRow row in _dataTableMessages.Rows)
            {
                DateTime tempDate;
                if (DateTime.TryParse(row["creationdate"].ToString(), out tempDate))
                {
                    row["creationdate"] = tempDate.ToLocalTime().ToString(InformixDateFormatString);
                }
                if (DateTime.TryParse(row["startdate"].ToString(), out tempDate))
                {
                    row["startdate"] = tempDate.ToLocalTime().ToString(InformixDateFormatString);
                }
                if (DateTime.TryParse(row["enddate"].ToString(), out tempDate))
                {
                    row["enddate"] = tempDate.ToLocalTime().ToString(InformixDateFormatString);
                }
            }
        }

        /// <summary>
        /// Column names must match those returned by the message query; objectid is hidden but
        /// still read by the play, delete and selection handlers.
        /// </summary>
        private void UpdateMessageGridDisplay()
        {
            //Set column order and titles
            gridMessages.Columns["Alias"].HeaderText = "Sender";
            gridMessages.Columns["StartDate"].HeaderText = "Start Date";
            gridMessages.Columns["EndDate"].HeaderText = "End Date";
            gridMessages.Columns["CreationDate"].HeaderText = "Creation Date";
            gridMessages.Columns["objectid"].Visible = false;

            //Set other item formatting
            gridMessages.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridMessages.ColumnHeadersDefaultCellStyle.Font = new Font(gridMessages.Font, FontStyle.Bold);

            //Set grid auto-stretch
            gridMessages.ForceResize();
        }

        /// <summary>
        /// Temp WAV files are deleted here rather than after playback, because the external player
        /// may still hold them open. A file that is locked or already gone only logs a warning.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            //Close our database connection
            _odbcServer?.Dispose();

            //Delete any temporary WAV files we downloaded to play
            foreach (var fileName in _tempFileNames)
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log("(warning) failed to delete temporary wav file path in FormReviewMessages dispose:" + ex, true, true, false, false, false, false, false);
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
