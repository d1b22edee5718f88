// Test helper: runs the program's forms on a UI thread of their own, as Program.Main does, and
// answers the modal dialogs they show, in order, recording what each said.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using UCBroadcastMessageTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class Ui
    {
        internal const string Server = "cxn-sample";
        internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        internal static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;
        internal static string ServersDir;

        /// <summary>
        /// A fresh stand-in server folder holding the sample seed under each name given, a fresh
        /// settings folder, and an empty server list.
        /// </summary>
        internal static void NewServers(params string[] pNames)
        {
            ServersDir = Path.Combine(Path.GetTempPath(), "cxn-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(ServersDir);
            foreach (var name in pNames.DefaultIfEmpty(Server))
            {
                File.Copy(Path.Combine(Here, "servers", Server + ".sql"), Path.Combine(ServersDir, name + ".sql"));
            }
            Environment.SetEnvironmentVariable("CXN_SERVERS_DIR", ServersDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(ServersDir, "config"));
            FormMain.CxnServers.Clear();
        }

        /// <summary>
        /// Runs pBody on a new STA thread. Each modal dialog it shows is answered by the next of
        /// pAnswers: a button's text to click, or an action on the dialog. Returns what the
        /// dialogs said; one left unanswered is closed and recorded with a leading "!".
        /// </summary>
        internal static List<string> Run(Action pBody, params object[] pAnswers)
        {
            var said = new List<string>();
            var answers = new Queue<object>(pAnswers);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                Form last = null;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (form == null || form == last) return;
                    last = form;
                    var text = form.GetType().GetField("msgbox_text", Any)?.GetValue(form) as string
                               ?? string.Join("|", new[] { form.Text }.Concat(All(form).Where(c => c is Label || c is TextBoxBase).Select(c => c.Text)));
                    if (answers.Count == 0)
                    {
                        said.Add("!" + text);
                        form.Close();
                        return;
                    }
                    said.Add(text);
                    var answer = answers.Dequeue();
                    form.BeginInvoke((Action)(() =>
                    {
                        if (answer is Action<Form> act) act(form);
                        else Click(form, (string)answer);
                    }));
                };
                timer.Start();
                try { pBody(); }
                catch (Exception ex) { failure = ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("UI thread failed", failure);
            return said;
        }

        internal static IEnumerable<Control> All(Control pControl)
        {
            foreach (Control child in pControl.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child)) yield return grandChild;
            }
        }

        /// <summary>Clicks the button of the form whose text, less '&' and spaces, is pText.</summary>
        internal static void Click(Control pForm, string pText)
        {
            All(pForm).OfType<Button>().First(b => b.Text.Replace("&", "").Trim() == pText).PerformClick();
        }

        /// <summary>Fills the form's text boxes in order, then clicks pButton.</summary>
        internal static Action<Form> Fill(string pButton, params string[] pTexts)
        {
            return form =>
            {
                var boxes = All(form).OfType<TextBox>().Where(t => t.Enabled).ToList();
                for (int i = 0; i < pTexts.Length; i++) boxes[i].Text = pTexts[i];
                Click(form, pButton);
            };
        }

        internal static T Get<T>(this object pObject, string pField)
        {
            return (T)pObject.GetType().GetField(pField, Any).GetValue(pObject);
        }

        internal static void Call(object pObject, string pMethod)
        {
            pObject.GetType().GetMethod(pMethod, Any).Invoke(pObject, new object[] { null, EventArgs.Empty });
        }

        /// <summary>The main window, shown (and so loaded) as Program.Main shows it.</summary>
        internal static FormMain Main()
        {
            var form = new FormMain();
            form.Show();
            return form;
        }

        /// <summary>Fresh servers under pNames (the sample when none), the main window, and each server added.</summary>
        internal static FormMain MainWithServers(params string[] pNames)
        {
            NewServers(pNames);
            FormMain form = null;
            Run(() => form = Main());
            foreach (var name in pNames.DefaultIfEmpty(Server)) AddSample(form, name);
            return form;
        }

        /// <summary>Adds the sample server through the Add button, with the sample login.</summary>
        internal static void AddSample(FormMain pForm, string pName = Server)
        {
            Run(() => pForm.buttonAddServer.PerformClick(), Fill("OK", pName, "admin", "Admin123"));
        }

        /// <summary>Rows of a query on the stand-in server's file, each row's cells joined by '|'.</summary>
        internal static List<string> Query(string pSql, string pServer = Server)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(ServersDir, pServer + ".db")))
            using (var command = new SqliteCommand(pSql, connection))
            {
                connection.Open();
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i =>
                            reader.GetValue(i) is byte[] bytes ? Convert.ToBase64String(bytes) : reader.GetValue(i).ToString())));
                    }
                }
                return rows;
            }
        }
    }
}
