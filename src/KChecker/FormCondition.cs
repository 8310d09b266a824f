/*
 * Dialog that edits a KCCondition. A caller fills Condition, calls SetControlValues to load it
 * into the controls, then shows the form; OK writes the controls back into Condition and closes
 * with DialogResult.OK. The tab that is selected when OK is pressed sets EasyFlag and decides how
 * disp and TextExp are built: from the easy list, or from the class, range and display combo
 * boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace KChecker
{
	/// <summary>
	/// FormCondition の概要の説明です。
	/// </summary>
	public class FormCondition : System.Windows.Forms.Form
	{
		private TabControl tabCondition;
		private TabPage tabEasy;
		private TabPage tabExpert;
		private Label lblEasyGuide;
		private ListBox lstEasy;
		private ComboBox cmbClass;
		private ComboBox cmbDisp;
		private ComboBox cmbRange;
		private Button btnOK;
		private Button btnCancel;
		private Label lblDisp;
		private Label lblRange;
		private Label lblClass;
		private Button btnCustom;
		public KCCondition Condition;
		/// <summary>
		/// Code page used to decode a custom character-set file; it must be set before the custom
		/// button is used.
		/// </summary>
		public int CodePage;

		private System.ComponentModel.Container components = null;

		#region Windows フォーム デザイナ生成コード

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.tabCondition = new System.Windows.Forms.TabControl();
			this.tabEasy = new System.Windows.Forms.TabPage();
			this.lblEasyGuide = new System.Windows.Forms.Label();
			this.lstEasy = new System.Windows.Forms.ListBox();
			this.tabExpert = new System.Windows.Forms.TabPage();
			this.lblDisp = new System.Windows.Forms.Label();
			this.lblRange = new System.Windows.Forms.Label();
			this.lblClass = new System.Windows.Forms.Label();
			this.cmbDisp = new System.Windows.Forms.ComboBox();
			this.cmbRange = new System.Windows.Forms.ComboBox();
			this.cmbClass = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCustom = new System.Windows.Forms.Button();
			this.tabCondition.SuspendLayout();
			this.tabEasy.SuspendLayout();
			this.tabExpert.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCondition
			// 
			this.tabCondition.Controls.Add(this.tabEasy);
			this.tabCondition.Controls.Add(this.tabExpert);
			this.tabCondition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tabCondition.Location = new System.Drawing.Point(16, 16);
			this.tabCondition.Name = "tabCondition";
			this.tabCondition.SelectedIndex = 0;
			this.tabCondition.Size = new System.Drawing.Size(384, 312);
			this.tabCondition.TabIndex = 0;
			// 
			// tabEasy
			// 
			this.tabEasy.Controls.Add(this.lblEasyGuide);
			this.tabEasy.Controls.Add(this.lstEasy);
			this.tabEasy.Location = new System.Drawing.Point(4, 26);
			this.tabEasy.Name = "tabEasy";
			this.tabEasy.Padding = new System.Windows.Forms.Padding(3);
			this.tabEasy.Size = new System.Drawing.Size(376, 282);
			this.tabEasy.TabIndex = 0;
			this.tabEasy.Text = "簡単設定";
			this.tabEasy.UseVisualStyleBackColor = true;
			// 
			// lblEasyGuide
			// 
			this.lblEasyGuide.Location = new System.Drawing.Point(24, 224);
			this.lblEasyGuide.Name = "lblEasyGuide";
			this.lblEasyGuide.Size = new System.Drawing.Size(312, 48);
			this.lblEasyGuide.TabIndex = 1;
			// 
			// lstEasy
			// 
			this.lstEasy.FormattingEnabled = true;
			this.lstEasy.ItemHeight = 16;
			this.lstEasy.Items.AddRange(new object[] {
            "小学1年までに習う漢字",
            "小学2年までに習う漢字",
            "小学3年までに習う漢字",
            "小学4年までに習う漢字",
            "小学5年までに習う漢字",
            "小学6年までに習う漢字",
            "常用漢字（中学校までに習う漢字）",
            "新常用漢字",
            "人名用漢字",
            "環境依存文字",
            "全ての漢字"});
			this.lstEasy.Location = new System.Drawing.Point(24, 24);
			this.lstEasy.Name = "lstEasy";
			this.lstEasy.Size = new System.Drawing.Size(304, 180);
			this.lstEasy.TabIndex = 0;
			this.lstEasy.SelectedIndexChanged += new System.EventHandler(this.lstEasy_SelectedIndexChanged);
			// 
			// tabExpert
			// 
			this.tabExpert.Controls.Add(this.btnCustom);
			this.tabExpert.Controls.Add(this.lblDisp);
			this.tabExpert.Controls.Add(this.lblRange);
			this.tabExpert.Controls.Add(this.lblClass);
			this.tabExpert.Controls.Add(this.cmbDisp);
			this.tabExpert.Controls.Add(this.cmbRange);
			this.tabExpert.Controls.Add(this.cmbClass);
			this.tabExpert.Location = new System.Drawing.Point(4, 26);
			this.tabExpert.Name = "tabExpert";
			this.tabExpert.Padding = new System.Windows.Forms.Padding(3);
			this.tabExpert.Size = new System.Drawing.Size(376, 282);
			this.tabExpert.TabIndex = 1;
			this.tabExpert.Text = "詳細設定";
			this.tabExpert.UseVisualStyleBackColor = true;
			// 
			// lblDisp
			// 
			this.lblDisp.Location = new System.Drawing.Point(16, 112);
			this.lblDisp.Name = "lblDisp";
			this.lblDisp.Size = new System.Drawing.Size(40, 24);
			this.lblDisp.TabIndex = 4;
			this.lblDisp.Text = "表示";
			this.lblDisp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRange
			// 
			this.lblRange.Location = new System.Drawing.Point(16, 72);
			this.lblRange.Name = "lblRange";
			this.lblRange.Size = new System.Drawing.Size(40, 24);
			this.lblRange.TabIndex = 2;
			this.lblRange.Text = "範囲";
			this.lblRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblClass
			// 
			this.lblClass.Location = new System.Drawing.Point(16, 32);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new System.Drawing.Size(40, 24);
			this.lblClass.TabIndex = 0;
			this.lblClass.Text = "対象";
			this.lblClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbDisp
			// 
			this.cmbDisp.AutoCompleteCustomSource.AddRange(new string[] {
            "色付きで表示する",
            "ハイライト表示する",
            "級別にハイライト表示する"});
			this.cmbDisp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisp.FormattingEnabled = true;
			this.cmbDisp.Items.AddRange(new object[] {
            "色付きで表示する",
            "ハイライト表示する",
            "級別にハイライト表示する"});
			this.cmbDisp.Location = new System.Drawing.Point(80, 112);
			this.cmbDisp.Name = "cmbDisp";
			this.cmbDisp.Size = new System.Drawing.Size(272, 24);
			this.cmbDisp.TabIndex = 5;
			// 
			// cmbRange
			// 
			this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRange.FormattingEnabled = true;
			this.cmbRange.Items.AddRange(new object[] {
            "を",
            "以外を",
            "より上を",
            "以下を"});
			this.cmbRange.Location = new System.Drawing.Point(80, 72);
			this.cmbRange.Name = "cmbRange";
			this.cmbRange.Size = new System.Drawing.Size(121, 24);
			this.cmbRange.TabIndex = 3;
			// 
			// cmbClass
			// 
			this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClass.FormattingEnabled = true;
			this.cmbClass.Items.AddRange(new object[] {
            "10級（小学1年で習う漢字）",
            "9級（小学2年で習う漢字）",
            "8級（小学3年で習う漢字）",
            "7級（小学4年で習う漢字）",
            "6級（小学5年で習う漢字）",
            "5級（小学6年で習う漢字）",
            "4級",
            "3級",
            "2級",
            "準1級",
            "1級",
            "漢検対象外",
            "小学校で習う漢字",
            "中学校で習う漢字",
            "常用漢字",
            "新常用漢字",
            "人名用漢字",
            "国字",
            "JIS第1水準",
            "JIS第2水準",
            "環境依存文字",
            "全ての漢字",
            "カスタム文字セット"});
			this.cmbClass.Location = new System.Drawing.Point(80, 32);
			this.cmbClass.Name = "cmbClass";
			this.cmbClass.Size = new System.Drawing.Size(272, 24);
			this.cmbClass.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(104, 344);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 344);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCustom
			// 
			this.btnCustom.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCustom.Location = new System.Drawing.Point(168, 216);
			this.btnCustom.Name = "btnCustom";
			this.btnCustom.Size = new System.Drawing.Size(180, 32);
			this.btnCustom.TabIndex = 6;
			this.btnCustom.Text = "カスタム文字セット読み込み";
			this.btnCustom.UseVisualStyleBackColor = true;
			this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
			// 
			// FormCondition
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(417, 395);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabCondition);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCondition";
			this.ShowInTaskbar = false;
			this.Text = "条件設定";
			this.tabCondition.ResumeLayout(false);
			this.tabEasy.ResumeLayout(false);
			this.tabExpert.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public FormCondition()
		{
			// Condition exists before InitializeComponent, so it is never null when the caller
			// fills it.
			Condition = new KCCondition();
			InitializeComponent();
		}

		public void SetControlValues()
		{
			//コントロールの値を設定する。
			if(Condition.EasyFlag)
			{
				tabCondition.SelectedIndex = 0;
			}
			else
			{
				tabCondition.SelectedIndex = 1;
			}
			lstEasy.SelectedIndex = Condition.EasyIndex;
			// Enum values are cast straight to item indexes, so each enum's order must match the
			// order of its combo box items.
			cmbClass.SelectedIndex = (int)Condition.kclass;
			cmbRange.SelectedIndex = (int)Condition.range;
			cmbDisp.SelectedIndex = (int)Condition.disp;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			//設定内容をCnditionに格納する。
			Condition.EasyIndex = lstEasy.SelectedIndex;
			// Class and range are saved even when the easy tab is active, so switching tabs later
			// keeps them.
			Condition.kclass = (KCCondition.KClass)cmbClass.SelectedIndex;
			Condition.range = (KCCondition.Range)cmbRange.SelectedIndex;
			Condition.EasyFlag = tabCondition.SelectedIndex == 0;
			if(Condition.EasyFlag)
			{
				// Index 10 is the last easy item, all kanji; it uses HighLight2, and every other
				// preset uses the Text display.
				if(lstEasy.SelectedIndex != 10)
				{
					Condition.disp = KCCondition.Disp.Text;
				}
				else
				{
					Condition.disp = KCCondition.Disp.HighLight2;
				}
				Condition.TextColor = Color.Red;
				Condition.TextExp = lstEasy.SelectedItem.ToString() + "でチェック";
			}
			else
			{
				Condition.disp = (KCCondition.Disp)cmbDisp.SelectedIndex;
				Condition.TextColor = Color.Red;
				Condition.HighlightColor = Color.Cyan;
				// Joins the three item texts into a phrase, e.g. "常用漢字" + "以外を" + "色付きで表示する".
				Condition.TextExp = cmbClass.SelectedItem.ToString() + cmbRange.SelectedItem.ToString() + cmbDisp.SelectedItem.ToString();
			}

			//フォームを閉じる。
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			//フォームを閉じる。
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void lstEasy_SelectedIndexChanged(object sender, EventArgs e)
		{
			//簡単設定の選択項目によってガイドのテキストを設定する。
			string text;
			switch(lstEasy.SelectedIndex)
			{
				case 0:
					text = "小学校1年で習わない漢字を赤で表示します。";
					break;
				case 1:
				case 2:
				case 3:
				case 4:
					// Builds the text for indexes 1 to 4 from the index plus one, so index 2 gives
					// grade 3.
					text = "小学校" + (lstEasy.SelectedIndex+1).ToString() + "年までに習わない漢字を赤で表示します。";
					break;
				case 5:
					text = "小学校で習わない漢字を赤で表示します。";
					break;
				case 6:
					text = "常用漢字ではない漢字（中学校までに習わない漢字）を赤で表示します。";
					break;
				case 7:
					text = "新常用漢字ではない漢字を赤で表示します。";
					break;
				case 8:
					text = "子の名前として使えない文字を赤で表示します。";
					break;
				case 9:
					text = "環境依存文字を赤で表示します。";
					break;
				case 10:
					text = "全ての漢字を級別にハイライト表示します。";
					break;
				default:
					// Reached when nothing is selected (index -1), which clears the guide.
					text = "";
					break;
			}
			lblEasyGuide.Text = text;
		}

		private void btnCustom_Click(object sender, EventArgs e)
		{
			//カスタム文字セットをファイルから取得する。
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "カスタム文字セット読み込み";
			
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using(StreamReader sr = new StreamReader(dlg.FileName, Encoding.GetEncoding(CodePage)))
					{
						// CustomLetters is assigned only after the whole file is read, so a failed
						// read leaves it unchanged.
						Condition.CustomLetters = sr.ReadToEnd();
						// Selects the class item "カスタム文字セット", which stands at KClass.Custom.
						cmbClass.SelectedIndex = (int)KCCondition.KClass.Custom;
					}
				}
				catch(Exception ex)
				{
					// Errors from GetEncoding with a bad CodePage also land here.
					ErrorMessageBox.ShowMessageBox("ファイルが開けませんでした。","エラー",MessageBoxIcon.Error,ex.ToString());
				}
			}
			dlg.Dispose();
		}


	}
}
