using System;
using System.Windows.Forms;
using Cisco.UnityConnection.User.RestFunctions;

namespace UCBroadcastMessageTool
{
    public partial class ViewServer : Form
    {
        string _serverID;

        public ViewServer() { InitializeComponent(); }

        public string ServerID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }

        private ConnectionServer srv;

        void ViewServer_Load(object sender, EventArgs e)
        {
            // ServerID must equal a ServerName in FormMain.CxnServers before the form loads; the
            // fields below show the matched server.
            srv = FormMain.CxnServers.Find(s => s.ServerName == ServerID);

            textBox_ServerIPFQDN.Text = srv.ServerName;
            textBox_UserName.Text = srv.LoginName;
            textBox_Password.Text = srv.LoginPw;
        }
        void button_OK_Click(object sender, EventArgs e) { Close(); }
    }
}
