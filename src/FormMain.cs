/*
 * Collects a WAV broadcast message, a start and end date and time, an optional CSV of users and a
 * list of Connection servers, then uploads the message to each server in turn. Servers live in the
 * static CxnServers list: the Add, Remove and Open handlers edit it, Save persists it, and
 * UpdateServers copies it into the list box by name. Run checks the input, attaches log handlers
 * to each server and then calls DoWorkBackground, which does the uploads on a task while the UI
 * thread keeps pumping messages until the task ends. After each successful upload,
 * UpdateSeenStatusOfMessagesForCsvUsers applies the CSV restriction to that server. Logging starts
 * in Load and stops in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cisco.UnityConnection.User.RestFunctions;
using Cisco.Utility;
using UCBroadcastMessageTool.Properties;

namespace UCBroadcastMessageTool
{
	public class FormMain : Form
	{
		/// <summary>
		/// Shared server list that every handler reads and writes. Entries are matched by
		/// ServerName everywhere, and the Add and Open paths skip names already present.
		/// </summary>
		internal static List<ConnectionServer> CxnServers = new List<ConnectionServer>();

		/// <summary>
		/// Progress window shown by DoWorkBackground; a new one is created and closed on each run.
		/// </summary>
		private FrmSplashScreen _splashScreen;

		private IContainer components;

		private MenuStrip menuStrip1;

		private ToolStripMenuItem fileToolStripMenuItem;

		private ToolStripMenuItem openToolStripMenuItem;

		private ToolStripMenuItem saveToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem exitToolStripMenuItem;

		private ToolStripMenuItem helpMenuToolStripMenuItem;

		private ToolStripMenuItem aboutToolStripMenuItem;

		private Button button_RunMain;

		private Button button_ExitMain;

		private Label label1;

		private ListBox listBox_Servers;

		private TextBox textBox_Password;

		private TextBox textBox_User;

		private Label label2;

		private Label label3;

        private DateTimePicker dateTimePicker_startDate;

		private Label label4;

		private Label label5;

        private DateTimePicker dateTimePicker_endDate;

        private DateTimePicker dateTimePicker_startTime;

        private DateTimePicker dateTimePicker_endTime;

		private Label label6;

		private TextBox textBox_MessageFile;

		private Button button_Browse;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private OpenFileDialog openFileDialog1;

		public CheckBox checkBox_SameCreds;

		private CheckBox convert_checkBox;

		private PictureBox pictureBox1;

		private ToolStripMenuItem helpToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem optionsToolStripMenuItem;

		private ToolStripMenuItem menuDebugMode;

		private GroupBox groupBox3;

		private Button buttonBrowseForCsvFile;

		private TextBox textUserCsvPath;

		internal Button buttonAddServer;

		internal Button buttonViewMessagesForServer;

		internal Button buttonRemoveServer;

		private Label labelTimezoneNote;

		private RadioButton radioSendMessageToAllButSelectedUsers;

		private RadioButton radioSendMessagesToOnlySelectedUsers;

		private RadioButton radioSendMessagesToAllUsers;

		public FormMain()
		{
            this.InitializeComponent();
		}

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees keystrokes before the focused
        /// control; Alt+A acts like the Add button. KeyCode.ToString() yields the enum name, so "A"
        /// matches the A key.
        /// </summary>
        private void Entry_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Alt && e.KeyCode.ToString() == "A")
			{
                this.ButtonAddServer_Click(sender, e);
			}
		}

		private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you wish to exit?", "Exit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
                base.Close();
			}
		}

		private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About page_about = new About();
			page_about.ShowDialog();
		}

		private void Button_Browse_Click(object sender, EventArgs e)
		{
            this.openFileDialog1.Title = "Select Message File";
            this.openFileDialog1.Filter = "Music files (*.wav)|*.wav";
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
                this.textBox_MessageFile.Text = this.openFileDialog1.FileName;
			}
		}

		private void Button_ExitMain_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you wish to exit?", "Exit", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
                base.Close();
			}
		}

		/// <summary>
		/// With shared credentials checked, both the user and password boxes must be non-empty,
		/// because their text is handed to the AddServer dialog. The new server is refused if its
		/// name is already listed, and it is only added when the dialog reports a change.
		/// </summary>
		private void ButtonAddServer_Click(object sender, EventArgs e)
		{
			if (this.checkBox_SameCreds.Checked)
			{
				if (string.IsNullOrEmpty(this.textBox_User.Text))
				{
					MessageBox.Show("Please enter a login name for the shared credentials or uncheck the 'Use the same credentials for all servers' option", "Invalid Credentails");
					return;
				}
				if (string.IsNullOrEmpty(this.textBox_Password.Text))
				{
					MessageBox.Show("Please enter a password for the shared credentials or uncheck the 'Use the same credentials for all servers' option", "Invalid Credentails");
					return;
				}
			}
			AddServer addServer = new AddServer(this.checkBox_SameCreds.Checked, this.textBox_User.Text, this.textBox_Password.Text);
			if (addServer.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			if (FormMain.CxnServers.Any((ConnectionServer oServer) => oServer.ServerName.Equals(addServer.ConnectionServer.ServerName)))
			{
				MessageBox.Show("That server is already included in the list.");
				return;
			}
			if (addServer.changed)
			{
				FormMain.CxnServers.Add(addServer.ConnectionServer);
                this.UpdateServers();
			}
		}

		/// <summary>
		/// The "(error)" prefix matches the marker that the log header tells readers to search for.
		/// </summary>
		private void LogHttpErrorEvents(object oSender, ConnectionServer.LogEventArgs pArgs)
		{
			Logger.Log("(error) " + pArgs.Line, true, true, false, false, false, false, false);
		}

		private void LogHttpDebugEvents(object oSender, ConnectionServer.LogEventArgs pArgs)
		{
			Logger.Log("[debug] " + pArgs.Line, true, true, false, false, false, false, false);
		}

		/// <summary>
		/// The checks run in order: a message file, at least one server, a CSV path when either
		/// restricting option is chosen, and then a Yes from the user. Any failure returns before
		/// anything is logged or sent.
		/// </summary>
		private void Button_RunMain_Click(object sender, EventArgs e)
		{
			if (this.textBox_MessageFile.Text == string.Empty)
			{
				MessageBox.Show("No broadcast message specified, try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (FormMain.CxnServers.Count <= 0)
			{
				MessageBox.Show("No server(s) specified, try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (!this.radioSendMessagesToAllUsers.Checked && string.IsNullOrEmpty(this.textUserCsvPath.Text))
			{
				MessageBox.Show("Option to limit message delivery using CSV active but no CSV file selected.");
				return;
			}
			if (MessageBox.Show("You are about to POST a Broadcast Message to the Cisco Unity Connection Servers you have selected.  Please review the information you have selected prior to continuing!  Click Yes to continue, or No to cancel and make changes.", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}
			Logger.ClearErrorAndWarningCounts();
			foreach (ConnectionServer cxnServer in FormMain.CxnServers)
			{
				if (this.menuDebugMode.Checked)
				{
					cxnServer.DebugMode = true;
					// Removing the handler before adding it leaves one subscription per handler,
					// so repeated runs do not log each line several times. When debug mode is off,
					// the handler is only removed.
					cxnServer.DebugEvents -= new ConnectionServer.LoggingEventHandler(this.LogHttpDebugEvents);
					cxnServer.DebugEvents += new ConnectionServer.LoggingEventHandler(this.LogHttpDebugEvents);
				}
				else
				{
					cxnServer.DebugMode = false;
					cxnServer.DebugEvents -= new ConnectionServer.LoggingEventHandler(this.LogHttpDebugEvents);
				}
				cxnServer.ErrorEvents -= new ConnectionServer.LoggingEventHandler(this.LogHttpErrorEvents);
				cxnServer.ErrorEvents += new ConnectionServer.LoggingEventHandler(this.LogHttpErrorEvents);
			}
			Logger.Log("", true, true, false, false, false, false, false);
			Logger.Log("**** Starting new message upload sequence ****", true, true, false, false, false, false, false);
			Logger.Log("", true, true, false, false, false, false, false);
			// The counts are cleared again right before the work, so the totals shown in the
			// Finished prompt cover only this run.
			Logger.ClearErrorAndWarningCounts();
            // DoWorkBackground returns only after every server has been processed, so the flush
            // and the counts read below see the whole run.
            this.DoWorkBackground();
			Logger.FlushLogging();
			if (MessageBox.Show(string.Format("Finished. {0} error(s) and {1} warning(s) encountered. Would you like to review the log?", Logger.ErrorCount, Logger.WarningCount), "Finished", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Process.Start("notepad.exe", Logger.CurrentLogFileName);
			}
		}

		/// <summary>
		/// Disables the form and its buttons, runs the per-server upload on a task, and waits for
		/// it on the UI thread. It then restores the controls and cursor. The caller relies on it
		/// blocking until the task finishes.
		/// </summary>
		private void DoWorkBackground()
		{
			Cursor.Current = Cursors.WaitCursor;
			this.button_Browse.Enabled = false;
			this.button_RunMain.Enabled = false;
			this.button_ExitMain.Enabled = false;
			base.Enabled = false;
			base.Refresh();
			// The file and CSV paths are copied into locals before the task starts, and the task
			// uses these copies.
			string messageFile = this.textBox_MessageFile.Text;
			string csvPath = this.textUserCsvPath.Text;
			Task task = Task.Factory.StartNew(delegate()
			{
				// Declared outside the loop so that the PCM conversion happens once. For example,
				// with three servers and conversion on, the first pass converts the file and sets
				// this path. The second and third passes see a non-empty path, skip the
				// conversion, and upload the same converted file.
				string wavFilePath = "";
				foreach (ConnectionServer connectionServer in FormMain.CxnServers)
				{
					Logger.Log("**** Uploading message to server:" + connectionServer, true, true, false, false, false, false, false);
					if (this.convert_checkBox.Checked && string.IsNullOrEmpty(wavFilePath))
					{
						Logger.Log("    Converting WAV to PCM format:" + messageFile, true, true, false, false, false, false, false);
						wavFilePath = connectionServer.ConvertWavFileToPcm(messageFile);
						// An empty result aborts the whole task, so neither this server nor any
						// later one receives the message.
						if (string.IsNullOrEmpty(wavFilePath))
						{
							Logger.Log("(error) wav file conversion into PCM failed", true, true, false, false, false, false, false);
							Logger.Log("Aborting broadcast message", true, true, false, false, false, false, false);
							return;
						}
						Logger.Log("    Converted WAV path=" + wavFilePath, true, true, false, false, false, false, false);
					}
					else if (!this.convert_checkBox.Checked)
					{
						// With conversion off, the chosen WAV file is uploaded as it is.
						wavFilePath = messageFile;
					}
					Logger.Log("    **Sending message to server:" + connectionServer, true, true, false, false, false, false, false);
					// The date pickers and time pickers are passed as four separate values. The
					// labelTimezoneNote text set in Load says they are read in the local time
					// zone.
					WebCallResult webCallResult = connectionServer.UploadBroadcastMessage(wavFilePath, this.dateTimePicker_startDate.Value, this.dateTimePicker_startTime.Value, this.dateTimePicker_endDate.Value, this.dateTimePicker_endTime.Value);
					// A failed upload is logged, and the loop goes on to the next server. The CSV
					// step runs only after a success.
					if (!webCallResult.Success)
					{
						Logger.Log("(error) Failed loading file to server " + connectionServer.ServerName + ":" + webCallResult, true, true, false, false, false, false, false);
					}
					else
					{
						Logger.Log("    ** Message Sent ****", true, true, false, false, false, false, false);
						// "Only users in CSV" passes true and "all except CSV" passes false. With
						// "all users" selected, nothing more is done.
						if (this.radioSendMessagesToOnlySelectedUsers.Checked)
						{
							this.UpdateSeenStatusOfMessagesForCsvUsers(connectionServer, csvPath, true);
						}
						else if (this.radioSendMessageToAllButSelectedUsers.Checked)
						{
							this.UpdateSeenStatusOfMessagesForCsvUsers(connectionServer, csvPath, false);
						}
					}
				}
			});
			this._splashScreen = new FrmSplashScreen();
			this._splashScreen.SplashLabelText = "Working...";
			this._splashScreen.Show(this);
			base.Cursor = Cursors.WaitCursor;
			Thread.Sleep(1);
			// Wait(100) returns false while the task is still running, so this polls about every
			// 100 ms. DoEvents lets the splash screen paint, while base.Enabled being false blocks
			// input to the form.
			while (!task.Wait(100))
			{
				Application.DoEvents();
			}
			this._splashScreen.Close();
            base.Cursor = this.DefaultCursor;
			this.button_Browse.Enabled = true;
			this.button_RunMain.Enabled = true;
			this.button_ExitMain.Enabled = true;
			base.Enabled = true;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Opens the CSV, attaches to the server with that server's own login, hooks the log
		/// handlers, loads the CSV users, fetches the newest broadcast message id and updates the
		/// seen list for it. Each step that fails logs and returns instead of throwing, so the
		/// caller's loop moves on to the next server. It runs right after a successful upload, and
		/// the newest message it fetches is taken as the one just sent.
		/// </summary>
		private void UpdateSeenStatusOfMessagesForCsvUsers(ConnectionServer oServer, string pCsvPath, bool pSendMessagesToSelectedUsers = true)
		{
			Logger.Log("    Updating seen status for new broadcast message for server=" + oServer.ServerName, true, true, false, false, false, false, false);
			LimitedMessageSend limitedMessageSend;
			string createstatus;

			try
			{
                limitedMessageSend = new LimitedMessageSend(pCsvPath);
				
			}
			catch (Exception ex)
			{
				Logger.Log("(error) failed to open CSV for limited message function.  Server=" + oServer.ServerName + ", error=" + ex, true, true, false, false, false, false, false);
				return;
			}
			// createstatus carries the failure text from the attach call into the log line.
			if (!limitedMessageSend.AttachToConnectionServer(oServer.ServerName, oServer.LoginName, oServer.LoginPw, out createstatus))
			{
				Logger.Log("(error) attaching to Connection server for limited message function.  Server=" + oServer.ServerName + ", error=" + createstatus, true, true, false, false, false, false, false);
				return;
			}
			// Debug logging for this step follows the Options menu setting at the moment the step
			// runs.
			oServer.DebugMode = this.menuDebugMode.Checked;
			oServer.DebugEvents -= new ConnectionServer.LoggingEventHandler(this.OServerOnDebugEvents);
			oServer.DebugEvents += new ConnectionServer.LoggingEventHandler(this.OServerOnDebugEvents);
			oServer.ErrorEvents -= new ConnectionServer.LoggingEventHandler(this.OServerOnErrorEvents);
			oServer.ErrorEvents += new ConnectionServer.LoggingEventHandler(this.OServerOnErrorEvents);
			limitedMessageSend.AddUsersFromCsv(pCsvPath);
			// An empty user list is a warning, not an error, and leaves the seen list unchanged.
			if (limitedMessageSend.CsvUserCount == 0)
			{
				Logger.Log("(warning) No users found in CSV file passed to LimitedMessageSend constructor", true, true, false, false, false, false, false);
				return;
			}
			string mostRecentBroadcastMessage = limitedMessageSend.GetMostRecentBroadcastMessage();
			if (string.IsNullOrEmpty(mostRecentBroadcastMessage))
			{
				Logger.Log("(error) fetching most recent broadcast message id for limited message function.  Server=" + oServer.ServerName, true, true, false, false, false, false, false);
				return;
			}
            // The flag comes straight from the caller and selects between the "only these users"
            // and "all but these users" behaviour.
            limitedMessageSend.UpdateUserSeenList(mostRecentBroadcastMessage, pSendMessagesToSelectedUsers);
		}

		private void OServerOnErrorEvents(object sender, ConnectionServer.LogEventArgs logEventArgs)
		{
			Logger.Log("(error) " + logEventArgs.Line, true, true, false, false, false, false, false);
		}

		private void OServerOnDebugEvents(object sender, ConnectionServer.LogEventArgs logEventArgs)
		{
			Logger.Log("[DEBUG] " + logEventArgs.Line, true, true, false, false, false, false, false);
		}

		/// <summary>
		/// Removes the first server whose name equals the selected list text, then rebuilds the
		/// list box whether or not a match was found.
		/// </summary>
		private void ButtonRemoveServer_Click(object sender, EventArgs e)
		{
			if (this.listBox_Servers.SelectedIndex == -1)
			{
				MessageBox.Show("No server(s) selected, try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (MessageBox.Show("Are you sure you wish to remove " + this.listBox_Servers.SelectedItem, "Remove Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ConnectionServer item = null;
				foreach (ConnectionServer connectionServer in FormMain.CxnServers)
				{
					if (connectionServer.ServerName == this.listBox_Servers.SelectedItem.ToString())
					{
						item = connectionServer;
						break;
					}
				}
				if (item != null)
				{
					FormMain.CxnServers.Remove(item);
				}
                this.UpdateServers();
			}
		}

		/// <summary>
		/// Replaces all stored server logins with the current list. When shared credentials are
		/// checked, they are stored first as an extra entry under the name "root", and each
		/// server's own login and password are stored after it.
		/// </summary>
		private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (FormMain.CxnServers == null || FormMain.CxnServers.Count == 0)
			{
				MessageBox.Show("No servers configured to save");
				return;
			}
			if (!SettingsSqliteDatabaseFunctions.OpenDatabase())
			{
				MessageBox.Show("Could not open settings database.");
				return;
			}
			// Clearing first means servers removed since the last save do not come back on Open.
			SettingsSqliteDatabaseFunctions.RemoveAllServerLoginInfo();
			if (this.checkBox_SameCreds.Checked)
			{
				SettingsSqliteDatabaseFunctions.AddServerLoginInfo("root", this.textBox_User.Text, 0L, this.textBox_Password.Text, false, "", "", false);
			}
			foreach (ConnectionServer connectionServer in FormMain.CxnServers)
			{
				SettingsSqliteDatabaseFunctions.AddServerLoginInfo(connectionServer.ServerName, connectionServer.LoginName, 0L, connectionServer.LoginPw, false, "", "", false);
			}
			MessageBox.Show("Settings saved.");
		}

		/// <summary>
		/// Reloads servers from the settings database. A "root" entry restores the shared
		/// credentials and checks the box. Names that are already listed, and "root" itself, are
		/// skipped.
		/// </summary>
		private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!SettingsSqliteDatabaseFunctions.OpenDatabase())
			{
				MessageBox.Show("Could not open settings database.");
				return;
			}
			List<string> serverNames;
			if (!SettingsSqliteDatabaseFunctions.GetAllServerNames(out serverNames))
			{
				MessageBox.Show("Unable to load servers from settings database");
				return;
			}
			string oLogin;
			long num;
			string oPassword;
			if (SettingsSqliteDatabaseFunctions.DoesServerExistInSettingDatabase("root", false) && SettingsSqliteDatabaseFunctions.GetServerLoginInfo("root", false, out oLogin, out num, out oPassword))
			{
				this.checkBox_SameCreds.Checked = true;
				this.textBox_User.Text = oLogin;
				this.textBox_Password.Text = oPassword;
			}
			foreach (string serverName in serverNames)
			{
				if (!serverName.Equals("root") && !FormMain.CxnServers.Any((ConnectionServer oServer) => oServer.ServerName.Equals(serverName)))
				{
					// A failed read of one server's login stops the load of any remaining names.
					if (!SettingsSqliteDatabaseFunctions.GetServerLoginInfo(serverName, false, out oLogin, out num, out oPassword))
					{
						MessageBox.Show("Failed loading server data from database");
						return;
					}
					ConnectionServer connectionServer;
					try
					{
						connectionServer = new ConnectionServer(serverName, oLogin, oPassword, false);
					}
					catch (Exception ex)
					{
						// A failure whose message contains the secure-channel text gets one more
						// identical attempt. If that also fails, it is only logged and the server
						// is skipped. Any other failure shows a message box and skips the server.
						if (ex.Message.Contains("Could not create SSL/TLS secure channel"))
						{
							try
							{
								connectionServer = new ConnectionServer(serverName, oLogin, oPassword, false);
								Logger.Log("Connected to server for CUPI functionality on second try", true, true, false, false, false, false, false);
							}
							catch (Exception ex2)
							{
								Logger.Log("(error) failure creating CUPI Connection server instance in ConnectionCUMIMessageFunctions constructor:" + ex2.Message, true, true, false, false, false, false, false);
								continue;
							}
							FormMain.CxnServers.Add(connectionServer);
							continue;
						}
						MessageBox.Show(string.Format("Failed to login to server:{0} as user{1}, error={2}", serverName, oLogin, ex));
						continue;
					}
					FormMain.CxnServers.Add(connectionServer);
				}
			}
            this.UpdateServers();
		}

		/// <summary>
		/// Opens the server detail dialog for the selected name. Nothing happens when the list has
		/// no selection.
		/// </summary>
		private void ListBox_Servers_DoubleClick(object sender, EventArgs e)
		{
			if (this.listBox_Servers.SelectedItem == null)
			{
				return;
			}
			ConnectionServer connectionServer = FormMain.CxnServers.Find((ConnectionServer s) => s.ServerName == this.listBox_Servers.SelectedItem.ToString());
			ViewServer viewServer = new ViewServer();
			viewServer.ServerID = connectionServer.ServerName;
			viewServer.ShowDialog();
		}

		private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The help file is expected in a Help folder next to the executable, and a missing
			// file gets its own message.
			string fileName = Directory.GetParent(Application.ExecutablePath) + "\\Help\\Cisco Unity Connection BMT.htm";
			if (File.Exists(fileName))
			{
				try
				{
					Process.Start(fileName);
				}
				catch (FileNotFoundException)
				{
					MessageBox.Show("Error launching help file, file not found: " + fileName);
				}
				catch (ObjectDisposedException ex)
				{
					MessageBox.Show("Error launching help file, object disposed: " + ex.Message);
				}
				catch (Win32Exception ex)
				{
					MessageBox.Show("Error launching help file, Win32Exception: " + ex.Message);
				}
				return;
			}
			MessageBox.Show("Help file not found under install directory");
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Logging starts here, and Dispose stops it. The timezone label below shows which
			// local zone the start and end pickers are read in.
			Logger.StartLogging("UCBroadcastMessageManager", "", 0L);
			Logger.Log("*****************************************", false, true, false, false, false, false, false);
			Logger.Log("Connection Broadcast Message Manager version=" + Application.ProductVersion, false, true, false, false, false, false, false);
			Logger.Log("*****************************************", false, true, false, false, false, false, false);
			Logger.Log("", false, true, false, false, false, false, false);
			Logger.Log("Search for '(error)' or '(warning)' to look for problems", false, false, true, false, false, false, false);
			Logger.Log("", false, true, false, false, false, false, false);
			this.labelTimezoneNote.Text = "Timezone used for message start and stop= " + TimeZoneInfo.Local.DisplayName;
		}

		private void ButtonBrowseForCsvFile_Click(object sender, EventArgs e)
		{
			this.openFileDialog1.Title = "Select CSV File";
			this.openFileDialog1.Filter = "CSV files (*.csv)|*.csv";

			int aliasColumn;
			int extensionColumn;
			if (!(this.openFileDialog1.ShowDialog() == DialogResult.OK))
			{
				return;
			}
			// Only a CSV that passes IsCsvValid is kept. An invalid pick clears the path, so Run
			// then rejects any restricting option.
			if (LimitedMessageSend.IsCsvValid(this.openFileDialog1.FileName, out aliasColumn, out extensionColumn))
			{
                this.textUserCsvPath.Text = this.openFileDialog1.FileName;
				return;
			}
            this.textUserCsvPath.Text = "";
		}

		/// <summary>
		/// Opens the message review dialog for the selected server. Any exception from creating or
		/// showing it is logged, and the cursor is reset afterwards either way.
		/// </summary>
		private void ButtonViewMessagesForServer_Click(object sender, EventArgs e)
		{
			if (this.listBox_Servers.SelectedIndex == -1)
			{
				MessageBox.Show("No server(s) selected, try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			ConnectionServer connectionServer = null;
			foreach (ConnectionServer server in FormMain.CxnServers)
			{
				if (server.ServerName == this.listBox_Servers.SelectedItem.ToString())
				{
					connectionServer = server;
					break;
				}
			}
			if (connectionServer != null)
			{
                this.Cursor = Cursors.WaitCursor;
                this.Update();
				try
				{
					Forms.FormReviewMessages formReviewMessages = new Forms.FormReviewMessages(connectionServer);
					formReviewMessages.ShowDialog();
				}
				catch (Exception ex)
				{
					Logger.Log("(error) could not log into Connection server for ODBC access with current account:" + ex, true, true, false, false, true, false, false);
				}
                this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds the list box from CxnServers, so the displayed order follows the list order.
		/// </summary>
		private void UpdateServers()
		{
            this.listBox_Servers.Items.Clear();
			if (FormMain.CxnServers.Count < 1)
			{
				return;
			}
			foreach (ConnectionServer connectionServer in FormMain.CxnServers)
			{
                this.listBox_Servers.Items.Add(connectionServer.ServerName);
			}
		}

		/// <summary>
		/// The CSV box and Browse button are enabled only while a restricting option is selected.
		/// The three radios share a group box, so selecting either of the others unchecks this one
		/// and raises this event.
		/// </summary>
		private void radioSendMessagesToAllUsers_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioSendMessagesToAllUsers.Checked)
			{
                this.textUserCsvPath.Enabled = false;
                this.buttonBrowseForCsvFile.Enabled = false;
				return;
			}
            this.textUserCsvPath.Enabled = true;
            this.buttonBrowseForCsvFile.Enabled = true;
		}

		/// <summary>
		/// Logging is stopped before the designer components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Logger.StopLogging();
			if (disposing && this.components != null)
			{
                this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places every control and wires the handlers used above. The starting state
		/// matters: conversion to PCM is checked, "all users" is selected, the CSV box and its
		/// Browse button start disabled, and KeyPreview is on for Entry_KeyDown.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormMain));
			this.menuStrip1 = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.openToolStripMenuItem = new ToolStripMenuItem();
			this.saveToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.optionsToolStripMenuItem = new ToolStripMenuItem();
			this.menuDebugMode = new ToolStripMenuItem();
			this.helpMenuToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.aboutToolStripMenuItem = new ToolStripMenuItem();
			this.label1 = new Label();
			this.listBox_Servers = new ListBox();
			this.checkBox_SameCreds = new CheckBox();
			this.textBox_Password = new TextBox();
			this.textBox_User = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.dateTimePicker_startDate = new DateTimePicker();
			this.label4 = new Label();
			this.label5 = new Label();
            this.dateTimePicker_endDate = new DateTimePicker();
            this.dateTimePicker_startTime = new DateTimePicker();
            this.dateTimePicker_endTime = new DateTimePicker();
			this.label6 = new Label();
			this.textBox_MessageFile = new TextBox();
			this.button_Browse = new Button();
			this.groupBox1 = new GroupBox();
			this.labelTimezoneNote = new Label();
			this.convert_checkBox = new CheckBox();
			this.groupBox2 = new GroupBox();
			this.openFileDialog1 = new OpenFileDialog();
			this.groupBox3 = new GroupBox();
			this.buttonBrowseForCsvFile = new Button();
			this.textUserCsvPath = new TextBox();
			this.buttonViewMessagesForServer = new Button();
			this.buttonRemoveServer = new Button();
			this.buttonAddServer = new Button();
			this.pictureBox1 = new PictureBox();
			this.button_ExitMain = new Button();
			this.button_RunMain = new Button();
			this.radioSendMessagesToAllUsers = new RadioButton();
			this.radioSendMessagesToOnlySelectedUsers = new RadioButton();
			this.radioSendMessageToAllButSelectedUsers = new RadioButton();
			this.menuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();

            this.menuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.fileToolStripMenuItem,
				this.optionsToolStripMenuItem,
				this.helpMenuToolStripMenuItem
			});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(585, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";

            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.openToolStripMenuItem,
				this.saveToolStripMenuItem,
				this.toolStripSeparator1,
				this.exitToolStripMenuItem
			});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";

            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(103, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new EventHandler(this.OpenToolStripMenuItem_Click);

            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(103, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.SaveToolStripMenuItem_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(100, 6);

            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(103, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.ExitToolStripMenuItem_Click);

            this.optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuDebugMode
			});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";

            this.menuDebugMode.CheckOnClick = true;
            this.menuDebugMode.Name = "menuDebugMode";
            this.menuDebugMode.Size = new Size(143, 22);
            this.menuDebugMode.Text = "Debug Mode";

            this.helpMenuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.helpToolStripMenuItem,
				this.toolStripSeparator2,
				this.aboutToolStripMenuItem
			});
            this.helpMenuToolStripMenuItem.Name = "helpMenuToolStripMenuItem";
            this.helpMenuToolStripMenuItem.Size = new Size(44, 20);
            this.helpMenuToolStripMenuItem.Text = "Help";

            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(107, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new EventHandler(this.HelpToolStripMenuItem_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(104, 6);

            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(107, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.AboutToolStripMenuItem_Click);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(288, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(103, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Connection Servers:";

            this.listBox_Servers.FormattingEnabled = true;
            this.listBox_Servers.Location = new Point(291, 33);
            this.listBox_Servers.Name = "listBox_Servers";
            this.listBox_Servers.Size = new Size(264, 95);
            this.listBox_Servers.TabIndex = 15;
            this.listBox_Servers.DoubleClick += new EventHandler(this.ListBox_Servers_DoubleClick);

            this.checkBox_SameCreds.AutoSize = true;
            this.checkBox_SameCreds.Location = new Point(75, 85);
            this.checkBox_SameCreds.Name = "checkBox_SameCreds";
            this.checkBox_SameCreds.Size = new Size(212, 17);
            this.checkBox_SameCreds.TabIndex = 9;
            this.checkBox_SameCreds.Text = "&Use same credentials for all CxnServers";
            this.checkBox_SameCreds.UseVisualStyleBackColor = true;

            this.textBox_Password.Location = new Point(75, 59);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new Size(177, 20);
            this.textBox_Password.TabIndex = 8;

            this.textBox_User.Location = new Point(75, 33);
            this.textBox_User.Name = "textBox_User";
            this.textBox_User.Size = new Size(177, 20);
            this.textBox_User.TabIndex = 7;

            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Username:";

            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 62);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Password:";

            this.dateTimePicker_startDate.Location = new Point(95, 71);
            this.dateTimePicker_startDate.Name = "dateTimePicker_startDate";
            this.dateTimePicker_startDate.Size = new Size(200, 20);
            this.dateTimePicker_startDate.TabIndex = 3;

            this.label4.AutoSize = true;
            this.label4.Location = new Point(59, 78);
            this.label4.Name = "label4";
            this.label4.Size = new Size(32, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Start:";

            this.label5.AutoSize = true;
            this.label5.Location = new Point(59, 105);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "End:";

            this.dateTimePicker_endDate.Location = new Point(95, 97);
            this.dateTimePicker_endDate.Name = "dateTimePicker_endDate";
            this.dateTimePicker_endDate.Size = new Size(200, 20);
            this.dateTimePicker_endDate.TabIndex = 5;

            this.dateTimePicker_startTime.CustomFormat = "HH:mm:ss.000";
            this.dateTimePicker_startTime.Format = DateTimePickerFormat.Time;
            this.dateTimePicker_startTime.Location = new Point(301, 71);
            this.dateTimePicker_startTime.Name = "dateTimePicker_startTime";
            this.dateTimePicker_startTime.ShowUpDown = true;
            this.dateTimePicker_startTime.Size = new Size(104, 20);
            this.dateTimePicker_startTime.TabIndex = 4;

            this.dateTimePicker_endTime.Format = DateTimePickerFormat.Time;
            this.dateTimePicker_endTime.Location = new Point(302, 98);
            this.dateTimePicker_endTime.Name = "dateTimePicker_endTime";
            this.dateTimePicker_endTime.ShowUpDown = true;
            this.dateTimePicker_endTime.Size = new Size(103, 20);
            this.dateTimePicker_endTime.TabIndex = 6;

            this.label6.AutoSize = true;
            this.label6.Location = new Point(19, 29);
            this.label6.Name = "label6";
            this.label6.Size = new Size(69, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Message file:";

            this.textBox_MessageFile.Location = new Point(94, 22);
            this.textBox_MessageFile.Name = "textBox_MessageFile";
            this.textBox_MessageFile.ReadOnly = true;
            this.textBox_MessageFile.Size = new Size(378, 20);
            this.textBox_MessageFile.TabIndex = 1;

            this.button_Browse.Location = new Point(478, 20);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new Size(75, 23);
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "&Browse";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new EventHandler(this.Button_Browse_Click);

            this.groupBox1.Controls.Add(this.labelTimezoneNote);
            this.groupBox1.Controls.Add(this.convert_checkBox);
            this.groupBox1.Controls.Add(this.textBox_MessageFile);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.button_Browse);
            this.groupBox1.Controls.Add(this.dateTimePicker_startDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dateTimePicker_endTime);
            this.groupBox1.Controls.Add(this.dateTimePicker_endDate);
            this.groupBox1.Controls.Add(this.dateTimePicker_startTime);
            this.groupBox1.Location = new Point(12, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(561, 151);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Broadcast Message Details";

            this.labelTimezoneNote.AutoSize = true;
            this.labelTimezoneNote.Location = new Point(95, 124);
            this.labelTimezoneNote.Name = "labelTimezoneNote";
            this.labelTimezoneNote.Size = new Size(183, 13);
            this.labelTimezoneNote.TabIndex = 21;
            this.labelTimezoneNote.Text = "Timezone of local install will be used: ";

            this.convert_checkBox.AutoSize = true;
            this.convert_checkBox.Checked = true;
            this.convert_checkBox.CheckState = CheckState.Checked;
            this.convert_checkBox.Location = new Point(95, 46);
            this.convert_checkBox.Name = "convert_checkBox";
            this.convert_checkBox.Size = new Size(95, 17);
            this.convert_checkBox.TabIndex = 20;
            this.convert_checkBox.Text = "Covert to PCM";
            this.convert_checkBox.UseVisualStyleBackColor = true;

            this.groupBox2.Controls.Add(this.buttonViewMessagesForServer);
            this.groupBox2.Controls.Add(this.buttonRemoveServer);
            this.groupBox2.Controls.Add(this.buttonAddServer);
            this.groupBox2.Controls.Add(this.textBox_User);
            this.groupBox2.Controls.Add(this.checkBox_SameCreds);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox_Password);
            this.groupBox2.Controls.Add(this.listBox_Servers);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new Point(12, 312);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(561, 171);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cisco Unity Connection Servers";

            this.groupBox3.Controls.Add(this.radioSendMessageToAllButSelectedUsers);
            this.groupBox3.Controls.Add(this.radioSendMessagesToOnlySelectedUsers);
            this.groupBox3.Controls.Add(this.radioSendMessagesToAllUsers);
            this.groupBox3.Controls.Add(this.buttonBrowseForCsvFile);
            this.groupBox3.Controls.Add(this.textUserCsvPath);
            this.groupBox3.Location = new Point(12, 188);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(558, 118);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Target Specific Users On Server(s)";

            this.buttonBrowseForCsvFile.Enabled = false;
            this.buttonBrowseForCsvFile.Location = new Point(477, 89);
            this.buttonBrowseForCsvFile.Name = "buttonBrowseForCsvFile";
            this.buttonBrowseForCsvFile.Size = new Size(75, 23);
            this.buttonBrowseForCsvFile.TabIndex = 3;
            this.buttonBrowseForCsvFile.Text = "&Browse";
            this.buttonBrowseForCsvFile.UseVisualStyleBackColor = true;
            this.buttonBrowseForCsvFile.Click += new EventHandler(this.ButtonBrowseForCsvFile_Click);

            this.textUserCsvPath.Enabled = false;
            this.textUserCsvPath.Location = new Point(26, 89);
            this.textUserCsvPath.Name = "textUserCsvPath";
            this.textUserCsvPath.ReadOnly = true;
            this.textUserCsvPath.Size = new Size(445, 20);
            this.textUserCsvPath.TabIndex = 1;

            this.buttonViewMessagesForServer.Image = Resources.binoculars_24;
            this.buttonViewMessagesForServer.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonViewMessagesForServer.Location = new Point(291, 134);
            this.buttonViewMessagesForServer.Name = "buttonViewMessagesForServer";
            this.buttonViewMessagesForServer.Size = new Size(83, 30);
            this.buttonViewMessagesForServer.TabIndex = 19;
            this.buttonViewMessagesForServer.Text = "View ";
            this.buttonViewMessagesForServer.Click += new EventHandler(this.ButtonViewMessagesForServer_Click);

            this.buttonRemoveServer.Image = Resources.less_24;
            this.buttonRemoveServer.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonRemoveServer.Location = new Point(472, 134);
            this.buttonRemoveServer.Name = "buttonRemoveServer";
            this.buttonRemoveServer.Size = new Size(83, 30);
            this.buttonRemoveServer.TabIndex = 18;
            this.buttonRemoveServer.Text = " Remove";
            this.buttonRemoveServer.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonRemoveServer.Click += new EventHandler(this.ButtonRemoveServer_Click);

            this.buttonAddServer.Image = Resources.more_24;
            this.buttonAddServer.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonAddServer.Location = new Point(383, 134);
            this.buttonAddServer.Name = "buttonAddServer";
            this.buttonAddServer.Size = new Size(83, 30);
            this.buttonAddServer.TabIndex = 17;
            this.buttonAddServer.Text = "Add  ";
            this.buttonAddServer.Click += new EventHandler(this.ButtonAddServer_Click);

            this.pictureBox1.Image = Resources.Broadcast_message_1242_128;
            this.pictureBox1.Location = new Point(455, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(100, 96);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;

            this.button_ExitMain.Image = Resources.x_24;
            this.button_ExitMain.ImageAlign = ContentAlignment.MiddleRight;
            this.button_ExitMain.Location = new Point(490, 489);
            this.button_ExitMain.Name = "button_ExitMain";
            this.button_ExitMain.Size = new Size(83, 30);
            this.button_ExitMain.TabIndex = 11;
            this.button_ExitMain.Text = "E&xit  ";
            this.button_ExitMain.UseVisualStyleBackColor = true;
            this.button_ExitMain.Click += new EventHandler(this.Button_ExitMain_Click);

            this.button_RunMain.Image = Resources.ok_24;
            this.button_RunMain.ImageAlign = ContentAlignment.MiddleRight;
            this.button_RunMain.Location = new Point(12, 489);
            this.button_RunMain.Name = "button_RunMain";
            this.button_RunMain.Size = new Size(83, 30);
            this.button_RunMain.TabIndex = 10;
            this.button_RunMain.Text = "&Run  ";
            this.button_RunMain.UseVisualStyleBackColor = true;
            this.button_RunMain.Click += new EventHandler(this.Button_RunMain_Click);

            this.radioSendMessagesToAllUsers.AutoSize = true;
            this.radioSendMessagesToAllUsers.Checked = true;
            this.radioSendMessagesToAllUsers.Location = new Point(27, 20);
            this.radioSendMessagesToAllUsers.Name = "radioSendMessagesToAllUsers";
            this.radioSendMessagesToAllUsers.Size = new Size(148, 17);
            this.radioSendMessagesToAllUsers.TabIndex = 4;
            this.radioSendMessagesToAllUsers.TabStop = true;
            this.radioSendMessagesToAllUsers.Text = "Send message to all users";
            this.radioSendMessagesToAllUsers.UseVisualStyleBackColor = true;
            this.radioSendMessagesToAllUsers.CheckedChanged += new EventHandler(this.radioSendMessagesToAllUsers_CheckedChanged);

            this.radioSendMessagesToOnlySelectedUsers.AutoSize = true;
            this.radioSendMessagesToOnlySelectedUsers.Location = new Point(27, 43);
            this.radioSendMessagesToOnlySelectedUsers.Name = "radioSendMessagesToOnlySelectedUsers";
            this.radioSendMessagesToOnlySelectedUsers.Size = new Size(213, 17);
            this.radioSendMessagesToOnlySelectedUsers.TabIndex = 5;
            this.radioSendMessagesToOnlySelectedUsers.Text = "Send messages to only users in CSV file";
            this.radioSendMessagesToOnlySelectedUsers.UseVisualStyleBackColor = true;

            this.radioSendMessageToAllButSelectedUsers.AutoSize = true;
            this.radioSendMessageToAllButSelectedUsers.Location = new Point(27, 66);
            this.radioSendMessageToAllButSelectedUsers.Name = "radioSendMessageToAllButSelectedUsers";
            this.radioSendMessageToAllButSelectedUsers.Size = new Size(263, 17);
            this.radioSendMessageToAllButSelectedUsers.TabIndex = 6;
            this.radioSendMessageToAllButSelectedUsers.Text = "Send message to all users except those in CSV file";
            this.radioSendMessageToAllButSelectedUsers.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(585, 523);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_ExitMain);
            this.Controls.Add(this.button_RunMain);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "Cisco Unity Connection Broadcast Message Tool";
            this.Load += new EventHandler(this.FormMain_Load);
            this.KeyDown += new KeyEventHandler(this.Entry_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
