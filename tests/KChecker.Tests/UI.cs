using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using KChecker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KChecker.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their controls and handlers are private, so
    /// they are reached by name.
    /// </summary>
    internal static class UI
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static readonly string SettingsFile = Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "KCSettings.xml");

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Any).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        public static void Click(object owner, string name)
        {
            object item = owner.GetType().GetField(name, Any).GetValue(owner);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>Starts the program as Program.Main does, with no settings file.</summary>
        public static FormMain Start()
        {
            File.Delete(SettingsFile);
            FormMain main = new FormMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Hands the next modal dialog to act from a timer, so a test never waits on it; a dialog
        /// that act leaves open, or that act fails on, is closed.
        /// </summary>
        public static void OnDialog(Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible) dialog = f;
                if (dialog == null) return;
                timer.Dispose();
                try { act(dialog); }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    dialog.DialogResult = DialogResult.Abort;
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog (Mono's own form) with path.</summary>
        public static void ChooseFile(string path)
        {
            OnDialog(d =>
            {
                foreach (Control c in d.Controls)
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path;
                ((Button)d.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// The characters drawn in colour c, read from the text box's RTF (its colour table, then
        /// each \cfN and each character written as \'XXXX).
        /// </summary>
        public static string Colored(RichTextBox rtx, Color c)
        {
            string rtf = rtx.Rtf;
            List<Color> table = new List<Color>();
            Match tbl = Regex.Match(rtf, @"\\colortbl ([^}]*)\}");
            foreach (Match m in Regex.Matches(tbl.Groups[1].Value, @"\\red(\d+)\\green(\d+)\\blue(\d+);"))
                table.Add(Color.FromArgb(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)));
            string found = "";
            int current = -1;
            foreach (Match m in Regex.Matches(rtf.Substring(tbl.Index + tbl.Length), @"\\cf(\d+) ?|\\'([0-9A-Fa-f]{4})"))
            {
                if (m.Groups[1].Success)
                    current = int.Parse(m.Groups[1].Value);
                else if (current >= 0 && table[current].ToArgb() == c.ToArgb())
                    found += (char)Convert.ToInt32(m.Groups[2].Value, 16);
            }
            return found;
        }

        /// <summary>The status bar text with the caret at pos.</summary>
        public static string StatusAt(FormMain main, string text, int pos)
        {
            RichTextBox rtx = Get<RichTextBox>(main, "rtxMain");
            rtx.Text = text;
            rtx.Select(pos, 0);
            return Get<ToolStripStatusLabel>(main, "lblStatus").Text;
        }
    }
}
