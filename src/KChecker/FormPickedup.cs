/*
 * Window that lists checked characters, with text and font passed in by the owner through SetText
 * and SetFont. A close by the user only hides it and unchecks mnuViewPickedup. Terminate, or any
 * close not made by the user, really closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KChecker
{
    /// <summary>
    /// チェックされた文字を表示するウィンドウ
    /// </summary>
    public class FormPickedup : Form
    {
        /// <summary>
        /// 表示メニュー（ユーザーが閉じたときにチェックを外す）
        /// </summary>
        public ToolStripMenuItem mnuViewPickedup;

        private TextBox txtPickedup;
        //Terminateで閉じるときだけ本当に閉じる
        private bool terminating = false;

        public FormPickedup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtPickedup = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtPickedup
            // 
            this.txtPickedup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPickedup.Multiline = true;
            this.txtPickedup.ReadOnly = true;
            this.txtPickedup.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPickedup.TabIndex = 0;
            // 
            // FormPickedup
            // 
            this.ClientSize = new System.Drawing.Size(320, 200);
            this.Controls.Add(this.txtPickedup);
            this.Name = "FormPickedup";
            this.ShowInTaskbar = false;
            this.Text = "チェックされた文字";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPickedup_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetFont(Font font)
        {
            txtPickedup.Font = font;
        }

        public void SetText(string text)
        {
            txtPickedup.Text = text;
        }

        /// <summary>
        /// 終了時に閉じる
        /// </summary>
        public void Terminate()
        {
            terminating = true;
            Close();
        }

        //ユーザーが閉じたときは隠して、メニューのチェックを外す
        private void FormPickedup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (terminating || e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
            // mnuViewPickedup must be assigned before the user can close the window, because it is
            // used here without a null check.
            mnuViewPickedup.Checked = false;
        }
    }
}
