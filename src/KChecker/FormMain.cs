/*
 * Runs the main editor window of a character checker: a rich text box whose characters are tested
 * against a check condition using a character table, with matches coloured and collected for a
 * separate picked-up window. Plain text files are loaded and saved in UTF-8 or code page 932 as
 * the configuration selects, and FirstText holds the text as last opened or saved so that the
 * title mark and the save prompt can tell whether it has been edited. Search and replace read the
 * shared FindParams, which the find window fills; they look either for a literal string or for any
 * character that passes the condition. WorkingFlag is set around bulk edits so that the
 * TextChanged and SelectionChanged handlers stay quiet while they run. Load must run before any
 * check, because it loads the table, prepares the condition and reads the configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using KChecker.Properties;

namespace KChecker
{

    /// <summary>
    /// メインウィンドウクラス
    /// </summary>
    public class FormMain : Form
    {

        /// <summary>
        /// One find window is created with the form and reused, so it keeps its state between
        /// openings.
        /// </summary>
        private FormFind frmFind = new FormFind();
        /// <summary>
        /// Character table used by every check and by the status bar; it stays empty until Load
        /// calls LoadTable.
        /// </summary>
        private KCheck.KCheckTable kct = new KCheck.KCheckTable();
        /// <summary>
        /// Current check condition; it is replaced by a new copy when the condition dialog returns
        /// OK.
        /// </summary>
        private KCCondition cond = new KCCondition();
        /// <summary>
        /// Settings such as colours, font and file type; Load replaces this default instance with
        /// the loaded one.
        /// </summary>
        private KCConfig config = new KCConfig();
        /// <summary>
        /// Working directory at start-up, put back when the form closes.
        /// </summary>
        private string originalCurrentDirectory;
        /// <summary>
        /// Path of the open file; an empty string means the document is untitled, so saving asks
        /// for a name.
        /// </summary>
        private string FilePath = "";
        /// <summary>
        /// Search settings shared with the find window, which reads them in Init and writes them
        /// back through SetFindParams.
        /// </summary>
        public FindParams findParams = new FindParams();
        private FormPickedup frmPickedup = new FormPickedup();
        /// <summary>
        /// Snapshot of the text at the last new, open, sample or save; IsTextChanged compares the
        /// current text with it.
        /// </summary>
        private string FirstText = "";

        /// <summary>
        /// Copies the fields into the existing instance rather than swapping the reference, so the
        /// find window's object and this one stay separate.
        /// </summary>
        public void SetFindParams(FindParams param)
        {
            this.findParams.Set(param);
        }

        /// <summary>
        /// 検索と置換
        /// </summary>
        public void Find()
        {
            // The find window is modeless, so a second request only brings the open one to the
            // front instead of reinitialising it.
            if (frmFind.Visible)
            {
                frmFind.Focus();
                return;
            }
            frmFind.mainForm = this;
            frmFind.Init(findParams);
            frmFind.Show();
        }

        /// <summary>
        /// 検索実行
        /// </summary>
        public void DoFind()
        {
            // Sends the search in the direction stored in the shared parameters; DoReplace calls
            // this to move to the next match after a replacement.
            if (findParams.Upward)
                this.FindPrev();
            else
                this.FindNext();
        }

        /// <summary>
        /// 前を検索
        /// </summary>
        private void FindPrev()
        {
            // Nothing is searched when there is no text to find and no condition search has been
            // requested.
            if ((findParams.Text == "") && (findParams.CheckedFlag == false))
                return;
            // The search starts from the character just before the caret, so a match selected at
            // SelectionStart is not found again and repeated calls walk backwards.
            int orgPos = rtxMain.SelectionStart;
            int pos = orgPos - 1;
            mnuMain.Focus();
            if (findParams.CheckedFlag == true)
            {
                // In condition mode, each UTF-16 unit is tested one at a time, moving towards the
                // start, until one passes the check.
                for (; pos >= 0; pos--)
                {
                    if (CheckForFind(pos) == true)
                    {
                        rtxMain.Select(pos, 1);
                        rtxMain.Focus();
                        break;
                    }
                }
                // When the loop runs past index 0 nothing matched, so the caret is put back where
                // it was and nothing is selected.
                if (pos < 0)
                    rtxMain.Select(orgPos, 0);

            }
            else
            {
                // Only the text up to and including pos is searched, so LastIndexOf returns the
                // last match that ends at or before the caret. With the caret at 0, pos is -1 and
                // the substring is empty.
                string strRest = rtxMain.Text.Substring(0, pos + 1);
                int posText = strRest.LastIndexOf(findParams.Text);
                if (posText >= 0)
                {
                    rtxMain.SelectionStart = posText;
                    rtxMain.SelectionLength = findParams.Text.Length;
                    rtxMain.Focus();
                }
                else
                    rtxMain.Select(orgPos, 0);

            }
            rtxMain.Focus();
        }

        /// <summary>
        /// 次を検索
        /// </summary>
        private void FindNext()
        {
            if ((findParams.Text == "") && (findParams.CheckedFlag == false))
                return;
            // The search starts after the current selection, so repeated calls move forward: a
            // selection at 10 with length 3 starts the next search at 13.
            int orgPos = rtxMain.SelectionStart + rtxMain.SelectedText.Length;
            int pos = orgPos;
            mnuMain.Focus();
            if (findParams.CheckedFlag == true)
            {
                for (; pos < rtxMain.Text.Length; pos++)
                {
                    if (CheckForFind(pos) == true)
                    {
                        rtxMain.Select(pos, 1);
                        rtxMain.Focus();
                        break;
                    }
                }
                if (pos >= rtxMain.Text.Length)
                    rtxMain.Select(orgPos, 0);

            }
            else
            {
                // IndexOf works on the remaining text, so its result is relative and pos is added
                // back when the match is selected.
                string strRest = rtxMain.Text.Substring(pos);
                int posText = strRest.IndexOf(findParams.Text);
                if (posText >= 0)
                {
                    rtxMain.SelectionStart = pos + posText;
                    rtxMain.SelectionLength = findParams.Text.Length;
                    rtxMain.Focus();
                }
                else
                    rtxMain.Select(orgPos, 0);

            }
            rtxMain.Focus();
        }

        /// <summary>
        /// 検索のためのチェック
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        private bool CheckForFind(int pos)
        {
            // Tests one UTF-16 unit at pos against the current condition and the table; both
            // searches and Replace All use this.
            string s = rtxMain.Text.Substring(pos, 1);
            return cond.Check(s, kct);
        }

        /// <summary>
        /// 置換実行
        /// </summary>
        public void DoReplace()
        {
            // Replaces the match under the selection (or the next one) and then moves on to the
            // following match, using the same empty-input rule as the searches.
            if ((findParams.Text == "") && (findParams.CheckedFlag == false))
                return;
            int posFind;
            if (findParams.Upward == true)
            {
                // For an upward search the caret is collapsed to the end of the current selection,
                // so FindPrev can find that same selection again when it is a match.
                posFind = rtxMain.SelectionStart + rtxMain.SelectionLength;
                rtxMain.Select(rtxMain.SelectionStart + rtxMain.SelectionLength, 0);
                this.FindPrev();
            }
            else
            {
                // For a downward search the caret is collapsed to the start of the selection, so
                // FindNext begins with the selected text itself.
                posFind = rtxMain.SelectionStart;
                rtxMain.Select(rtxMain.SelectionStart, 0);
                this.FindNext();
            }
            // A non-empty selection means the search found a match; FindPrev and FindNext leave an
            // empty selection when they find none.
            if (rtxMain.SelectionLength > 0)
            {
                // The caret after replacing is set so the next search skips the new text. Going
                // up, it stays at the match start. Going down, it moves past the inserted text: a
                // match at 20 with a 3-character replacement gives 23.
                if (findParams.Upward == true)
                    posFind = rtxMain.SelectionStart;
                else
                    posFind = rtxMain.SelectionStart + findParams.ReplaceText.Length;
                this.ReplaceText(rtxMain.SelectionStart, rtxMain.SelectionLength, true);
                rtxMain.Select(posFind, 0);
                this.DoFind();
            }
            else
            {
                // With no match, the caret goes back to the edge of the original selection.
                rtxMain.Select(posFind, 0);
            }
        }

        /// <summary>
        /// すべて置換
        /// </summary>
        public void DoReplaceAll()
        {
            // Literal mode replaces every occurrence in one string Replace on the whole text.
            // Condition mode walks the text one character at a time and may show a progress
            // dialog.
            if ((findParams.Text == "") && (findParams.CheckedFlag == false))
                return;
            // WorkingFlag keeps the text and selection handlers from running on every intermediate
            // change.
            WorkingFlag = true;
            this.Cursor = Cursors.WaitCursor;
            if (findParams.CheckedFlag == false)
            {
                rtxMain.SelectAll();
                // Replaced text is reset to white background and black text so that check
                // colouring does not carry over onto it.
                rtxMain.SelectionBackColor = System.Drawing.Color.White;
                rtxMain.SelectionColor = System.Drawing.Color.Black;
                rtxMain.SelectedText = rtxMain.SelectedText.Replace(findParams.Text, findParams.ReplaceText);
                rtxMain.Select(0, 0);

            }
            else
            {
                int posAll = 0;
                int all = rtxMain.Text.Length;
                // A progress dialog appears only when, after one second, less than a quarter of
                // the loop steps are done, so it is kept for long runs. For 40000 characters the
                // limit is 10000 steps: 8000 steps after a second opens the dialog, while 12000
                // never does.
                int largeFileLength = all / 4;
                ProgressDialog prog = null;
                int startTime = System.Environment.TickCount;
                // The length is read again on each pass because replacements change it.
                for (int posText = 0; posText < rtxMain.Text.Length; )
                { 
                    if (CheckForFind(posText) == true)
                    {
                        ReplaceText(posText, 1, false);
                        // Skipping past the inserted text keeps its own characters from being
                        // tested. With an empty replacement, posText stays put and the character
                        // that moved into that place is tested next.
                        posText += findParams.ReplaceText.Length;
                    }
                    else 
                        posText++;
                    // posAll counts loop steps, not text positions, so the progress value is
                    // capped at the maximum set from the original length.
                    posAll++;
                    if (prog != null)
                    {
                        if (prog.Canceled == true)
                            break;
                        if (posAll <= all)
                            prog.Value = posAll;
                    }
                    else
                    {
                        if ((posAll < largeFileLength) && (System.Environment.TickCount - startTime > 1000))
                        {
                            prog = new ProgressDialog();
                            prog.Title = "全て置換";
                            prog.Message = "置換実行中です。";
                            prog.Minimum = 0;
                            prog.Maximum = all;
                            prog.Value = posAll;
                            prog.Show(this);
                        }
                    }
                }
                if (prog != null)
                {                 
                    prog.Close();
                }
                    // Replacing through the Text property drops the formatting, so the whole text
                    // is reset to plain colours afterwards.
                    rtxMain.SelectAll();
                    rtxMain.SelectionBackColor = System.Drawing.Color.White;
                    rtxMain.SelectionColor = System.Drawing.Color.Black;
                    rtxMain.Select(0, 0);
            }
            this.Cursor = Cursors.Default;
            WorkingFlag = false;
        }

        /// <summary>
        /// 評価対象の文字を検索文字列で置換する。
        /// SelectMode==trueならRTFの装飾を維持する
        /// </summary>
        /// <param name="Start"></param>
        /// <param name="Length"></param>
        /// <param name="SelectMode"></param>
        private void ReplaceText(int Start, int Length, bool SelectMode)
        {
            // Selection mode edits only the selected range, so the formatting elsewhere in the
            // rich text is kept. The other mode rewrites the whole Text, which is faster in a loop
            // but loses the formatting.
            if (SelectMode == true)
            {
                rtxMain.Select(Start, Length);
                rtxMain.SelectionBackColor = System.Drawing.Color.White;
                rtxMain.SelectionColor = System.Drawing.Color.Black;
                // Removing the whole selection leaves an empty selection at Start. The next line
                // then inserts the replacement there, so the replacement takes the place of the
                // match.
                rtxMain.SelectedText = rtxMain.SelectedText.Remove(0, Length);
                rtxMain.SelectedText = rtxMain.SelectedText.Insert(0, findParams.ReplaceText);
            }
            else
            {
                rtxMain.Text = rtxMain.Text.Remove(Start, Length);
                rtxMain.Text = rtxMain.Text.Insert(Start, findParams.ReplaceText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, tool bar, info panel, status bar, editor and context menu, and
        /// connects each item's Click to the handlers below, along with the editor's selection,
        /// mouse and text events and the form's Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSample = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSample1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSample2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNormalFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepView = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewPickedup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDoCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepCheck = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.rtxMain = new System.Windows.Forms.RichTextBox();
            this.lblCondition = new System.Windows.Forms.Label();
            this.staMain = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tolMain = new System.Windows.Forms.ToolStrip();
            this.tolNew = new System.Windows.Forms.ToolStripButton();
            this.tolOpen = new System.Windows.Forms.ToolStripButton();
            this.tolSave = new System.Windows.Forms.ToolStripButton();
            this.tolSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tolSearchPrev = new System.Windows.Forms.ToolStripButton();
            this.tolSearchNext = new System.Windows.Forms.ToolStripButton();
            this.tolSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tolNormalFont = new System.Windows.Forms.ToolStripButton();
            this.tolSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tolDoCheck = new System.Windows.Forms.ToolStripButton();
            this.tolCondition = new System.Windows.Forms.ToolStripButton();
            this.tolSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tolOption = new System.Windows.Forms.ToolStripButton();
            this.tolHelp = new System.Windows.Forms.ToolStripButton();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.popMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.popCut = new System.Windows.Forms.ToolStripMenuItem();
            this.popCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.popPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.staMain.SuspendLayout();
            this.tolMain.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.popMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuCheck,
            this.mnuTool,
            this.mnuHelp});
            this.mnuMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(624, 26);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewFile,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuSepFile1,
            this.mnuSample,
            this.mnuSepFile2,
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(85, 22);
            this.mnuFile.Text = "ファイル(&F)";
            // 
            // mnuNewFile
            // 
            this.mnuNewFile.Image = global::KChecker.Properties.Resources.file_bl_w;
            this.mnuNewFile.Name = "mnuNewFile";
            this.mnuNewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNewFile.Size = new System.Drawing.Size(202, 22);
            this.mnuNewFile.Text = "新規作成(&N)";
            this.mnuNewFile.Click += new System.EventHandler(this.mnuNewFile_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Image = global::KChecker.Properties.Resources.fol_op_y;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Size = new System.Drawing.Size(202, 22);
            this.mnuOpen.Text = "開く(&O)...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Image = global::KChecker.Properties.Resources.save_b;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(202, 22);
            this.mnuSave.Text = "上書き保存(&S)";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(202, 22);
            this.mnuSaveAs.Text = "名前を付けて保存(&A)...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuSepFile1
            // 
            this.mnuSepFile1.Name = "mnuSepFile1";
            this.mnuSepFile1.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuSample
            // 
            this.mnuSample.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSample1,
            this.mnuSample2});
            this.mnuSample.Name = "mnuSample";
            this.mnuSample.Size = new System.Drawing.Size(202, 22);
            this.mnuSample.Text = "漢字分類の表示(&V)";
            // 
            // mnuSample1
            // 
            this.mnuSample1.Name = "mnuSample1";
            this.mnuSample1.Size = new System.Drawing.Size(166, 22);
            this.mnuSample1.Text = "級別分類(&A)";
            this.mnuSample1.Click += new System.EventHandler(this.mnuSample1_Click);
            // 
            // mnuSample2
            // 
            this.mnuSample2.Name = "mnuSample2";
            this.mnuSample2.Size = new System.Drawing.Size(166, 22);
            this.mnuSample2.Text = "その他の分類(&B)";
            this.mnuSample2.Click += new System.EventHandler(this.mnuSample2_Click);
            // 
            // mnuSepFile2
            // 
            this.mnuSepFile2.Name = "mnuSepFile2";
            this.mnuSepFile2.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(202, 22);
            this.mnuQuit.Text = "終了(&X)";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFind,
            this.mnuSearchPrev,
            this.mnuSearchNext,
            this.toolStripMenuItem1,
            this.mnuNormalFont});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuEdit.Size = new System.Drawing.Size(61, 22);
            this.mnuEdit.Text = "編集(&E)";
            // 
            // mnuFind
            // 
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuFind.Size = new System.Drawing.Size(227, 22);
            this.mnuFind.Text = "検索と置換(&F)...";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // mnuSearchPrev
            // 
            this.mnuSearchPrev.Image = global::KChecker.Properties.Resources.search_up_b;
            this.mnuSearchPrev.Name = "mnuSearchPrev";
            this.mnuSearchPrev.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.mnuSearchPrev.Size = new System.Drawing.Size(227, 22);
            this.mnuSearchPrev.Text = "前を検索";
            this.mnuSearchPrev.Click += new System.EventHandler(this.mnuSearchPrev_Click);
            // 
            // mnuSearchNext
            // 
            this.mnuSearchNext.Image = global::KChecker.Properties.Resources.search_down_b;
            this.mnuSearchNext.Name = "mnuSearchNext";
            this.mnuSearchNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuSearchNext.Size = new System.Drawing.Size(227, 22);
            this.mnuSearchNext.Text = "次を検索";
            this.mnuSearchNext.Click += new System.EventHandler(this.mnuSearchNext_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(224, 6);
            // 
            // mnuNormalFont
            // 
            this.mnuNormalFont.Image = global::KChecker.Properties.Resources.file_reload_b;
            this.mnuNormalFont.Name = "mnuNormalFont";
            this.mnuNormalFont.Size = new System.Drawing.Size(227, 22);
            this.mnuNormalFont.Text = "標準のフォントで再表示(&N)";
            this.mnuNormalFont.Click += new System.EventHandler(this.mnuNormalFont_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewToolBar,
            this.mnuViewInfo,
            this.mnuViewStatusBar,
            this.mnuSepView,
            this.mnuViewPickedup});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(62, 22);
            this.mnuView.Text = "表示(&V)";
            // 
            // mnuViewToolBar
            // 
            this.mnuViewToolBar.Checked = true;
            this.mnuViewToolBar.CheckOnClick = true;
            this.mnuViewToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewToolBar.Name = "mnuViewToolBar";
            this.mnuViewToolBar.Size = new System.Drawing.Size(223, 22);
            this.mnuViewToolBar.Text = "ツールバー(&T)";
            this.mnuViewToolBar.Click += new System.EventHandler(this.mnuToolBar_Click);
            // 
            // mnuViewInfo
            // 
            this.mnuViewInfo.Checked = true;
            this.mnuViewInfo.CheckOnClick = true;
            this.mnuViewInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewInfo.Name = "mnuViewInfo";
            this.mnuViewInfo.Size = new System.Drawing.Size(223, 22);
            this.mnuViewInfo.Text = "チェック条件(&C)";
            this.mnuViewInfo.Click += new System.EventHandler(this.mnuViewInfo_Click);
            // 
            // mnuViewStatusBar
            // 
            this.mnuViewStatusBar.Checked = true;
            this.mnuViewStatusBar.CheckOnClick = true;
            this.mnuViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewStatusBar.Name = "mnuViewStatusBar";
            this.mnuViewStatusBar.Size = new System.Drawing.Size(223, 22);
            this.mnuViewStatusBar.Text = "ステータスバー(&S)";
            this.mnuViewStatusBar.Click += new System.EventHandler(this.mnuStatusBar_Click);
            // 
            // mnuSepView
            // 
            this.mnuSepView.Name = "mnuSepView";
            this.mnuSepView.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuViewPickedup
            // 
            this.mnuViewPickedup.CheckOnClick = true;
            this.mnuViewPickedup.Name = "mnuViewPickedup";
            this.mnuViewPickedup.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnuViewPickedup.Size = new System.Drawing.Size(223, 22);
            this.mnuViewPickedup.Text = "チェックされた文字(&P)";
            this.mnuViewPickedup.Click += new System.EventHandler(this.mnuViewPickedup_Click);
            // 
            // mnuCheck
            // 
            this.mnuCheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDoCheck,
            this.mnuSepCheck,
            this.mnuSetCondition});
            this.mnuCheck.Name = "mnuCheck";
            this.mnuCheck.Size = new System.Drawing.Size(86, 22);
            this.mnuCheck.Text = "チェック(&C)";
            // 
            // mnuDoCheck
            // 
            this.mnuDoCheck.Image = global::KChecker.Properties.Resources.file_check_b;
            this.mnuDoCheck.Name = "mnuDoCheck";
            this.mnuDoCheck.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuDoCheck.Size = new System.Drawing.Size(188, 22);
            this.mnuDoCheck.Text = "チェック実行(&C)";
            this.mnuDoCheck.Click += new System.EventHandler(this.mnuDoCheck_Click);
            // 
            // mnuSepCheck
            // 
            this.mnuSepCheck.Name = "mnuSepCheck";
            this.mnuSepCheck.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuSetCondition
            // 
            this.mnuSetCondition.Image = global::KChecker.Properties.Resources.file_prop_b;
            this.mnuSetCondition.Name = "mnuSetCondition";
            this.mnuSetCondition.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mnuSetCondition.Size = new System.Drawing.Size(188, 22);
            this.mnuSetCondition.Text = "条件設定(&S)...";
            this.mnuSetCondition.Click += new System.EventHandler(this.mnuSetCondition_Click);
            // 
            // mnuTool
            // 
            this.mnuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOption});
            this.mnuTool.Name = "mnuTool";
            this.mnuTool.Size = new System.Drawing.Size(74, 22);
            this.mnuTool.Text = "ツール(&T)";
            // 
            // mnuOption
            // 
            this.mnuOption.Image = global::KChecker.Properties.Resources.property_y;
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new System.Drawing.Size(167, 22);
            this.mnuOption.Text = "オプション(&O)...";
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowHelp,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(75, 22);
            this.mnuHelp.Text = "ヘルプ(&H)";
            // 
            // mnuShowHelp
            // 
            this.mnuShowHelp.Image = global::KChecker.Properties.Resources.help_p;
            this.mnuShowHelp.Name = "mnuShowHelp";
            this.mnuShowHelp.Size = new System.Drawing.Size(190, 22);
            this.mnuShowHelp.Text = "ヘルプの表示(&H)";
            this.mnuShowHelp.Click += new System.EventHandler(this.mnuShowHelp_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(190, 22);
            this.mnuAbout.Text = "バージョン情報(&A)...";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // rtxMain
            // 
            this.rtxMain.AcceptsTab = true;
            this.rtxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxMain.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rtxMain.HideSelection = false;
            this.rtxMain.Location = new System.Drawing.Point(0, 0);
            this.rtxMain.Name = "rtxMain";
            this.rtxMain.Size = new System.Drawing.Size(624, 341);
            this.rtxMain.TabIndex = 0;
            this.rtxMain.Text = "";
            this.rtxMain.SelectionChanged += new System.EventHandler(this.rtxMain_SelectionChanged);
            this.rtxMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxMain_MouseDown);
            this.rtxMain.TextChanged += new System.EventHandler(this.rtxMain_TextChanged);
            // 
            // lblCondition
            // 
            this.lblCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCondition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCondition.Location = new System.Drawing.Point(0, 0);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(624, 29);
            this.lblCondition.TabIndex = 0;
            this.lblCondition.Text = "（条件）";
            this.lblCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // staMain
            // 
            this.staMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.staMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.staMain.Location = new System.Drawing.Point(0, 421);
            this.staMain.Name = "staMain";
            this.staMain.Size = new System.Drawing.Size(624, 22);
            this.staMain.TabIndex = 2;
            this.staMain.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tolMain
            // 
            this.tolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tolNew,
            this.tolOpen,
            this.tolSave,
            this.tolSep1,
            this.tolSearchPrev,
            this.tolSearchNext,
            this.tolSep2,
            this.tolNormalFont,
            this.tolSep3,
            this.tolDoCheck,
            this.tolCondition,
            this.tolSep4,
            this.tolOption,
            this.tolHelp});
            this.tolMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tolMain.Location = new System.Drawing.Point(0, 26);
            this.tolMain.Name = "tolMain";
            this.tolMain.Size = new System.Drawing.Size(624, 25);
            this.tolMain.TabIndex = 1;
            this.tolMain.Text = "toolStrip1";
            // 
            // tolNew
            // 
            this.tolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolNew.Image = global::KChecker.Properties.Resources.file_bl_w;
            this.tolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolNew.Name = "tolNew";
            this.tolNew.Size = new System.Drawing.Size(23, 20);
            this.tolNew.Text = "新規作成";
            this.tolNew.ToolTipText = "新規作成";
            this.tolNew.Click += new System.EventHandler(this.tolNew_Click);
            // 
            // tolOpen
            // 
            this.tolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolOpen.Image = global::KChecker.Properties.Resources.fol_op_y;
            this.tolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolOpen.Name = "tolOpen";
            this.tolOpen.Size = new System.Drawing.Size(23, 20);
            this.tolOpen.Text = "開く";
            this.tolOpen.Click += new System.EventHandler(this.tolOpen_Click);
            // 
            // tolSave
            // 
            this.tolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolSave.Image = global::KChecker.Properties.Resources.save_b;
            this.tolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolSave.Name = "tolSave";
            this.tolSave.Size = new System.Drawing.Size(23, 20);
            this.tolSave.Text = "保存";
            this.tolSave.Click += new System.EventHandler(this.tolSave_Click);
            // 
            // tolSep1
            // 
            this.tolSep1.Name = "tolSep1";
            this.tolSep1.Size = new System.Drawing.Size(6, 23);
            // 
            // tolSearchPrev
            // 
            this.tolSearchPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolSearchPrev.Image = global::KChecker.Properties.Resources.search_up_b;
            this.tolSearchPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolSearchPrev.Name = "tolSearchPrev";
            this.tolSearchPrev.Size = new System.Drawing.Size(23, 20);
            this.tolSearchPrev.Text = "＜";
            this.tolSearchPrev.ToolTipText = "前を検索";
            this.tolSearchPrev.Click += new System.EventHandler(this.tolSearchPrev_Click);
            // 
            // tolSearchNext
            // 
            this.tolSearchNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolSearchNext.Image = global::KChecker.Properties.Resources.search_down_b;
            this.tolSearchNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolSearchNext.Name = "tolSearchNext";
            this.tolSearchNext.Size = new System.Drawing.Size(23, 20);
            this.tolSearchNext.Text = "＞";
            this.tolSearchNext.ToolTipText = "次を検索";
            this.tolSearchNext.Click += new System.EventHandler(this.tolSearchNext_Click);
            // 
            // tolSep2
            // 
            this.tolSep2.Name = "tolSep2";
            this.tolSep2.Size = new System.Drawing.Size(6, 23);
            // 
            // tolNormalFont
            // 
            this.tolNormalFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolNormalFont.Image = global::KChecker.Properties.Resources.file_reload_b;
            this.tolNormalFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolNormalFont.Name = "tolNormalFont";
            this.tolNormalFont.Size = new System.Drawing.Size(23, 20);
            this.tolNormalFont.Text = "標準のフォントで再表示";
            this.tolNormalFont.Click += new System.EventHandler(this.tolNormalFont_Click);
            // 
            // tolSep3
            // 
            this.tolSep3.Name = "tolSep3";
            this.tolSep3.Size = new System.Drawing.Size(6, 23);
            // 
            // tolDoCheck
            // 
            this.tolDoCheck.Image = global::KChecker.Properties.Resources.file_check_b;
            this.tolDoCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolDoCheck.Name = "tolDoCheck";
            this.tolDoCheck.Size = new System.Drawing.Size(76, 22);
            this.tolDoCheck.Text = "チェック";
            this.tolDoCheck.Click += new System.EventHandler(this.tolDoCheck_Click);
            // 
            // tolCondition
            // 
            this.tolCondition.Image = global::KChecker.Properties.Resources.file_prop_b;
            this.tolCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolCondition.Name = "tolCondition";
            this.tolCondition.Size = new System.Drawing.Size(76, 22);
            this.tolCondition.Text = "条件設定";
            this.tolCondition.Click += new System.EventHandler(this.tolCondition_Click);
            // 
            // tolSep4
            // 
            this.tolSep4.Name = "tolSep4";
            this.tolSep4.Size = new System.Drawing.Size(6, 23);
            // 
            // tolOption
            // 
            this.tolOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolOption.Image = global::KChecker.Properties.Resources.property_y;
            this.tolOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolOption.Name = "tolOption";
            this.tolOption.Size = new System.Drawing.Size(23, 20);
            this.tolOption.Text = "オプション";
            this.tolOption.Click += new System.EventHandler(this.tolOption_Click);
            // 
            // tolHelp
            // 
            this.tolHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tolHelp.Image = global::KChecker.Properties.Resources.help_p;
            this.tolHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tolHelp.Name = "tolHelp";
            this.tolHelp.Size = new System.Drawing.Size(23, 20);
            this.tolHelp.Text = "ヘルプ";
            this.tolHelp.Click += new System.EventHandler(this.tolHelp_Click);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lblCondition);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 51);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(624, 29);
            this.pnlInfo.TabIndex = 11;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.rtxMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 80);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(624, 341);
            this.pnlMain.TabIndex = 12;
            // 
            // popMain
            // 
            this.popMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popCheck,
            this.toolStripSeparator1,
            this.popCut,
            this.popCopy,
            this.popPaste});
            this.popMain.Name = "popMain";
            this.popMain.Size = new System.Drawing.Size(143, 98);
            // 
            // popCheck
            // 
            this.popCheck.Image = global::KChecker.Properties.Resources.file_check_b;
            this.popCheck.Name = "popCheck";
            this.popCheck.Size = new System.Drawing.Size(142, 22);
            this.popCheck.Text = "チェック(&C)";
            this.popCheck.Click += new System.EventHandler(this.popCheck_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // popCut
            // 
            this.popCut.Name = "popCut";
            this.popCut.Size = new System.Drawing.Size(142, 22);
            this.popCut.Text = "切り取り(&T)";
            this.popCut.Click += new System.EventHandler(this.popCut_Click);
            // 
            // popCopy
            // 
            this.popCopy.Name = "popCopy";
            this.popCopy.Size = new System.Drawing.Size(142, 22);
            this.popCopy.Text = "コピー(&Y)";
            this.popCopy.Click += new System.EventHandler(this.popCopy_Click);
            // 
            // popPaste
            // 
            this.popPaste.Name = "popPaste";
            this.popPaste.Size = new System.Drawing.Size(142, 22);
            this.popPaste.Text = "貼り付け(&P)";
            this.popPaste.Click += new System.EventHandler(this.popPaste_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 443);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.tolMain);
            this.Controls.Add(this.staMain);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FormMain";
            this.Text = "KChecker";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.staMain.ResumeLayout(false);
            this.staMain.PerformLayout();
            this.tolMain.ResumeLayout(false);
            this.tolMain.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.popMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private RichTextBox rtxMain;
        private Label lblCondition;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuQuit;
        private ToolStripMenuItem mnuSearchNext;
        private ToolStripMenuItem mnuSearchPrev;
        private ToolStripMenuItem mnuCheck;
        private ToolStripMenuItem mnuSetCondition;
        private ToolStripMenuItem mnuDoCheck;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuAbout;
        private StatusStrip staMain;
        private ToolStripStatusLabel lblStatus;
        private ToolStripMenuItem mnuNewFile;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStrip tolMain;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripSeparator mnuSepFile1;
        private ToolStripSeparator mnuSepCheck;
        private ToolStripButton tolNew;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuViewToolBar;
        private ToolStripMenuItem mnuViewStatusBar;
        private Panel pnlInfo;
        private Panel pnlMain;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuNormalFont;
        private ToolStripButton tolOpen;
        private ToolStripButton tolSave;
        private ToolStripSeparator tolSep1;
        private ToolStripButton tolSearchPrev;
        private ToolStripButton tolSearchNext;
        private ToolStripSeparator tolSep2;
        private ToolStripButton tolNormalFont;
        private ToolStripSeparator tolSep3;
        private ToolStripButton tolDoCheck;
        private ToolStripButton tolCondition;
        private ToolStripSeparator tolSep4;
        private ToolStripButton tolHelp;
        private ToolStripMenuItem mnuViewInfo;
        private ToolStripMenuItem mnuTool;
        private ToolStripMenuItem mnuOption;
        private ToolStripButton tolOption;
        private ToolStripSeparator mnuSepFile2;
        private ToolStripMenuItem mnuSample;
        private ToolStripMenuItem mnuSample1;
        private ToolStripMenuItem mnuSample2;
        private ToolStripMenuItem mnuShowHelp;
        private ToolStripSeparator mnuSepView;
        private ToolStripMenuItem mnuViewPickedup;
        private ToolStripMenuItem mnuFind;
        private ContextMenuStrip popMain;
        private ToolStripMenuItem popCopy;
        private ToolStripMenuItem popCut;
        private ToolStripMenuItem popPaste;
        private ToolStripMenuItem popCheck;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// メインウィンドウクラス
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コードページ値を返す
        /// </summary>
        private int codepage
        {
            // 65001 is UTF-8 and 932 is the Japanese Shift_JIS code page; every file other than
            // UTF-8 is read and written with 932, and the condition dialog gets the same value.
            get
            {
                if (config.filetype == KCConfig.FileType.UTF8)
                    return 65001;
                else
                    return 932;
            }
        }

        /// <summary>
        /// タイトルをセットする
        /// </summary>
        private void SetTitle()
        {
            string title;
            // The title shows the file name only, or "(無題)" when untitled, and ends with " *"
            // while the text differs from the snapshot.
            if (FilePath == "")
                title = "(無題)";
            else
                title = Path.GetFileName(FilePath);
            title += " - KChecker";
            if (IsTextChanged() == true)
                title += " *";
            this.Text = title;
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        private void NewFile()
        {
            // QuerySave may save the current document; only Cancel stops the new document.
            if (QuerySave() == DialogResult.Cancel)
                return;
            rtxMain.Text = "";
            FilePath = "";
            FirstText = rtxMain.Text;
            SetTitle();
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void SelectOpenFile()
        {
            if (QuerySave() == DialogResult.Cancel)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // FirstText and FilePath are updated only after a successful read, so a failed
                // open keeps the old path while the box holds whatever was loaded before the
                // error.
                if (OpenFile(dlg.FileName) == true)
                {
                    FirstText = rtxMain.Text;
                    FilePath = dlg.FileName;
                    SetTitle();
                }
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private bool OpenFile(string FileName)
        {
            bool flag = false;
            try
            {
                // The encoding comes from the file-type setting, not from the file, so a UTF-8
                // file read with code page 932 shows garbled characters.
                using (StreamReader reader = new StreamReader(FileName, System.Text.Encoding.GetEncoding(codepage)))
                {
                    rtxMain.Clear();
                    rtxMain.Text = reader.ReadToEnd();
                    flag = true;
                }

            }
            catch (Exception e)
            {
                // Any failure is reported with the exception text and leaves the flag false for
                // the caller.
                ErrorMessageBox.ShowMessageBox("ファイルが開けませんでした。", "エラー", MessageBoxIcon.Error, e.ToString());
            }
            return flag;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveFilePre()
        {
            // Save overwrites a known path directly and goes through the Save As dialog for an
            // untitled document.
            if (FilePath != "")
                SaveFile();
            else
                SelectSaveFile();
        }
 
        /// <summary>
        /// 別名で保存
        /// </summary>
        /// <returns></returns>
        private bool SelectSaveFile()
        {
            bool flag = false;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "txt";
            // The dialog starts with the current file name, which is empty for an untitled
            // document.
            dlg.FileName = Path.GetFileName(FilePath);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The path and title change as soon as a name is chosen, before the write; if the
                // write fails, the new path is kept.
                FilePath = dlg.FileName;
                SetTitle();
                flag = SaveFile();
            }
            return flag;
        }
 
        /// <summary>
        /// 保存実行
        /// </summary>
        /// <returns></returns>
        private bool SaveFile()
        {
            bool flag = false;
            try
            {
                using (StreamWriter writer = new StreamWriter(FilePath, false, System.Text.Encoding.GetEncoding(codepage)))
                {
                    writer.Write(rtxMain.Text);
                    writer.Flush();
                    writer.Close();
                }
                // The snapshot is updated only after the write completes, so the edited mark goes
                // away only when the save succeeds.
                flag = true;
                FirstText = rtxMain.Text;
                SetTitle();

            }
            catch (Exception e)
            {
                ErrorMessageBox.ShowMessageBox("ファイルを保存できませんでした。", "エラー", MessageBoxIcon.Error, e.ToString());
            }
            return flag;
        }

        /// <summary>
        /// 保存するか確認
        /// </summary>
        /// <returns></returns>
        private DialogResult QuerySave()
        {
            // Returns OK without asking when nothing has changed. No is passed back unchanged, so
            // callers go on and discard the edits. A save that is cancelled or fails turns into
            // Cancel.
            if (IsTextChanged() == false)
                return DialogResult.OK;
            string title = Path.GetFileName(FilePath);
            bool newFlag;
            // An empty file name means the document has never been saved, so Save As is needed
            // instead of an overwrite.
            if (title != "")
                newFlag = false;
            else
            {
                newFlag = true;
                title = "(無題)";
            }
            DialogResult res = MessageBox.Show(title + "は編集されています。保存しますか?", "保存確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res != DialogResult.Yes)
                return res;
            if (newFlag == true)
            {
                if (SelectSaveFile() == false)
                    return DialogResult.Cancel;
            }
            else if (SaveFile() == false)
                return DialogResult.Cancel;
            FirstText = rtxMain.Text;
            SetTitle();
            return DialogResult.OK;
        }

        /// <summary>
        /// 編集されているか
        /// </summary>
        /// <returns></returns>
        public bool IsTextChanged()
        {
            // Compares the text itself, so editing the text back to the snapshot also clears the
            // edited state.
            return (FirstText != rtxMain.Text);
        }

		/// <summary>
		/// Set during bulk changes to stop the TextChanged and SelectionChanged handlers from
		/// updating the title and status bar on every intermediate step.
		/// </summary>
		private bool WorkingFlag = false;

		/// <summary>
        /// テキストが変更されたらタイトルバーに反映させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtxMain_TextChanged(
            object sender,
            EventArgs e
        )
        {
            if (WorkingFlag == true)
                return;
            RichTextBox txBox = (RichTextBox)sender;
            // Only edits made while the box has focus refresh the title; code that sets the text
            // calls SetTitle itself.
            if (txBox.Focused == true)
                SetTitle();
         }

        private void frmMain_Load(
            object sender,
            EventArgs e
        )
        {
			originalCurrentDirectory = Directory.GetCurrentDirectory();
            // The working directory is moved to the system folder, where there is one (Mono has
            // none), while the form runs and put back on close.
            string systemFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            if (systemFolder != "")
                Directory.SetCurrentDirectory(systemFolder);

            // The configuration is loaded first, because the picked-up window's font comes from
            // it.
            config = KCConfig.Load();
            frmPickedup.SetFont(config.NormalFont);
            frmPickedup.mnuViewPickedup = mnuViewPickedup;
            // The table must be loaded and the condition initialised before any check runs;
            // CheckInit is called again each time the condition is replaced.
            kct.LoadTable();
            cond.EasyFlag = true;
            cond.CheckInit();
            lblCondition.Text = cond.TextExp;
			WorkingFlag = false;
			rtxMain.AllowDrop = true;
			rtxMain.DragEnter += new DragEventHandler(rtxMain_DragEnter);
			rtxMain.DragDrop += new DragEventHandler(rtxMain_DragDrop);
            SetTitle();

        }

		//ファイルのドロップを受け付ける（効果を設定しないとDragDropが起きない）
		private void rtxMain_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}

		private void rtxMain_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The save prompt comes before the file list is read, so cancelling leaves the
                // current document untouched.
                if (QuerySave() == DialogResult.Cancel)
                    return;
 				string[] FileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				if (FileName.Length > 0)
				{
					// Only the first of several dropped files is opened.
					if ( OpenFile(FileName[0]))
					{
						FirstText = rtxMain.Text;
						FilePath = FileName[0];
						SetTitle();
					}
				}
            }
        }
 
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling the save prompt keeps the window open. Otherwise the settings are saved,
			// the picked-up window is ended and the start-up directory is restored.
			if (QuerySave() == DialogResult.Cancel)
			{
				e.Cancel = true;
			}
			else
			{
				config.Save();
				frmPickedup.Terminate();
			 	Directory.SetCurrentDirectory(originalCurrentDirectory);
			}
		}

		private void rtxMain_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Paste is enabled only when the clipboard holds text. The menu is shown first and
				// then moved to the pointer position.
				popPaste.Enabled = Clipboard.ContainsText();
				popMain.Show();
				popMain.Left = Control.MousePosition.X;
				popMain.Top = Control.MousePosition.Y;
			}
		}

		private void mnuNewFile_Click(object sender, EventArgs e)
		{
			NewFile();
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			SelectOpenFile();
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			SaveFilePre();
		}

		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			SelectSaveFile();
		}

		private void mnuSample1_Click(object sender, EventArgs e)
		{
			DispSample(Resources.SampleTextFile1);
		}

		private void mnuSample2_Click(object sender, EventArgs e)
		{
			DispSample(Resources.SampleTextFile2);
		}

        /// <summary>
        /// Replaces the document with built-in sample text as a new untitled document, so a later
        /// save asks for a name.
        /// </summary>
        private void DispSample(string SampleText)
        {
            if (QuerySave() == DialogResult.Cancel)
                return;
			WorkingFlag = true;
			rtxMain.Clear();
            rtxMain.Text = SampleText;
            FilePath = "";
            FirstText = rtxMain.Text;
            SetTitle();
			WorkingFlag = false;
		}
		private void mnuQuit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void mnuFind_Click(object sender, EventArgs e)
		{
			Find();
		}

		private void mnuSearchPrev_Click(object sender, EventArgs e)
		{
			FindPrev();
		}

		private void mnuSearchNext_Click(object sender, EventArgs e)
		{
			FindNext();
		}

		private void mnuNormalFont_Click(object sender, EventArgs e)
		{
			ApplyNormalFont();
		}

		private void mnuSetCondition_Click(object sender, EventArgs e)
		{
			SetCondition();
		}

		private void mnuToolBar_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already flipped the item's check before Click runs, so the bar's
			// visibility follows the new state.
			tolMain.Visible = mnuViewToolBar.Checked;
		}

		private void mnuViewInfo_Click(object sender, EventArgs e)
		{
			pnlInfo.Visible = mnuViewInfo.Checked;
		}

		private void mnuStatusBar_Click(object sender, EventArgs e)
		{
			staMain.Visible = mnuViewStatusBar.Checked;
		}

		private void mnuViewPickedup_Click(object sender, EventArgs e)
		{
			frmPickedup.Visible = mnuViewPickedup.Checked;
		}

		private void mnuDoCheck_Click(object sender, EventArgs e)
		{
			DoCheck();
		}

		private void mnuOption_Click(object sender, EventArgs e)
		{
			Option();
		}

		private void mnuShowHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}
		private void mnuAbout_Click(object sender, EventArgs e)
		{
			ShowAboutBox();
		}

		private void tolNew_Click(object sender, EventArgs e)
		{
			NewFile();
		}

		private void tolOpen_Click(object sender, EventArgs e)
		{
			SelectOpenFile();
		}
		
		private void tolSave_Click(object sender, EventArgs e)
		{
			SaveFilePre();
		}

		private void tolSearchPrev_Click(object sender, EventArgs e)
		{
			FindPrev();
		}

		private void tolSearchNext_Click(object sender, EventArgs e)
		{
			FindNext();
		}

		private void tolNormalFont_Click(object sender, EventArgs e)
		{
			ApplyNormalFont();
		}

		private void tolDoCheck_Click(object sender, EventArgs e)
		{
			DoCheck();
		}

		private void tolOption_Click(object sender, EventArgs e)
		{
			Option();
		}
		private void tolCondition_Click(object sender, EventArgs e)
		{
			SetCondition();
		}

		private void tolHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void popCheck_Click(object sender, EventArgs e)
		{
			DoCheck();
		}

		private void popCut_Click(object sender, EventArgs e)
		{
			rtxMain.Cut();
		}

		private void popCopy_Click(object sender, EventArgs e)
		{
			rtxMain.Copy();

		}

		private void popPaste_Click(object sender, EventArgs e)
		{
			rtxMain.Paste();
		}

		/// <summary>
		/// 標準のフォントで再表示
		/// </summary>
		private void ApplyNormalFont()
		{
      		// The selection is saved, the standard font is applied to all the text, and the
      		// selection is put back; WorkingFlag keeps the status bar from following the temporary
      		// select-all.
      		WorkingFlag = true;
            int SelectionStart = rtxMain.SelectionStart;
			int SelectionLength = rtxMain.SelectionLength;
            rtxMain.SelectAll();
            rtxMain.SelectionFont = config.NormalFont;
			rtxMain.Select(SelectionStart, SelectionLength);
            WorkingFlag = false;
       }

		/// <summary>
        /// チェック条件を設定する
        /// </summary>
		private void SetCondition()
		{
			// The dialog edits a copy of the condition, so Cancel leaves the current one as it
			// was.
			FormCondition dlg = new FormCondition();
			dlg.Condition = new KCCondition(cond);
			dlg.CodePage = codepage;
			
			dlg.SetControlValues();
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// On OK the condition is copied back, prepared with CheckInit and shown in the
				// info label.
				cond = new KCCondition(dlg.Condition);
				cond.CheckInit();
				lblCondition.Text = cond.TextExp;
			}
		}

        /// <summary>
        /// チェック実行
        /// </summary>
        private void DoCheck()
        {
            // Clears earlier colouring, then walks the text one text element at a time, colours
            // each element that passes the condition and collects them for the picked-up window.
            this.Cursor = Cursors.WaitCursor;
            WorkingFlag = true;
            string pickedup = "";
            int orgPos = rtxMain.SelectionStart;
            // Selection highlighting is hidden and focus is moved to the menu, so the many
            // selections made for colouring are not shown while they happen.
            rtxMain.HideSelection = true;
            rtxMain.SelectAll();
            rtxMain.SelectionColor = System.Drawing.SystemColors.ControlText;
            rtxMain.SelectionBackColor = System.Drawing.SystemColors.Window;
             rtxMain.Select(orgPos, 0);
            mnuMain.Focus();
            string s = rtxMain.Text;
            int posText = 0;
            int all = s.Length;
            int largeFileLength = all / 4;
            ProgressDialog prog = null;
            int startTime = System.Environment.TickCount;
            while (s != "")
            {
                string c = StringInfo.GetNextTextElement(s);
                if (cond.Check(c, kct) == true)
                {
                    rtxMain.Select(posText, c.Length);
                    // Text mode colours the character, HighLight colours its background, and
                    // HighLight2 picks a background colour from the character's class.
                    switch (cond.disp)
                    {
                        case KCCondition.Disp.Text:
                            rtxMain.SelectionColor = config.TextColor;
                            break;
                        case KCCondition.Disp.HighLight:
                            rtxMain.SelectionBackColor = config.HighlightColor;
                            break;
                        case KCCondition.Disp.HighLight2:
                            KCheck.KCheckTable.KClass tclass = kct.GetKClass(c);
                            // Characters with no usable class use the Out colour; ClassColor is
                            // indexed by the class value minus one.
                            if ((tclass == KCheck.KCheckTable.KClass.NaK) || (tclass == KCheck.KCheckTable.KClass.None))
                                    tclass = KCheck.KCheckTable.KClass.Out;
                            rtxMain.SelectionBackColor = config.ClassColor[(int) tclass - 1];
                            // Dark backgrounds get white text: a class colour with brightness 0.3
                            // is below 0.4 and changes the text to white.
                            if (config.ClassColor[(int) tclass - 1].GetBrightness() < 0.4)
								rtxMain.SelectionColor = Color.White;
                           break;
                    }
                    // Every match is added in order, so repeated characters appear more than once
                    // in the picked-up text.
                    pickedup += c;
                }
                // An element whose text equals its first unit is a single unit and moves the
                // position by 1; a two-unit element such as a surrogate pair moves it by 2.
                if (c == s.Substring(0, 1))
                {
                    posText++;
                    s = s.Substring(1);
                }
                else
                {
                    posText += 2;
                    s = s.Substring(2);
                }
                if (prog != null)
                {
                    if (prog.Canceled == true)
 						break;                   
                    prog.Value = posText;
                }
                else
                {
                    // Uses the same rule as Replace All: the dialog appears only if less than a
                    // quarter of the text is done after one second.
                    if ((posText < largeFileLength) && (System.Environment.TickCount - startTime > 1000))
                    {
                       	prog = new ProgressDialog();
                       	prog.Title = "チェック";
                       	prog.Message = "チェック実行中です。";
                       	prog.Minimum = 0;
                       	prog.Maximum = all;
                       	prog.Value = posText;
                    	prog.Show(this);
                    }
                }
            }
            if (prog != null)
            {
                prog.Close();
            }
            
            if (pickedup != "")
            {
                frmPickedup.SetText(pickedup);
                // The option can show the picked-up window but never hides one that is already
                // open; the menu check then follows the actual visibility.
                frmPickedup.Visible |= config.ViewPickedup; 
                mnuViewPickedup.Checked = frmPickedup.Visible;
            }

            rtxMain.Select(orgPos, 0);
			rtxMain.Focus();
			rtxMain.HideSelection = false;
			WorkingFlag = false;
            this.Cursor = Cursors.Default;
        }
 
		/// <summary>
        /// ステータスバーを更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtxMain_SelectionChanged(
            object sender,
            EventArgs e
        )
        {
			if ( WorkingFlag == false && staMain.Visible ) {
                // At the end of the text there is no character to describe, so the status is
                // cleared.
                if (rtxMain.SelectionStart == rtxMain.Text.Length)
                    lblStatus.Text = "";
                else
                    lblStatus.Text = GetStatusString(StringInfo.GetNextTextElement(rtxMain.Text, rtxMain.SelectionStart));
			}
        }

        /// <summary>
        /// ステータスバーに表示する文字列
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        private string GetStatusString(string src)
        {
            string s = "";
            // Kanji show their class, standard form, name and kokuji marks and JIS level.
            // Environment-dependent characters show a class fixed by their type (none for plain
            // Depend) plus marks. All other characters return an empty string.
            KCheck.KCheckTable.CharType type = KCheck.KCheckTable.GetCharType(src);
            if (type == KCheck.KCheckTable.CharType.Kanji)
            {
                s += src + ": ";
                s += KCheck.KCheckTable.KClassString(kct.GetKClass(src)) + "  ";
                string org = kct.StandardString(src);
                if (org != "")
                    s += org + "  ";

                if (kct.IsForNames(src))
                    s += "人名用  ";
                if (kct.IsKokuji(src))
                    s += "国字  ";
                s += KCheck.KCheckTable.JisLevelString(KCheck.KCheckTable.GetJisLevel(src)) + "  ";
            }
            else if ((type == KCheck.KCheckTable.CharType.Depend) || (type == KCheck.KCheckTable.CharType.DependAndP1) || (type == KCheck.KCheckTable.CharType.DependAnd1) || (type == KCheck.KCheckTable.CharType.DependAndNames))
            {
                s += src + ": ";
                switch (type)
                {
                       case KCheck.KCheckTable.CharType.DependAndP1:
                           s += KCheck.KCheckTable.KClassString(KCheck.KCheckTable.KClass.ClassP1) + "  ";
                           break;
                       case KCheck.KCheckTable.CharType.DependAnd1:
                           s += KCheck.KCheckTable.KClassString(KCheck.KCheckTable.KClass.Class1) + "  ";
                           break;
                       case KCheck.KCheckTable.CharType.DependAndNames:
                           s += KCheck.KCheckTable.KClassString(KCheck.KCheckTable.KClass.Out) + "  ";
                           break;
               }
                if (kct.IsForNames(src))
                    s += "人名用  ";
                if (kct.IsKokuji(src))
                    s += "国字  ";
                s += "環境依存文字  ";
            }
            return s;
        }

		/// <summary>
        /// オプション
        /// </summary>
        private void Option()
		{
			FormOption dlg = new FormOption();
			dlg.config = config;
			// On OK the form keeps a new configuration built from the dialog's one and refreshes
			// the picked-up window's font; the file is written only when the form closes.
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				config = new KCConfig(dlg.config);
                frmPickedup.SetFont(config.NormalFont);
       		}
		}

        /// <summary>
        /// ヘルプ（PDFファイル）を表示する
        /// </summary>
        private void ShowHelp()
        {
            try
            {
                // The help file is looked for beside the program (Load moves the current directory
                // to the system folder) and the default program for PDF files is started.
                System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KCHelp.pdf"));
            }
            catch (Exception e)
            {
                // When the help file cannot be opened, an error box shows the exception text.
                ErrorMessageBox.ShowMessageBox("ヘルプファイルKCHelp.pdfが表示できませんでした。", "エラー", MessageBoxIcon.Error, e.ToString());
            }
        }

		/// <summary>
        /// バージョン情報ダイアログを表示
        /// </summary>
        private void ShowAboutBox()
		{
			FormAboutBox box = new FormAboutBox();
			box.AppIcon = Resources.KChecker;
			box.Url = "http://homepage.example/";
			box.ShowDialog();
		}

		/// <summary>
		/// チェックされた文字を表示するフォームの表示チェックボックスのチェックを反映させる
		/// </summary>
		/// <param name="Checked"></param>
		public void CheckMnuPickedup(bool Checked)
		{
			// Lets other forms set the menu item's check state so that it matches the picked-up
			// window.
			mnuViewPickedup.Checked = Checked;
		}

		/// <summary>
        /// 検索パラメータ
        /// </summary>
		public class FindParams
		{
			/// <summary>
			/// 検索文字列
			/// </summary>
			public string Text = "";

			/// <summary>
			/// 置換文字列
			/// </summary>
			public string ReplaceText = "";

			/// <summary>
			/// 置換チェック
			/// </summary>
			public bool CheckedFlag;

			/// <summary>
			/// 後ろ方向から検索
			/// </summary>
			public bool Upward;

			/// <summary>
			/// 値をセットする
			/// </summary>
			/// <param name="param"></param>	
			public void Set(FindParams param)
			{
				// Copies all four fields from the other instance.
				this.Text = param.Text;
				this.ReplaceText = param.ReplaceText;
				this.CheckedFlag = param.CheckedFlag;
				this.Upward = param.Upward;
			}
		}
	}
}
