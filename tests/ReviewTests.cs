/*
 * Tests the message review window over a server seeded with uploaded broadcast messages: listing,
 * playing, deleting and exporting, and the refusals before the window opens. Setup builds the data
 * through the server object and SQL, Review runs a body on an open review window, and Cells
 * flattens a grid to strings for comparison. Ui.Run supplies the answer to each dialog an action
 * raises.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cisco.Utility;
using UCBroadcastMessageTool;
using UCBroadcastMessageTool.Forms;
using Xunit;

namespace Tests
{
    public class ReviewTests
    {
        /// <summary>The main window with the sample server added and holding pMessages messages; jsmith heard them.</summary>
        static FormMain Setup(int pMessages)
        {
            var form = Ui.MainWithServers();
            for (int i = 0; i < pMessages; i++)
            {
                Assert.True(FormMain.CxnServers[0].UploadBroadcastMessage(SendTests.StereoWav(), new DateTime(2027, 1, 2), new DateTime(2027, 1, 1, 8, 30, 0),
                    new DateTime(2027, 1, 3), new DateTime(2027, 1, 1, 17, 0, 0)).Success);
            }
            Ui.Query("UPDATE vw_broadcastmessagerecipient SET status=1 WHERE subscriberobjectid LIKE '%0002'");
            return form;
        }

        /// <summary>Runs pBody on the review window as FormMain creates it, shown and loaded.</summary>
        static List<string> Review(Action<FormReviewMessages> pBody, params object[] pAnswers)
        {
            return Ui.Run(() =>
            {
                using (var review = new FormReviewMessages(FormMain.CxnServers[0]))
                {
                    review.Show();
                    pBody(review);
                }
            }, pAnswers);
        }

        /// <summary>
        /// The first element is the visible headers joined by '|', followed by one '|'-joined
        /// string of visible cell values per row; two messages give three elements.
        /// </summary>
        static string[] Cells(DataGridView pGrid, Func<DataGridViewColumn, string> pHeader)
        {
            return new[] { string.Join("|", pGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(pHeader)) }
                .Concat(pGrid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => c.Value)))).ToArray();
        }

        static void Click(FormReviewMessages pReview, string pButton)
        {
            // A Win32Exception from the click is swallowed, so the test goes on to check files and
            // rows afterward.
            try
            {
                pReview.Get<Button>(pButton).PerformClick();
            }
            catch (Win32Exception)
            {
                // Mono here can't hand the file to the desktop.
            }
        }

        [Fact]
        public void ViewListsMessagesAndRecipients()
        {
            var form = Setup(2);
            string[] messages = null, recipients = null;
            Ui.Run(() =>
            {
                form.Get<ListBox>("listBox_Servers").SelectedIndex = 0;
                // The review window opens modally, so the Action<Form> answer reads both grids and
                // then closes it.
                form.buttonViewMessagesForServer.PerformClick();
            }, (Action<Form>)(review =>
            {
                messages = Cells(review.Get<DataGridView>("gridMessages"), c => c.HeaderText);
                recipients = Cells(review.Get<DataGridView>("gridMessageRecipients"), c => c.HeaderText);
                review.Close();
            }));
            Assert.Equal("Creation Date|Start Date|End Date|Sender", messages[0]);
            // Two uploads give two rows after the header. Each row shows the start date's day
            // joined to the start time, and the same for the end.
            Assert.Equal(2, messages.Length - 1);
            Assert.EndsWith("|2027-01-02 08:30:00|2027-01-03 17:00:00|admin", messages[1]);
            // Recipient rows are sorted before comparing, so grid order is not asserted; only
            // jsmith, marked in Setup, has Heard 1.
            Assert.Equal(new[]
            {
                "Alias|Display Name|Extension|Heard", "admin|Administrator|9000|0", "bbrown|Bob Brown|1003|0", "jsmith|John Smith|1001|1",
                "lgarcia|Lucia Garcia|1004|0", "mjones|Mary Jones|1002|0"
            }, recipients.Take(1).Concat(recipients.Skip(1).OrderBy(r => r)));
        }

        [Fact]
        public void PlayWritesTheAudioToATempFileRemovedOnClose()
        {
            Setup(1);
            string file = null;
            Review(review =>
            {
                Click(review, "buttonPlayMessage");
                file = review.Get<List<string>>("_tempFileNames").Single();
                // Query returns blobs as Base64, so the temporary file's bytes are encoded the
                // same way before comparing them with the stored audio.
                Assert.Equal(Ui.Query("SELECT Audio FROM vw_broadcastmessage").Single(), Convert.ToBase64String(File.ReadAllBytes(file)));
            });
            // The file existed while the window was open; it is removed once Review's using block
            // disposes the window.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void DeleteAsksThenRemovesTheMessageAndItsRecipients()
        {
            Setup(2);
            var said = Review(review =>
            {
                // The first confirmation is answered Cancel, so both messages remain. The second
                // is confirmed and followed by the Message deleted notice.
                Click(review, "buttonDeleteMessage");
                Assert.Equal(2, Ui.Query("SELECT * FROM vw_broadcastmessage").Count);
                Click(review, "buttonDeleteMessage");
                Assert.Single(review.Get<DataGridView>("gridMessages").Rows);
            }, "Cancel", "OK", "OK");
            Assert.Equal("Message deleted", said[2]);
            var left = Ui.Query("SELECT objectid FROM vw_broadcastmessage").Single();
            // Every remaining recipient row refers to the one surviving message, so the delete
            // also removed the other message's recipients.
            Assert.Equal(new[] { left }, Ui.Query("SELECT DISTINCT broadcastmessageobjectid FROM vw_broadcastmessagerecipient"));
        }

        [Fact]
        public void ExportWritesTheRecipientsToCsv()
        {
            Setup(1);
            var csv = Path.Combine(Ui.ServersDir, "recipients.csv");
            Review(review =>
            {
                review.Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = Ui.ServersDir;
                Click(review, "buttonExport");
            }, (Action<Form>)(dialog =>
            {
                // The file name is typed into the last control whose exact type is ComboBox, which
                // skips derived combo types, before Save is clicked.
                Ui.All(dialog).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = "recipients.csv";
                Ui.Click(dialog, "Save");
            }));
            var lines = File.ReadAllLines(csv);
            Assert.Equal("Alias,DisplayName,DTMFAccessId,status", lines[0]);
            Assert.Contains("jsmith,John Smith,1001,1", lines);
            // The header plus one line per recipient makes six lines.
            Assert.Equal(6, lines.Length);
        }

        [Fact]
        public void ViewRefusesNoSelectionNoMessagesAndAFailedLogin()
        {
            var form = Setup(0);
            // Four dialogs arrive in order: no selection, no messages, a third answered Exit whose
            // text is not checked, then the login error after the stored password is changed.
            var said = Ui.Run(() =>
            {
                form.buttonViewMessagesForServer.PerformClick();
                form.Get<ListBox>("listBox_Servers").SelectedIndex = 0;
                form.buttonViewMessagesForServer.PerformClick();
                Ui.Query("UPDATE vw_subscriber SET Password='changed'");
                form.buttonViewMessagesForServer.PerformClick();
            }, "OK", "OK", "Exit", "OK");
            Assert.Equal("No server(s) selected, try again.", said[0]);
            Assert.Equal("No broadcast messages found for this server", said[1]);
            Assert.StartsWith("(error) could not log into Connection server for ODBC access", said[3]);
            Assert.Contains("Unauthorized", said[3]);
            Assert.Contains(said[3], File.ReadAllText(Logger.CurrentLogFileName));
        }
    }
}
