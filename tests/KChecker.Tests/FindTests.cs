/*
 * These tests drive the find-and-replace dialog that opens from the main window's find menu. Fill
 * sets its controls, and each test then presses the dialog's buttons or the main window's next and
 * previous commands. The constructor starts a fresh main window and dialog for each test, and
 * Dispose disposes both together with the checked-characters window. The selection start and
 * length in the main text box are the observed result.
 */
using System;
using System.Windows.Forms;
using KChecker;
using Xunit;

namespace KChecker.Tests
{
    /// <summary>
    /// Find and replace through the dialog that FormMain.Find() hands out, and F3 / Shift+F3.
    /// </summary>
    public class FindTests : IDisposable
    {
        private readonly FormMain main = UI.Start();
        private readonly FormFind find;
        private RichTextBox rtx { get { return UI.Get<RichTextBox>(main, "rtxMain"); } }

        public FindTests()
        {
            UI.Click(main, "mnuFind");
            find = UI.Get<FormFind>(main, "frmFind");
        }

        public void Dispose()
        {
            find.Dispose();
            UI.Get<Form>(main, "frmPickedup").Dispose();
            main.Dispose();
        }

        private void Fill(string text, string replace, bool checkedFlag, bool upward)
        {
            UI.Get<TextBox>(find, "txtFind").Text = text;
            UI.Get<TextBox>(find, "txtReplace").Text = replace;
            UI.Get<CheckBox>(find, "chkChecked").Checked = checkedFlag;
            // Only the chosen radio button is set, because checking one clears the other in the
            // same group.
            UI.Get<RadioButton>(find, upward ? "rdoUp" : "rdoDown").Checked = true;
        }

        [Fact]
        public void FindText_DownThenUpAndWithF3()
        {
            Assert.True(find.Visible);
            rtx.Text = "漢字と漢字と漢字";
            rtx.Select(0, 0);
            Fill("漢字", "", false, false);
            UI.Click(find, "btnFind");
            // In "漢字と漢字と漢字" the matches start at 0, 3 and 6. After the third match, searching down
            // from 8 finds nothing and leaves a bare caret at 8 with length 0.
            Assert.Equal(0, rtx.SelectionStart);
            Assert.Equal(2, rtx.SelectionLength);
            UI.Click(find, "btnFind");
            Assert.Equal(3, rtx.SelectionStart);
            UI.Click(main, "tolSearchNext");
            Assert.Equal(6, rtx.SelectionStart);
            UI.Click(main, "mnuSearchNext");
            Assert.Equal(8, rtx.SelectionStart);
            Assert.Equal(0, rtx.SelectionLength);

            Fill("漢字", "", false, true);
            UI.Click(find, "btnFind");
            // Searching up from the caret at 8 walks back through 6, 3 and 0.
            Assert.Equal(6, rtx.SelectionStart);
            Assert.Equal(2, rtx.SelectionLength);
            UI.Click(main, "tolSearchPrev");
            Assert.Equal(3, rtx.SelectionStart);
            UI.Click(main, "mnuSearchPrev");
            Assert.Equal(0, rtx.SelectionStart);
        }

        [Fact]
        public void FindChecked_SelectsTheCharactersTheConditionMarks()
        {
            rtx.Text = "一漢一込";
            rtx.Select(0, 0);
            Fill("", "", true, false);
            UI.Click(find, "btnFind");
            // Under the starting condition 一 is not marked but 漢 at 1 and 込 at 3 are. Searching
            // down therefore finds 1 and then 3, and searching up from 3 returns to 1.
            Assert.Equal(1, rtx.SelectionStart);
            Assert.Equal(1, rtx.SelectionLength);
            UI.Click(find, "btnFind");
            Assert.Equal(3, rtx.SelectionStart);
            Fill("", "", true, true);
            UI.Click(find, "btnFind");
            Assert.Equal(1, rtx.SelectionStart);
        }

        [Fact]
        public void Replace_OneThenAll()
        {
            rtx.Text = "漢字と漢字と漢字";
            rtx.Select(0, 0);
            Fill("漢字", "かんじ", false, false);
            UI.Click(find, "btnReplace");
            Assert.Equal("かんじと漢字と漢字", rtx.Text);
            // The replacement "かんじ" is three characters, so the next match moves from 3 to 4 and
            // is selected.
            Assert.Equal(4, rtx.SelectionStart);
            Assert.Equal(2, rtx.SelectionLength);
            UI.Click(find, "btnReplaceAll");
            Assert.Equal("かんじとかんじとかんじ", rtx.Text);
        }

        [Fact]
        public void ReplaceAllChecked_ReplacesEveryMarkedCharacter()
        {
            rtx.Text = "一漢一込";
            Fill("", "〇", true, false);
            UI.Click(find, "btnReplaceAll");
            Assert.Equal("一〇一〇", rtx.Text);
        }

        [Fact]
        public void EmptyText_FindsAndReplacesNothing()
        {
            rtx.Text = "漢字";
            rtx.Select(1, 0);
            Fill("", "x", false, false);
            // An empty find text with the checked flag off must neither change the text nor move
            // the caret from 1.
            UI.Click(find, "btnFind");
            UI.Click(find, "btnReplaceAll");
            Assert.Equal("漢字", rtx.Text);
            Assert.Equal(1, rtx.SelectionStart);
        }

        [Fact]
        public void Close_HidesTheDialogAndFindShowsItAgainWithTheParams()
        {
            Fill("漢字", "", false, true);
            UI.Click(find, "btnFind");
            UI.Click(find, "btnClose");
            Assert.False(find.Visible);
            UI.Click(main, "mnuFind");
            Assert.True(find.Visible);
            Assert.True(UI.Get<RadioButton>(find, "rdoUp").Checked);
            // Close counts as a user close, so the dialog is hidden and not disposed.
            find.Close();
            Assert.False(find.Visible);
            Assert.False(find.IsDisposed);
        }
    }
}
