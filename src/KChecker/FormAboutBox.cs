/*
 * Version-information dialog that fills its product and version labels from this assembly's name
 * when it is constructed. The owner sets AppIcon and Url afterwards. Clicking the link starts Url
 * as a process, and any failure is reported through ErrorMessageBox.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace KChecker
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public class FormAboutBox : Form
    {
        private PictureBox picIcon;
        private Label lblProduct;
        private Label lblVersion;
        private LinkLabel lnkUrl;
        private Button btnOK;

        public FormAboutBox()
        {
            InitializeComponent();
            AssemblyName name = typeof(FormAboutBox).Assembly.GetName();
            lblProduct.Text = name.Name;
            lblVersion.Text = "バージョン " + name.Version;
        }

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lnkUrl = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(16, 16);
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(64, 16);
            this.lblProduct.Size = new System.Drawing.Size(224, 20);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(64, 40);
            this.lblVersion.Size = new System.Drawing.Size(224, 20);
            // 
            // lnkUrl
            // 
            this.lnkUrl.Location = new System.Drawing.Point(64, 64);
            this.lnkUrl.Size = new System.Drawing.Size(224, 20);
            this.lnkUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUrl_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 96);
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // FormAboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(304, 136);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lnkUrl);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// アプリケーションのアイコン
        /// </summary>
        public Icon AppIcon
        {
            get { return Icon; }
            set
            {
                Icon = value;
                // value must not be null, because ToBitmap is called on it directly.
                picIcon.Image = value.ToBitmap();
            }
        }

        /// <summary>
        /// ホームページのURL
        /// </summary>
        public string Url
        {
            get { return lnkUrl.Text; }
            set { lnkUrl.Text = value; }
        }

        private void lnkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (Exception ex)
            {
                // The full exception text goes to the detail box so the cause stays readable.
                ErrorMessageBox.ShowMessageBox(Url + "が表示できませんでした。", "エラー", MessageBoxIcon.Error, ex.ToString());
            }
        }
    }
}
