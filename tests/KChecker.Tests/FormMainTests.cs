/*
 * Tests the main window job by job, starting each job from its menu item, tool-bar button or
 * context-menu item. The tests assert on the text box, the title, the labels, the stored
 * configuration or the files on disk. Dialogs a job opens are answered by callbacks registered
 * before the click, which read controls, set fields and press a button. Each test gets a fresh
 * window and disposes it, together with the checked-characters window, afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using KChecker;
using Xunit;

namespace KChecker.Tests
{
    /// <summary>
    /// The jobs of the main window, each started from its menu, tool bar or context menu.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        private readonly FormMain main = UI.Start();
        private RichTextBox rtx { get { return UI.Get<RichTextBox>(main, "rtxMain"); } }
        private KCConfig config { get { return UI.Get<KCConfig>(main, "config"); } }
        private Form pickedup { get { return UI.Get<Form>(main, "frmPickedup"); } }

        public void Dispose()
        {
            pickedup.Dispose();
            main.Dispose();
        }

        private void Drop(string path)
        {
            // One path in file-drop format, offered with every effect allowed and none chosen yet.
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { path });
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            UI.Call(rtx, "OnDragEnter", e);
            // The drag-enter handler must choose Copy. Otherwise the drop would be refused, and
            // the test fails here rather than later.
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            UI.Call(rtx, "OnDragDrop", e);
        }

        [Fact]
        public void Start_LoadReadsTheTableAndShowsTheCondition()
        {
            Assert.Equal("小学1年までに習う漢字でチェック", UI.Get<Label>(main, "lblCondition").Text);
            Assert.Equal("(無題) - KChecker", main.Text);
            // Under the starting condition, 一 reports the grade 10 level, which covers first-grade
            // kanji.
            Assert.Contains("10級(小1)", UI.StatusAt(main, "一", 0));
        }

        [Fact]
        public void New_AsksToSaveAnEditedTextThenEmptiesIt()
        {
            rtx.Text = "漢字";
            string asked = null;
            // Answering No discards the edit without saving. The dialog's title is captured for
            // the assertion below.
            UI.OnDialog(d => { asked = d.Text; d.DialogResult = DialogResult.No; });
            UI.Click(main, "tolNew");
            Assert.Equal("保存確認", asked);
            Assert.Equal("", rtx.Text);
            Assert.Equal("(無題) - KChecker", main.Text);
        }

        [Fact]
        public void OpenAndSave_UseTheFileTypeEncoding()
        {
            string dir = Path.Combine(Path.GetTempPath(), "kchecker-test");
            Directory.CreateDirectory(dir);
            foreach (KCConfig.FileType type in new[] { KCConfig.FileType.SJIS, KCConfig.FileType.UTF8 })
            {
                // 932 is the Shift JIS code page and 65001 is UTF-8, matching the file type chosen
                // for each round.
                Encoding encoding = Encoding.GetEncoding(type == KCConfig.FileType.SJIS ? 932 : 65001);
                config.filetype = type;
                string path = Path.Combine(dir, type + ".txt");
                File.WriteAllText(path, "漢字を読む", encoding);
                Drop(path);
                Assert.Equal("漢字を読む", rtx.Text);
                Assert.Equal(type + ".txt - KChecker", main.Text);

                rtx.Focus();
                rtx.Select(rtx.TextLength, 0);
                rtx.SelectedText = "込";
                // An edit adds " *" to the title. Saving must clear it again and write the text
                // back in the file type's encoding, here "漢字を読む" followed by "込".
                Assert.Equal(type + ".txt - KChecker *", main.Text);
                UI.Click(main, "mnuSave");
                Assert.Equal("漢字を読む込", File.ReadAllText(path, encoding));
                Assert.Equal(type + ".txt - KChecker", main.Text);
            }
        }

        [Fact]
        public void SaveAs_WritesANewFileAndNamesTheTitle()
        {
            string path = Path.Combine(Path.GetTempPath(), "kchecker-saveas.txt");
            // The file is deleted first so that the read below can only see what this save wrote.
            File.Delete(path);
            rtx.Text = "漢字を書く";
            UI.ChooseFile(path);
            UI.Click(main, "mnuSaveAs");
            // The file is read back as code page 932, so the test expects the Shift JIS file type
            // at start.
            Assert.Equal("漢字を書く", File.ReadAllText(path, Encoding.GetEncoding(932)));
            Assert.Equal("kchecker-saveas.txt - KChecker", main.Text);
        }

        [Fact]
        public void Open_AMissingFileIsReportedAndChangesNothing()
        {
            string message = null, detail = null;
            UI.OnDialog(d =>
            {
                message = UI.Get<Label>(d, "lblText").Text;
                detail = UI.Get<TextBox>(d, "txtDetail").Text;
                UI.Click(d, "btnOK");
            });
            Drop(Path.Combine(Path.GetTempPath(), "kchecker-missing.txt"));
            Assert.Equal("ファイルが開けませんでした。", message);
            Assert.Contains("FileNotFoundException", detail);
            // A failed open leaves both the empty text and the untitled title as they were.
            Assert.Equal("", rtx.Text);
            Assert.Equal("(無題) - KChecker", main.Text);
        }

        [Fact]
        public void Samples_ShowTheSampleTexts()
        {
            ResourceManager resources = new ResourceManager("KChecker.Properties.Resources", typeof(FormMain).Assembly);
            UI.Click(main, "mnuSample1");
            Assert.Equal(resources.GetString("SampleTextFile1"), rtx.Text);
            UI.Click(main, "mnuSample2");
            Assert.Equal(resources.GetString("SampleTextFile2"), rtx.Text);
            // Samples load text but keep the untitled title, so they are not treated as opened
            // files.
            Assert.Equal("(無題) - KChecker", main.Text);
        }

        [Fact]
        public void Quit_SavesTheOptionsAndClosesThePickedUpWindow()
        {
            config.ViewPickedup = false;
            config.TextColor = Color.Blue;
            UI.Click(main, "mnuQuit");
            // Colours are compared by ToArgb because Color equality also compares how a colour was
            // named. Color.Blue would therefore not equal the same value rebuilt from its ARGB
            // number.
            KCConfig saved = KCConfig.Load();
            Assert.False(saved.ViewPickedup);
            Assert.Equal(Color.Blue.ToArgb(), saved.TextColor.ToArgb());
            // Quit really closes the checked-characters window instead of only hiding it.
            Assert.True(pickedup.IsDisposed);
        }

        [Fact]
        public void Check_MarksWithEachDisplay()
        {
            KCCondition cond = UI.Get<KCCondition>(main, "cond");
            rtx.Text = "一漢込";
            UI.Click(main, "mnuDoCheck");
            // 一 is a first-grade kanji and is left alone, so only 漢 and 込 take the text colour.
            Assert.Equal("漢込", UI.Colored(rtx, config.TextColor));

            // Mono's RichTextBox keeps no back colour per character: only the last one set is read.
            cond.disp = KCCondition.Disp.HighLight;
            UI.Click(main, "tolDoCheck");
            Assert.Equal("", UI.Colored(rtx, config.TextColor));
            Assert.Equal(config.HighlightColor, rtx.SelectionBackColor);

            cond.disp = KCCondition.Disp.HighLight2;
            UI.Click(main, "popCheck");
            // The status-bar test shows that 込 is level 4, so with HighLight2 the back colour is
            // expected to be Class4's entry.
            Assert.Equal(config.ClassColor[(int)KCheck.KCheckTable.KClass.Class4 - 1], rtx.SelectionBackColor);

            // A character outside the BMP is coloured whole, both halves of its surrogate pair.
            cond.disp = KCCondition.Disp.Text;
            cond.EasyIndex = 9;
            cond.CheckInit();
            rtx.Text = "𠮟る";
            UI.Click(main, "mnuDoCheck");
            Assert.Equal("𠮟", UI.Colored(rtx, config.TextColor));
        }

        [Fact]
        public void Check_ProgressDialogCanBeDisposedAfterClose()
        {
            ProgressDialog prog = new ProgressDialog();
            prog.Show(main);
            prog.Close();
            // Dispose runs on another task and must finish within 10000 ms, or ten seconds, so a
            // hang fails the test instead of blocking the run.
            Assert.True(Task.Run(() => prog.Dispose()).Wait(10000));
        }

        [Fact]
        public void Check_ListsTheMarkedCharactersInThePickedUpWindow()
        {
            rtx.Text = "一漢込";
            UI.Click(main, "mnuDoCheck");
            Assert.True(pickedup.Visible);
            Assert.Equal("漢込", UI.Get<TextBox>(pickedup, "txtPickedup").Text);
            ToolStripMenuItem menu = UI.Get<ToolStripMenuItem>(main, "mnuViewPickedup");
            Assert.True(menu.Checked);

            // A user close only hides the window, keeps it undisposed and unchecks the view menu.
            // Clicking that menu item shows the window again.
            pickedup.Close();
            Assert.False(pickedup.Visible);
            Assert.False(pickedup.IsDisposed);
            Assert.False(menu.Checked);
            menu.PerformClick();
            Assert.True(pickedup.Visible);
        }

        [Fact]
        public void Check_LeavesThePickedUpWindowHiddenWhenTheOptionIsOff()
        {
            config.ViewPickedup = false;
            rtx.Text = "一漢込";
            UI.Click(main, "mnuDoCheck");
            // With the option off the list is still filled, and only showing the window is
            // skipped.
            Assert.Equal("漢込", UI.Get<TextBox>(pickedup, "txtPickedup").Text);
            Assert.False(pickedup.Visible);
            Assert.False(UI.Get<ToolStripMenuItem>(main, "mnuViewPickedup").Checked);
        }

        [Fact]
        public void Condition_EasyAndExpertSettingsDriveTheCheck()
        {
            Label label = UI.Get<Label>(main, "lblCondition");
            rtx.Text = "漢込";
            UI.OnDialog(d =>
            {
                // Index 5 selects the sixth-grade condition. 漢 is taught in third grade, as the
                // next case shows, so only 込 stays marked.
                UI.Get<ListBox>(d, "lstEasy").SelectedIndex = 5;
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "tolCondition");
            Assert.Equal("小学6年までに習う漢字でチェック", label.Text);
            UI.Click(main, "mnuDoCheck");
            Assert.Equal("込", UI.Colored(rtx, config.TextColor));

            UI.OnDialog(d =>
            {
                UI.Get<TabControl>(d, "tabCondition").SelectedIndex = 1;
                UI.Get<ComboBox>(d, "cmbClass").SelectedIndex = (int)KCCondition.KClass.Class8;
                // Class 8 with the Equal range marks exactly the third-grade characters, so 漢 is
                // marked and 込 is not.
                UI.Get<ComboBox>(d, "cmbRange").SelectedIndex = (int)KCCondition.Range.Equal;
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "mnuSetCondition");
            Assert.Equal("8級（小学3年で習う漢字）を色付きで表示する", label.Text);
            UI.Click(main, "mnuDoCheck");
            Assert.Equal("漢", UI.Colored(rtx, config.TextColor));
        }

        [Fact]
        public void Condition_CustomSetIsReadFromAFileInTheFileTypeCodePage()
        {
            string path = Path.Combine(Path.GetTempPath(), "kchecker-custom.txt");
            // The set file is written in code page 932, the encoding of the Shift JIS file type.
            File.WriteAllText(path, "一込", Encoding.GetEncoding(932));
            UI.OnDialog(d =>
            {
                UI.Get<TabControl>(d, "tabCondition").SelectedIndex = 1;
                UI.ChooseFile(path);
                UI.Click(d, "btnCustom");
                // The set read from the file is 一 and 込. With Equal only those two are marked, and
                // 漢 is not.
                UI.Get<ComboBox>(d, "cmbRange").SelectedIndex = (int)KCCondition.Range.Equal;
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "tolCondition");
            Assert.Equal("カスタム文字セットを色付きで表示する", UI.Get<Label>(main, "lblCondition").Text);
            rtx.Text = "一漢込";
            UI.Click(main, "mnuDoCheck");
            Assert.Equal("一込", UI.Colored(rtx, config.TextColor));
        }

        [Fact]
        public void Condition_CancelKeepsTheCondition()
        {
            UI.OnDialog(d =>
            {
                UI.Get<ListBox>(d, "lstEasy").SelectedIndex = 9;
                // Cancel must leave the first-grade condition and its label untouched, even though
                // another entry was selected.
                UI.Click(d, "btnCancel");
            });
            UI.Click(main, "tolCondition");
            Assert.Equal("小学1年までに習う漢字でチェック", UI.Get<Label>(main, "lblCondition").Text);
        }

        [Fact]
        public void Options_OkChangesTheConfigAndResetRestoresTheDefaults()
        {
            UI.OnDialog(d =>
            {
                // Index 1 is UTF-8. The label back colours stand for the chosen colours, as the
                // assertions after OK show.
                UI.Get<ComboBox>(d, "cmbFileType").SelectedIndex = 1;
                UI.Get<Label>(d, "lblLetterColorDisp").BackColor = Color.Blue;
                UI.Get<Label[]>(d, "lblClassDisp")[11].BackColor = Color.Black;
                UI.Get<CheckBox>(d, "chkPickedup").Checked = false;
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "tolOption");
            Assert.Equal(KCConfig.FileType.UTF8, config.filetype);
            Assert.Equal(Color.Blue.ToArgb(), config.TextColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), config.ClassColor[11].ToArgb());
            Assert.False(config.ViewPickedup);

            UI.OnDialog(d =>
            {
                UI.Click(d, "btnReset");
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "mnuOption");
            Assert.Equal(KCConfig.FileType.SJIS, config.filetype);
            Assert.Equal(Color.Red.ToArgb(), config.TextColor.ToArgb());
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), config.ClassColor[11].ToArgb());
            Assert.True(config.ViewPickedup);
        }

        [Fact]
        public void NormalFont_RedisplaysEveryCharacterAndKeepsTheSelection()
        {
            rtx.Text = "漢字の文";
            rtx.SelectAll();
            rtx.SelectionFont = new Font(FontFamily.GenericSerif, 20);
            rtx.Select(1, 2);
            UI.Click(main, "mnuNormalFont");
            // RTF gives font sizes in half points, so 20 pt appears as \fs40 and the normal 12 pt
            // as \fs24.
            Assert.DoesNotContain(@"\fs40", rtx.Rtf);
            Assert.Contains(@"\fs24", rtx.Rtf);
            // The selection from 1 with length 2 must survive the re-rendering of every character.
            Assert.Equal(1, rtx.SelectionStart);
            Assert.Equal(2, rtx.SelectionLength);
        }

        [Fact]
        public void ViewToggles_HideAndShowTheirBars()
        {
            UI.Click(main, "mnuViewToolBar");
            UI.Click(main, "mnuViewInfo");
            UI.Click(main, "mnuViewStatusBar");
            // Each view item toggles its bar. One click hides the bar, and a second click on the
            // tool-bar item shows it again.
            Assert.False(UI.Get<Control>(main, "tolMain").Visible);
            Assert.False(UI.Get<Control>(main, "pnlInfo").Visible);
            Assert.False(UI.Get<Control>(main, "staMain").Visible);
            UI.Click(main, "mnuViewToolBar");
            Assert.True(UI.Get<Control>(main, "tolMain").Visible);
        }

        [Fact]
        public void StatusBar_DescribesTheCharacterAtTheCaret()
        {
            // Each status names the character at the given index and then its attributes, each
            // followed by two spaces. Index 2 is past the end of "込俠" and gives an empty status,
            // as does the non-kanji "a".
            Assert.Equal("込: 4級  常用  国字  JIS第1水準  ", UI.StatusAt(main, "込俠", 0));
            Assert.Equal("俠: 準1級  人名用  環境依存文字  ", UI.StatusAt(main, "込俠", 1));
            Assert.Equal("", UI.StatusAt(main, "込俠", 2));
            // 𠮟 is a single character made of a surrogate pair, and index 0 describes it whole.
            Assert.Equal("𠮟: 環境依存文字  ", UI.StatusAt(main, "𠮟る", 0));
            Assert.Equal("", UI.StatusAt(main, "a", 0));
        }

        [Fact]
        public void ContextMenu_CutCopyAndPaste()
        {
            rtx.Text = "漢字です";
            rtx.Select(0, 2);
            UI.Click(main, "popCut");
            // Cut moves the selection to the clipboard. The copy then reads "です", which are now
            // the first two characters.
            Assert.Equal("です", rtx.Text);
            Assert.Equal("漢字", Clipboard.GetText());
            rtx.Select(0, 2);
            UI.Click(main, "popCopy");
            Assert.Equal("です", Clipboard.GetText());
            // Mono's RichTextBox reads back its own RTF of non-ASCII text wrongly: paste plain text.
            Clipboard.SetText("漢字");
            rtx.Select(2, 0);
            UI.Click(main, "popPaste");
            // Pasting at caret 2, the end of "です", appends the clipboard text.
            Assert.Equal("です漢字", rtx.Text);
        }

        [Fact]
        public void Help_IsLookedForBesideTheProgram()
        {
            // detail starts empty so the test also passes when no error dialog appears at all.
            string detail = "";
            UI.OnDialog(d =>
            {
                detail = UI.Get<TextBox>(d, "txtDetail").Text;
                UI.Click(d, "btnOK");
            });
            // On Windows Load moves the current directory to the system folder.
            string dir = Directory.GetCurrentDirectory();
            // In the temp folder a lookup based on the current directory misses. The finally block
            // restores the directory even if the click throws.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try { UI.Click(main, "mnuShowHelp"); }
            finally { Directory.SetCurrentDirectory(dir); }
            // No not-found message may reach the error detail, so help has to be found without
            // relying on the current directory.
            Assert.DoesNotContain("Cannot find the specified file", detail);
        }

        [Fact]
        public void About_ShowsTheUrlAndVersion()
        {
            string url = null, version = null;
            UI.OnDialog(d =>
            {
                url = UI.Get<LinkLabel>(d, "lnkUrl").Text;
                version = UI.Get<Label>(d, "lblVersion").Text;
                UI.Click(d, "btnOK");
            });
            UI.Click(main, "mnuAbout");
            Assert.Equal("http://homepage.example/", url);
            // Contains is used because the label puts a prefix before the version.
            Assert.Contains(typeof(FormMain).Assembly.GetName().Version.ToString(), version);
        }
    }
}
