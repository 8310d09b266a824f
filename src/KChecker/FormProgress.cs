/*
 * Dialog body used by ProgressDialog: a message label, a progress bar and a cancel button, kept
 * internal so the dialog thread can set values and attach handlers. The cancel button is also the
 * form's CancelButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KChecker
{
	/// <summary>
	/// FormProgress の概要の説明です。
	/// </summary>
	public class FormProgress : System.Windows.Forms.Form
	{
		internal Label lblMessage;
		internal ProgressBar pgsMain;
		internal Button btnCancel;

		private System.ComponentModel.Container components = null;

		public FormProgress()
		{
			InitializeComponent();
		}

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
			this.lblMessage = new System.Windows.Forms.Label();
			this.pgsMain = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(16, 24);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(35, 12);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "label1";
			// 
			// pgsMain
			// 
			this.pgsMain.Location = new System.Drawing.Point(24, 56);
			this.pgsMain.Name = "pgsMain";
			this.pgsMain.Size = new System.Drawing.Size(200, 23);
			this.pgsMain.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(80, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "中断";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(248, 146);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pgsMain);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProgress";
			this.ShowInTaskbar = false;
			this.Text = "FormProgress";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
