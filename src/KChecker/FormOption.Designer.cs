namespace KChecker
{
    partial class FormOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFileType = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.lblLetterColor = new System.Windows.Forms.Label();
            this.lblHighlightColor = new System.Windows.Forms.Label();
            this.lblLetterColorDisp = new System.Windows.Forms.Label();
            this.lblHighlightColorDisp = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpClassColor = new System.Windows.Forms.GroupBox();
            this.lblClassOut = new System.Windows.Forms.Label();
            this.lblClass1 = new System.Windows.Forms.Label();
            this.lblClassP1 = new System.Windows.Forms.Label();
            this.lblClass2 = new System.Windows.Forms.Label();
            this.lblClass3 = new System.Windows.Forms.Label();
            this.lblClass4 = new System.Windows.Forms.Label();
            this.lblClass5 = new System.Windows.Forms.Label();
            this.lblClass6 = new System.Windows.Forms.Label();
            this.lblClass7 = new System.Windows.Forms.Label();
            this.lblClass8 = new System.Windows.Forms.Label();
            this.lblClass9 = new System.Windows.Forms.Label();
            this.lblClass10 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblNormalFontGuide = new System.Windows.Forms.Label();
            this.lblNormalFont = new System.Windows.Forms.Label();
            this.btnSetNormalFont = new System.Windows.Forms.Button();
            this.chkPickedup = new System.Windows.Forms.CheckBox();
            this.grpClassColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFileType
            // 
            this.lblFileType.Location = new System.Drawing.Point(264, 64);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(88, 24);
            this.lblFileType.TabIndex = 5;
            this.lblFileType.Text = "文字コード";
            this.lblFileType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Items.AddRange(new object[] {
            "Shift-JIS",
            "UTF-8"});
            this.cmbFileType.Location = new System.Drawing.Point(368, 64);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(88, 20);
            this.cmbFileType.TabIndex = 6;
            // 
            // lblLetterColor
            // 
            this.lblLetterColor.Location = new System.Drawing.Point(24, 24);
            this.lblLetterColor.Name = "lblLetterColor";
            this.lblLetterColor.Size = new System.Drawing.Size(120, 24);
            this.lblLetterColor.TabIndex = 0;
            this.lblLetterColor.Text = "チェックされた文字の色";
            this.lblLetterColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHighlightColor
            // 
            this.lblHighlightColor.Location = new System.Drawing.Point(24, 64);
            this.lblHighlightColor.Name = "lblHighlightColor";
            this.lblHighlightColor.Size = new System.Drawing.Size(120, 24);
            this.lblHighlightColor.TabIndex = 3;
            this.lblHighlightColor.Text = "ハイライト色";
            this.lblHighlightColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLetterColorDisp
            // 
            this.lblLetterColorDisp.BackColor = System.Drawing.Color.Red;
            this.lblLetterColorDisp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLetterColorDisp.Location = new System.Drawing.Point(160, 24);
            this.lblLetterColorDisp.Name = "lblLetterColorDisp";
            this.lblLetterColorDisp.Size = new System.Drawing.Size(48, 24);
            this.lblLetterColorDisp.TabIndex = 1;
            this.lblLetterColorDisp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLetterColorDisp.Click += new System.EventHandler(this.lblLetterColorDisp_Click);
            // 
            // lblHighlightColorDisp
            // 
            this.lblHighlightColorDisp.BackColor = System.Drawing.Color.Cyan;
            this.lblHighlightColorDisp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHighlightColorDisp.Location = new System.Drawing.Point(160, 64);
            this.lblHighlightColorDisp.Name = "lblHighlightColorDisp";
            this.lblHighlightColorDisp.Size = new System.Drawing.Size(48, 24);
            this.lblHighlightColorDisp.TabIndex = 4;
            this.lblHighlightColorDisp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHighlightColorDisp.Click += new System.EventHandler(this.lblHighlightColorDisp_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(256, 432);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpClassColor
            // 
            this.grpClassColor.Controls.Add(this.lblClassOut);
            this.grpClassColor.Controls.Add(this.lblClass1);
            this.grpClassColor.Controls.Add(this.lblClassP1);
            this.grpClassColor.Controls.Add(this.lblClass2);
            this.grpClassColor.Controls.Add(this.lblClass3);
            this.grpClassColor.Controls.Add(this.lblClass4);
            this.grpClassColor.Controls.Add(this.lblClass5);
            this.grpClassColor.Controls.Add(this.lblClass6);
            this.grpClassColor.Controls.Add(this.lblClass7);
            this.grpClassColor.Controls.Add(this.lblClass8);
            this.grpClassColor.Controls.Add(this.lblClass9);
            this.grpClassColor.Controls.Add(this.lblClass10);
            this.grpClassColor.Location = new System.Drawing.Point(40, 144);
            this.grpClassColor.Name = "grpClassColor";
            this.grpClassColor.Size = new System.Drawing.Size(400, 272);
            this.grpClassColor.TabIndex = 10;
            this.grpClassColor.TabStop = false;
            this.grpClassColor.Text = "級別ハイライト色";
            // 
            // lblClassOut
            // 
            this.lblClassOut.Location = new System.Drawing.Point(192, 232);
            this.lblClassOut.Name = "lblClassOut";
            this.lblClassOut.Size = new System.Drawing.Size(68, 24);
            this.lblClassOut.TabIndex = 11;
            this.lblClassOut.Text = "対象外";
            this.lblClassOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass1
            // 
            this.lblClass1.Location = new System.Drawing.Point(192, 192);
            this.lblClass1.Name = "lblClass1";
            this.lblClass1.Size = new System.Drawing.Size(68, 24);
            this.lblClass1.TabIndex = 10;
            this.lblClass1.Text = "1級";
            this.lblClass1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClassP1
            // 
            this.lblClassP1.Location = new System.Drawing.Point(192, 152);
            this.lblClassP1.Name = "lblClassP1";
            this.lblClassP1.Size = new System.Drawing.Size(68, 24);
            this.lblClassP1.TabIndex = 9;
            this.lblClassP1.Text = "準1級";
            this.lblClassP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass2
            // 
            this.lblClass2.Location = new System.Drawing.Point(192, 112);
            this.lblClass2.Name = "lblClass2";
            this.lblClass2.Size = new System.Drawing.Size(68, 24);
            this.lblClass2.TabIndex = 8;
            this.lblClass2.Text = "2級";
            this.lblClass2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass3
            // 
            this.lblClass3.Location = new System.Drawing.Point(192, 72);
            this.lblClass3.Name = "lblClass3";
            this.lblClass3.Size = new System.Drawing.Size(68, 24);
            this.lblClass3.TabIndex = 7;
            this.lblClass3.Text = "3級";
            this.lblClass3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass4
            // 
            this.lblClass4.Location = new System.Drawing.Point(192, 32);
            this.lblClass4.Name = "lblClass4";
            this.lblClass4.Size = new System.Drawing.Size(68, 24);
            this.lblClass4.TabIndex = 6;
            this.lblClass4.Text = "4級";
            this.lblClass4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass5
            // 
            this.lblClass5.Location = new System.Drawing.Point(24, 232);
            this.lblClass5.Name = "lblClass5";
            this.lblClass5.Size = new System.Drawing.Size(68, 24);
            this.lblClass5.TabIndex = 5;
            this.lblClass5.Text = "5級(小6)";
            this.lblClass5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass6
            // 
            this.lblClass6.Location = new System.Drawing.Point(24, 192);
            this.lblClass6.Name = "lblClass6";
            this.lblClass6.Size = new System.Drawing.Size(68, 24);
            this.lblClass6.TabIndex = 4;
            this.lblClass6.Text = "6級(小5)";
            this.lblClass6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass7
            // 
            this.lblClass7.Location = new System.Drawing.Point(24, 152);
            this.lblClass7.Name = "lblClass7";
            this.lblClass7.Size = new System.Drawing.Size(68, 24);
            this.lblClass7.TabIndex = 3;
            this.lblClass7.Text = "7級(小4)";
            this.lblClass7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass8
            // 
            this.lblClass8.Location = new System.Drawing.Point(24, 112);
            this.lblClass8.Name = "lblClass8";
            this.lblClass8.Size = new System.Drawing.Size(68, 24);
            this.lblClass8.TabIndex = 2;
            this.lblClass8.Text = "8級(小3)";
            this.lblClass8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass9
            // 
            this.lblClass9.Location = new System.Drawing.Point(24, 72);
            this.lblClass9.Name = "lblClass9";
            this.lblClass9.Size = new System.Drawing.Size(68, 24);
            this.lblClass9.TabIndex = 1;
            this.lblClass9.Text = "9級(小2)";
            this.lblClass9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClass10
            // 
            this.lblClass10.Location = new System.Drawing.Point(24, 32);
            this.lblClass10.Name = "lblClass10";
            this.lblClass10.Size = new System.Drawing.Size(68, 24);
            this.lblClass10.TabIndex = 0;
            this.lblClass10.Text = "10級(小1)";
            this.lblClass10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(40, 432);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(112, 32);
            this.btnReset.TabIndex = 11;
            this.btnReset.Text = "デフォルトに戻す";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblNormalFontGuide
            // 
            this.lblNormalFontGuide.Location = new System.Drawing.Point(24, 104);
            this.lblNormalFontGuide.Name = "lblNormalFontGuide";
            this.lblNormalFontGuide.Size = new System.Drawing.Size(88, 24);
            this.lblNormalFontGuide.TabIndex = 7;
            this.lblNormalFontGuide.Text = "標準のフォント";
            this.lblNormalFontGuide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNormalFont
            // 
            this.lblNormalFont.Location = new System.Drawing.Point(160, 104);
            this.lblNormalFont.Name = "lblNormalFont";
            this.lblNormalFont.Size = new System.Drawing.Size(176, 24);
            this.lblNormalFont.TabIndex = 8;
            this.lblNormalFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSetNormalFont
            // 
            this.btnSetNormalFont.Location = new System.Drawing.Point(368, 104);
            this.btnSetNormalFont.Name = "btnSetNormalFont";
            this.btnSetNormalFont.Size = new System.Drawing.Size(88, 24);
            this.btnSetNormalFont.TabIndex = 9;
            this.btnSetNormalFont.Text = "設定";
            this.btnSetNormalFont.UseVisualStyleBackColor = true;
            this.btnSetNormalFont.Click += new System.EventHandler(this.btnSetNormalFont_Click);
            // 
            // chkPickedup
            // 
            this.chkPickedup.Location = new System.Drawing.Point(264, 24);
            this.chkPickedup.Name = "chkPickedup";
            this.chkPickedup.Size = new System.Drawing.Size(192, 24);
            this.chkPickedup.TabIndex = 2;
            this.chkPickedup.Text = "チェックされた文字をウィンドウ表示";
            this.chkPickedup.UseVisualStyleBackColor = true;
            // 
            // FormOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 482);
            this.Controls.Add(this.chkPickedup);
            this.Controls.Add(this.btnSetNormalFont);
            this.Controls.Add(this.lblNormalFont);
            this.Controls.Add(this.lblNormalFontGuide);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.grpClassColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblHighlightColorDisp);
            this.Controls.Add(this.lblLetterColorDisp);
            this.Controls.Add(this.lblHighlightColor);
            this.Controls.Add(this.lblLetterColor);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.lblFileType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOption";
            this.ShowInTaskbar = false;
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.frmOption_Load);
            this.grpClassColor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.Label lblLetterColor;
        private System.Windows.Forms.Label lblHighlightColor;
        private System.Windows.Forms.Label lblLetterColorDisp;
        private System.Windows.Forms.Label lblHighlightColorDisp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpClassColor;
        private System.Windows.Forms.Label lblClass9;
        private System.Windows.Forms.Label lblClass10;
        private System.Windows.Forms.Label lblClass4;
        private System.Windows.Forms.Label lblClass5;
        private System.Windows.Forms.Label lblClass6;
        private System.Windows.Forms.Label lblClass7;
        private System.Windows.Forms.Label lblClass8;
        private System.Windows.Forms.Label lblClassOut;
        private System.Windows.Forms.Label lblClass1;
        private System.Windows.Forms.Label lblClassP1;
        private System.Windows.Forms.Label lblClass2;
        private System.Windows.Forms.Label lblClass3;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblNormalFontGuide;
        private System.Windows.Forms.Label lblNormalFont;
        private System.Windows.Forms.Button btnSetNormalFont;
        private System.Windows.Forms.CheckBox chkPickedup;
    }
}
