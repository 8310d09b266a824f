/*
 * Modeless find-and-replace dialog that works on mainForm, which must be assigned before Init or
 * any button is used. Init copies stored parameters into the controls. Each action button first
 * writes the current control values back through SetParams and then calls the matching search or
 * replace method on the main form. Closing only hides the dialog, so the same instance keeps its
 * values between uses.
 */
using System;
using System.Windows.Forms;

namespace KChecker
{
    /// <summary>
    /// 検索と置換ダイアログ（モードレス）
    /// </summary>
    public class FormFind : Form
    {
        public FormMain mainForm;

        private Label lblFind;
        private TextBox txtFind;
        private Label lblReplace;
        private TextBox txtReplace;
        private CheckBox chkChecked;
        private GroupBox grpDirection;
        private RadioButton rdoUp;
        private RadioButton rdoDown;
        private Button btnFind;
        private Button btnReplace;
        private Button btnReplaceAll;
        private Button btnClose;

        public FormFind()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblFind = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.chkChecked = new System.Windows.Forms.CheckBox();
            this.grpDirection = new System.Windows.Forms.GroupBox();
            this.rdoUp = new System.Windows.Forms.RadioButton();
            this.rdoDown = new System.Windows.Forms.RadioButton();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.Location = new System.Drawing.Point(12, 16);
            this.lblFind.Size = new System.Drawing.Size(80, 20);
            this.lblFind.Text = "検索する文字列";
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(96, 14);
            this.txtFind.Size = new System.Drawing.Size(200, 19);
            this.txtFind.TabIndex = 0;
            // 
            // lblReplace
            // 
            this.lblReplace.Location = new System.Drawing.Point(12, 44);
            this.lblReplace.Size = new System.Drawing.Size(80, 20);
            this.lblReplace.Text = "置換後の文字列";
            // 
            // txtReplace
            // 
            this.txtReplace.Location = new System.Drawing.Point(96, 42);
            this.txtReplace.Size = new System.Drawing.Size(200, 19);
            this.txtReplace.TabIndex = 1;
            // 
            // chkChecked
            // 
            this.chkChecked.Location = new System.Drawing.Point(12, 72);
            this.chkChecked.Size = new System.Drawing.Size(284, 20);
            this.chkChecked.TabIndex = 2;
            this.chkChecked.Text = "チェック条件に当てはまる文字を検索する";
            // 
            // grpDirection
            // 
            this.grpDirection.Controls.Add(this.rdoUp);
            this.grpDirection.Controls.Add(this.rdoDown);
            this.grpDirection.Location = new System.Drawing.Point(12, 100);
            this.grpDirection.Size = new System.Drawing.Size(284, 48);
            this.grpDirection.TabIndex = 3;
            this.grpDirection.TabStop = false;
            this.grpDirection.Text = "検索する方向";
            // 
            // rdoUp
            // 
            this.rdoUp.Location = new System.Drawing.Point(16, 20);
            this.rdoUp.Size = new System.Drawing.Size(100, 20);
            this.rdoUp.Text = "上へ";
            // 
            // rdoDown
            // 
            this.rdoDown.Checked = true;
            this.rdoDown.Location = new System.Drawing.Point(140, 20);
            this.rdoDown.Size = new System.Drawing.Size(100, 20);
            this.rdoDown.Text = "下へ";
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(312, 12);
            this.btnFind.Size = new System.Drawing.Size(96, 26);
            this.btnFind.TabIndex = 4;
            this.btnFind.Text = "検索";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(312, 44);
            this.btnReplace.Size = new System.Drawing.Size(96, 26);
            this.btnReplace.TabIndex = 5;
            this.btnReplace.Text = "置換";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.Location = new System.Drawing.Point(312, 76);
            this.btnReplaceAll.Size = new System.Drawing.Size(96, 26);
            this.btnReplaceAll.TabIndex = 6;
            this.btnReplaceAll.Text = "すべて置換";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(312, 122);
            this.btnClose.Size = new System.Drawing.Size(96, 26);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormFind
            // 
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 160);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.txtReplace);
            this.Controls.Add(this.chkChecked);
            this.Controls.Add(this.grpDirection);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFind";
            this.ShowInTaskbar = false;
            this.Text = "検索と置換";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFind_FormClosing);
            this.grpDirection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 検索パラメータをコントロールに設定する
        /// </summary>
        public void Init(FormMain.FindParams param)
        {
            // Making the main form the owner keeps this dialog above it and minimises the two
            // together.
            Owner = mainForm;
            txtFind.Text = param.Text;
            txtReplace.Text = param.ReplaceText;
            chkChecked.Checked = param.CheckedFlag;
            rdoUp.Checked = param.Upward;
            // Both buttons are set because clearing rdoUp alone would leave neither button checked
            // when Upward is false.
            rdoDown.Checked = !param.Upward;
        }

        //コントロールの値をメインウィンドウに渡す
        private void SetParams()
        {
            FormMain.FindParams param = new FormMain.FindParams();
            param.Text = txtFind.Text;
            param.ReplaceText = txtReplace.Text;
            param.CheckedFlag = chkChecked.Checked;
            param.Upward = rdoUp.Checked;
            mainForm.SetFindParams(param);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            SetParams();
            mainForm.DoFind();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            SetParams();
            mainForm.DoReplace();
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            SetParams();
            mainForm.DoReplaceAll();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        //ユーザーが閉じたときは破棄せずに隠す（再表示できるように）
        private void FormFind_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the owner closing or the application exiting, are let
            // through so the form can really close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
