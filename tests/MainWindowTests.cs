/*
 * Drives the main window through Ui.Run, which runs each body on its own UI thread and answers the
 * dialogs it raises, in order, returning their texts. The tests cover startup, the About, Help and
 * Exit menu items, and the message-file Browse button.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cisco.Utility;
using UCBroadcastMessageTool;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartOpensTheWindowAndStartsLogging()
        {
            Ui.NewServers();
            Ui.Run(() =>
            {
                var form = Ui.Main();
                Assert.StartsWith("Timezone used for message start and stop=", Ui.Get<Label>(form, "labelTimezoneNote").Text);
                Assert.Contains("Connection Broadcast Message Manager version=", File.ReadAllText(Logger.CurrentLogFileName));
                // Disposed inside the body, on the thread that created the form, before Run's
                // thread ends.
                form.Dispose();
            });
        }

        [Fact]
        public void AboutShowsVersionAndHomePage()
        {
            // Single() also asserts that the click raised exactly one dialog, which the OK answer
            // closes.
            var said = Ui.Run(() => Ui.Main().Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick(), "OK");
            Assert.Contains("Version " + Application.ProductVersion, said.Single());
            Assert.Contains("BroadcastMessageManager.html", said.Single());
        }

        [Fact]
        public void HelpLooksForThePageBesideTheProgram()
        {
            // The tests run under a test host, whose folder holds no help page.
            var said = Ui.Run(() => Ui.Main().Get<ToolStripMenuItem>("helpToolStripMenuItem").PerformClick(), "OK");
            Assert.Equal("Help file not found under install directory", said.Single());
            // The page does exist beside the test assembly, so the message above depends only on
            // the folder the program searches.
            Assert.True(File.Exists(Path.Combine(Ui.Here, "Help", "Cisco Unity Connection BMT.htm")));
        }

        [Fact]
        public void ExitAsksFirst()
        {
            Ui.Run(() =>
            {
                var form = Ui.Main();
                // The exit dialog is answered Cancel, so the window stays open; the Exit button's
                // dialog is answered OK and closes it.
                form.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
                Assert.False(form.IsDisposed);
                form.Get<Button>("button_ExitMain").PerformClick();
                Assert.True(form.IsDisposed);
            }, "Cancel", "OK");
        }

        [Fact]
        public void BrowsePutsTheWavPathInTheBox()
        {
            Ui.NewServers();
            var wav = SendTests.StereoWav();
            Ui.Run(() =>
            {
                var form = Ui.Main();
                // Presetting FileName makes the Open answer return this path.
                form.Get<OpenFileDialog>("openFileDialog1").FileName = wav;
                form.Get<Button>("button_Browse").PerformClick();
                Assert.Equal(wav, form.Get<TextBox>("textBox_MessageFile").Text);
            }, "Open");
        }
    }
}
