/*
 * Shows a modal error dialog that pairs a short message with a scrollable, read-only box of detail
 * text, such as the text of an exception. The constructor is private, so callers go through
 * ShowMessageBox, which builds the form, shows it modally and disposes it when ShowDialog returns.
 * The constructor lays out the four controls by hand and uses GetSystemIcon to turn the requested
 * MessageBoxIcon into a picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KChecker
{
    /// <summary>
    /// 詳細（例外の内容）つきのエラーメッセージボックス
    /// </summary>
    public class ErrorMessageBox : Form
    {
        private PictureBox picIcon;
        private Label lblText;
        private TextBox txtDetail;
        private Button btnOK;

        /// <summary>
        /// Layout uses fixed coordinates in a 440 by 232 client area. The OK button at x 176 with
        /// width 88 has its centre at 220, half the width, so a size change must also move the
        /// button to keep it centred.
        /// </summary>
        private ErrorMessageBox(string text, string caption, MessageBoxIcon icon, string detail)
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(16, 16);
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            // Null means no picture: the picture box stays empty but keeps its fixed 32 by 32
            // place, and the label keeps its position.
            Icon sysIcon = GetSystemIcon(icon);
            if (sysIcon != null)
                this.picIcon.Image = sysIcon.ToBitmap();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(64, 16);
            this.lblText.Size = new System.Drawing.Size(360, 32);
            this.lblText.Text = text;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(16, 60);
            // With WordWrap off and both scroll bars shown, each line of a long stack trace stays
            // on one row and the user scrolls sideways instead.
            this.txtDetail.Multiline = true;
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetail.Size = new System.Drawing.Size(408, 120);
            // The detail box is out of the tab order and the button has TabIndex 0, so focus
            // starts on OK.
            this.txtDetail.TabStop = false;
            this.txtDetail.Text = detail;
            this.txtDetail.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(176, 192);
            this.btnOK.Size = new System.Drawing.Size(88, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // ErrorMessageBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(440, 232);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = caption;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Maps the four icons that have a system counterpart. Enum aliases with equal values, such
        /// as Hand and Stop for Error or Asterisk for Information, land in the same cases. None or
        /// any other value returns null.
        /// </summary>
        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        public static void ShowMessageBox(string text, string caption, MessageBoxIcon icon, string detail)
        {
            // A form shown with ShowDialog is not disposed by closing, so the using block disposes
            // it and its controls as soon as the modal loop ends.
            using (ErrorMessageBox box = new ErrorMessageBox(text, caption, icon, detail))
            {
                box.ShowDialog();
            }
        }
    }
}
