/*
 * Tests the server list on the main window: adding servers, refusing duplicates and bad logins,
 * removing with confirmation, and saving then reopening the settings. Servers are added through
 * the login dialog, which Ui.Fill fills in and submits. The static FormMain.CxnServers is checked
 * alongside the list box.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UCBroadcastMessageTool;
using Xunit;

namespace Tests
{
    public class ServerListTests
    {
        static ListBox List(FormMain pForm) => pForm.Get<ListBox>("listBox_Servers");

        [Fact]
        public void AddListsTheServerOnceAndShowsItsDetails()
        {
            var form = Ui.MainWithServers();
            Assert.Equal(new[] { Ui.Server }, List(form).Items.Cast<string>());

            // said[0] is the filled login dialog. The duplicate notice follows, and the server
            // count stays at one.
            var said = Ui.Run(() => form.buttonAddServer.PerformClick(), Ui.Fill("OK", Ui.Server, "admin", "Admin123"), "OK");
            Assert.Equal("That server is already included in the list.", said[1]);
            Assert.Single(FormMain.CxnServers);

            said = Ui.Run(() =>
            {
                List(form).SelectedIndex = 0;
                // The handler is invoked by reflection with a null sender. The recorded text is
                // the dialog's title followed by its label and text-box texts in control order:
                // here, password, login and server.
                Ui.Call(form, "ListBox_Servers_DoubleClick");
            }, "OK");
            Assert.StartsWith("ViewServer|Admin123|admin|" + Ui.Server + "|", said.Single());
        }

        [Fact]
        public void AddRefusesUnknownServerWrongPasswordAndEmptySharedCredentials()
        {
            Ui.NewServers();
            // Three clicks give seven dialogs. An unknown host and a wrong password each give the
            // login dialog, an error, and a further dialog answered Cancel. Shared credentials
            // with no login name give one notice.
            var said = Ui.Run(() =>
            {
                var form = Ui.Main();
                form.buttonAddServer.PerformClick();
                form.buttonAddServer.PerformClick();
                form.checkBox_SameCreds.Checked = true;
                form.buttonAddServer.PerformClick();
            }, Ui.Fill("OK", "nowhere", "admin", "Admin123"), "OK", "Cancel",
               Ui.Fill("OK", Ui.Server, "admin", "wrong"), "OK", "Cancel",
               "OK");
            Assert.StartsWith("Failed to log into server nowhere: The remote name could not be resolved", said[1]);
            Assert.Contains("Unauthorized", said[4]);
            Assert.StartsWith("Please enter a login name for the shared credentials", said[6]);
            Assert.Equal(7, said.Count);
            Assert.Empty(FormMain.CxnServers);
        }

        [Fact]
        public void RemoveAsksAndNeedsASelection()
        {
            var form = Ui.MainWithServers();
            var said = Ui.Run(() =>
            {
                // With nothing selected, a notice appears. The first confirmation is answered No
                // and the server stays; the second is answered Yes and removes it from both the
                // list and CxnServers.
                form.buttonRemoveServer.PerformClick();
                List(form).SelectedIndex = 0;
                form.buttonRemoveServer.PerformClick();
                Assert.Single(FormMain.CxnServers);
                form.buttonRemoveServer.PerformClick();
            }, "OK", "No", "Yes");
            Assert.Equal("No server(s) selected, try again.", said[0]);
            Assert.Equal("Are you sure you wish to remove " + Ui.Server, said[1]);
            Assert.Empty(FormMain.CxnServers);
            Assert.Empty(List(form).Items);
        }

        [Fact]
        public void SaveThenOpenRestoresServersAndSharedCredentials()
        {
            // NewServers points the settings folder inside the test folder, so the settings saved
            // here are the ones the later window opens.
            var form = Ui.MainWithServers(Ui.Server, "gone");
            var said = Ui.Run(() =>
            {
                form.checkBox_SameCreds.Checked = true;
                form.Get<TextBox>("textBox_User").Text = "admin";
                form.Get<ToolStripMenuItem>("saveToolStripMenuItem").PerformClick();
            }, "OK");
            Assert.Equal("Settings saved.", said.Single());

            // A fresh start, where one saved server no longer answers.
            File.Delete(Path.Combine(Ui.ServersDir, "gone.db"));
            File.Delete(Path.Combine(Ui.ServersDir, "gone.sql"));
            // The static list is cleared so the new window starts with no servers.
            FormMain.CxnServers.Clear();
            said = Ui.Run(() =>
            {
                form = Ui.Main();
                form.Get<ToolStripMenuItem>("openToolStripMenuItem").PerformClick();
                // Opening twice fails for the deleted server each time. The sample server is still
                // listed only once, and the shared-credential settings come back.
                form.Get<ToolStripMenuItem>("openToolStripMenuItem").PerformClick();
            }, "OK", "OK");
            Assert.Equal(2, said.Count);
            Assert.All(said, pSaid => Assert.StartsWith("Failed to login to server:gone as useradmin", pSaid));
            Assert.Equal(new[] { Ui.Server }, List(form).Items.Cast<string>());
            Assert.True(form.checkBox_SameCreds.Checked);
            Assert.Equal("admin", form.Get<TextBox>("textBox_User").Text);
        }
    }
}
