/*
 * Tests sending a broadcast message from the main window: a run to several servers with audio
 * conversion and UTC storage, the CSV modes that set recipients' Heard status, the refusals before
 * a run, and LimitedMessageSend's CSV parsing called directly. Helpers write unique WAV and CSV
 * files into the per-test server folder and read only the log text written after a recorded
 * length. Ui.Run answers the dialogs raised during each run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cisco.Utility;
using Microsoft.Data.Sqlite;
using NAudio.Wave;
using UCBroadcastMessageTool;
using Xunit;

namespace Tests
{
    public class SendTests
    {
        /// <summary>
        /// Yields one alias|status string per recipient row, ordered by alias.
        /// </summary>
        const string Recipients = "SELECT s.Alias, r.status FROM vw_broadcastmessagerecipient r JOIN vw_subscriber s ON s.ObjectId=r.subscriberobjectid ORDER BY s.Alias";

        internal static string StereoWav()
        {
            var path = Path.Combine(Ui.ServersDir, Guid.NewGuid() + ".wav");
            // 44100 bytes of 16-bit stereo make 11025 four-byte frames, a quarter second at 44.1
            // kHz. The byte values wrap modulo 256.
            using (var writer = new WaveFileWriter(path, new WaveFormat(44100, 16, 2)))
            {
                var samples = Enumerable.Range(0, 44100).Select(i => (byte)(i * 7)).ToArray();
                writer.Write(samples, 0, samples.Length);
            }
            return path;
        }

        static string Csv(string pText)
        {
            var path = Path.Combine(Ui.ServersDir, Guid.NewGuid() + ".csv");
            File.WriteAllText(path, pText);
            return path;
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the logger still has it open. Skipping
        /// pLength bytes returns only the lines written since that length was taken.
        /// </summary>
        static string LogSince(long pLength)
        {
            using (var stream = new FileStream(Logger.CurrentLogFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = pLength;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        [Fact]
        public void RunSendsTheConvertedMessageToEveryServerWithDebugLines()
        {
            // Puts the stubs folder, four levels above the test output, at the front of PATH using
            // the ':' separator, so executables looked up by name are found there first.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Ui.Here, "../../../../stubs")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            var form = Ui.MainWithServers(Ui.Server, "second");
            long logLength = new FileInfo(Logger.CurrentLogFileName).Length;
            var ticks = new List<DateTime>();
            var said = Ui.Run(() =>
            {
                // The first server is busy for a second; the window keeps handling its messages meanwhile.
                var watch = new Timer { Interval = 10 };
                // Every 10 ms, the time is recorded while the Run button is disabled, which covers
                // the span of the run.
                watch.Tick += (s, e) => { if (!form.Get<Button>("button_RunMain").Enabled) ticks.Add(DateTime.Now); };
                watch.Start();
                // Pooling is off, so disposing the connection really closes it and releases the
                // exclusive lock on the first server's database after about a second.
                var busy = new SqliteConnection("Pooling=False;Data Source=" + Path.Combine(Ui.ServersDir, Ui.Server + ".db"));
                busy.Open();
                new SqliteCommand("BEGIN EXCLUSIVE", busy).ExecuteNonQuery();
                Task.Delay(1000).ContinueWith(t => busy.Dispose());
                form.Get<TextBox>("textBox_MessageFile").Text = StereoWav();
                form.Get<ToolStripMenuItem>("menuDebugMode").PerformClick();
                form.Get<DateTimePicker>("dateTimePicker_startDate").Value = new DateTime(2027, 1, 2);
                // The time pickers carry a different date. The stored values checked below take
                // the day from the date pickers and the clock from the time pickers.
                form.Get<DateTimePicker>("dateTimePicker_startTime").Value = new DateTime(2026, 12, 1, 8, 30, 0);
                form.Get<DateTimePicker>("dateTimePicker_endDate").Value = new DateTime(2027, 1, 3);
                form.Get<DateTimePicker>("dateTimePicker_endTime").Value = new DateTime(2026, 12, 1, 17, 0, 0);
                form.Get<Button>("button_RunMain").PerformClick();
                watch.Dispose();
            }, "Yes", "Yes");
            Assert.StartsWith("Finished. 0 error(s) and 0 warning(s)", said[1]);
            Assert.Contains("[debug] Request to second: POST broadcastmessage", LogSince(logLength));
            // Every gap between consecutive ticks must stay under 500 ms, which shows the UI
            // thread kept handling messages while the first server was locked. With fewer than two
            // ticks, Max throws and the test fails.
            Assert.True(ticks.Zip(ticks.Skip(1), (pEarlier, pLater) => pLater - pEarlier).Max() < TimeSpan.FromMilliseconds(500));

            // Builds the expected stored text: the local time set on the pickers, with 30 minutes
            // only for hour 8, converted to UTC. For example, utc(2, 8) is day 2 at 08:30 local,
            // written in UTC.
            Func<int, int, string> utc = (pDay, pHour) => new DateTime(2027, 1, pDay, pHour, pHour == 8 ? 30 : 0, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
            foreach (var server in new[] { Ui.Server, "second" })
            {
                // Each server holds a single message from admin. Its audio decodes as 8 kHz 16-bit
                // mono, converted from the 44.1 kHz stereo input.
                var row = Ui.Query("SELECT s.Alias, m.StartDate, m.EndDate, m.Audio FROM vw_broadcastmessage m JOIN vw_subscriber s ON s.ObjectId=m.subscriberobjectid", server)
                    .Single().Split('|');
                Assert.Equal(new[] { "admin", utc(2, 8), utc(3, 17) }, row.Take(3));
                using (var audio = new WaveFileReader(new MemoryStream(Convert.FromBase64String(row[3]))))
                {
                    Assert.Equal(new WaveFormat(8000, 16, 1), audio.WaveFormat);
                }
            }
        }

        /// <summary>
        /// The CSV selects jsmith by alias and mjones by extension 1002; the unknown alias is the
        /// one bad line. In only-selected mode, status 1 goes to everyone outside the CSV; in
        /// all-but mode, it goes to the two listed users.
        /// </summary>
        [Theory]
        [InlineData("radioSendMessagesToOnlySelectedUsers", "admin|1,bbrown|1,jsmith|0,lgarcia|1,mjones|0")]
        [InlineData("radioSendMessageToAllButSelectedUsers", "admin|0,bbrown|0,jsmith|1,lgarcia|0,mjones|1")]
        public void RunMarksHeardByTheCsvMode(string pRadio, string pExpected)
        {
            var form = Ui.MainWithServers();
            long logLength = new FileInfo(Logger.CurrentLogFileName).Length;
            var said = Ui.Run(() =>
            {
                form.Get<TextBox>("textBox_MessageFile").Text = StereoWav();
                form.Get<RadioButton>(pRadio).PerformClick();
                // The preset FileName lets the Open answer pick this CSV. Yes and No answer the
                // run's dialogs, and the last of these is the finish summary.
                form.Get<OpenFileDialog>("openFileDialog1").FileName = Csv("ALIAS,EXTENSION\njsmith,\n,1002\nnobody,\n");
                form.Get<Button>("buttonBrowseForCsvFile").PerformClick();
                form.Get<Button>("button_RunMain").PerformClick();
            }, "Open", "Yes", "No");
            Assert.StartsWith("Finished. 0 error(s)", said[2]);
            Assert.Equal(pExpected, string.Join(",", Ui.Query(Recipients)));
            var log = LogSince(logLength);
            Assert.Contains("good lines found in CSV=2, bad lines=1", log);
            // Debug mode was not switched on in this window, so no debug lines appear.
            Assert.DoesNotContain("[debug]", log);
        }

        [Fact]
        public void RunIsRefusedWithoutMessageServerOrCsv()
        {
            Ui.NewServers();
            FormMain form = null;
            var said = Ui.Run(() =>
            {
                form = Ui.Main();
                form.Get<Button>("button_RunMain").PerformClick();
                form.Get<TextBox>("textBox_MessageFile").Text = StereoWav();
                form.Get<Button>("button_RunMain").PerformClick();
            }, "OK", "OK");
            // AddSample starts a Run of its own, so it is called between the two Run calls rather
            // than inside one.
            Ui.AddSample(form);
            said.AddRange(Ui.Run(() =>
            {
                form.Get<RadioButton>("radioSendMessageToAllButSelectedUsers").PerformClick();
                form.Get<Button>("button_RunMain").PerformClick();
            }, "OK"));
            Assert.Equal(new[]
            {
                "No broadcast message specified, try again.", "No server(s) specified, try again.",
                "Option to limit message delivery using CSV active but no CSV file selected."
            }, said);
        }

        [Fact]
        public void CsvHeaderRules()
        {
            Ui.NewServers();
            int alias, extension;
            var said = Ui.Run(() =>
            {
                // Header matching ignores case and returns zero-based indexes: Alias is column 2
                // and extension is column 1.
                Assert.True(LimitedMessageSend.IsCsvValid(Csv("Name,extension,Alias\n"), out alias, out extension));
                Assert.Equal(new[] { 2, 1 }, new[] { alias, extension });
                // Each failure shows a dialog, which is why these calls run inside Ui.Run with two
                // OK answers.
                Assert.False(LimitedMessageSend.IsCsvValid(Csv(""), out alias, out extension));
                Assert.False(LimitedMessageSend.IsCsvValid(Csv("Name,Phone\n"), out alias, out extension));
            }, "OK", "OK");
            Assert.StartsWith("Invalid CSV file format", said[0]);
            Assert.StartsWith("Invalid CSV format.  No ALIAS or EXTENSION column", said[1]);
        }

        [Fact]
        public void CsvWithoutHeaderIsRefusedAtBrowse()
        {
            Ui.NewServers();
            var said = Ui.Run(() =>
            {
                var form = Ui.Main();
                form.Get<RadioButton>("radioSendMessagesToOnlySelectedUsers").PerformClick();
                // A data line without a header row is refused after the Open dialog, and the path
                // box stays empty.
                form.Get<OpenFileDialog>("openFileDialog1").FileName = Csv("jsmith,1001\n");
                form.Get<Button>("buttonBrowseForCsvFile").PerformClick();
                Assert.Equal("", form.Get<TextBox>("textUserCsvPath").Text);
            }, "Open", "OK");
            Assert.Equal(2, said.Count);
        }

        [Fact]
        public void AddUsersFromCsvCountsGoodAndBadLines()
        {
            Ui.NewServers();
            // Shows the main window once, as the startup test does, before the log length is
            // recorded.
            Ui.Run(() => Ui.Main());
            long logLength = new FileInfo(Logger.CurrentLogFileName).Length;
            // With column order EXTENSION,ALIAS, "1001,", ",mjones" and "1001,jsmith" are good
            // lines, while "x" and "12,nobody" are bad. jsmith appears twice but counts once,
            // which gives 2 users.
            var csv = Csv("EXTENSION,ALIAS\n1001,\n,mjones\nx\n12,nobody\n1001,jsmith\n");
            var send = new LimitedMessageSend(csv);
            string error;
            Assert.True(send.AttachToConnectionServer(Ui.Server, "admin", "Admin123", out error));
            send.AddUsersFromCsv(csv);
            Assert.Equal(2, send.CsvUserCount);
            Assert.Contains("good lines found in CSV=3, bad lines=2", LogSince(logLength));
            Assert.False(new LimitedMessageSend(csv).AttachToConnectionServer(Ui.Server, "admin", "wrong", out error));

            // Not attached: no users are read, and none can be marked.
            send = new LimitedMessageSend(csv);
            send.AddUsersFromCsv(csv);
            Assert.False(send.UpdateUserSeenList("no message"));
        }
    }
}
