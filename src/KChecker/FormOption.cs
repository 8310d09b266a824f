/*
 * Lets the user edit a copy of a KCConfig: file encoding, normal font, text and highlight colours,
 * per-class highlight colours and the picked-up window flag. Load builds the class colour swatches
 * and then fills every control from config through SetControlValues. Colour swatches hold their
 * edits only in their BackColor until btnOK_Click copies them back into config. The font is the
 * exception, written to config as soon as the font dialog is confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KChecker
{
    public partial class FormOption : Form
    {
        public KCConfig config;
        /// <summary>
        /// One swatch per ClassColor entry, matched by index; SetControlValues and btnOK_Click
        /// assume ClassColor has at least 12 entries.
        /// </summary>
        Label[] lblClassDisp = new Label[12];
        
        

        public FormOption()
        {
            InitializeComponent();
        }

        public FormOption(KCConfig Config)
        {
            InitializeComponent();
            // The dialog edits its own KCConfig built from the caller's, and the caller reads the
            // result from the public config field.
            config = new KCConfig(Config);
        }

        private void frmOption_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < lblClassDisp.Length; i++)
            {
               lblClassDisp[i] = new Label();
               lblClassDisp[i].Parent = grpClassColor;
               lblClassDisp[i].Width = 48;
                lblClassDisp[i].Height = 24;
                // Lays the swatches out in two columns of six, 40 pixels apart; for example, i = 7
                // gives Left 100 + 1*168 = 268 and Top 32 + 1*40 = 72, the row of lblClass3.
                lblClassDisp[i].Left = 100 + i / 6 * 168;
                lblClassDisp[i].Top = 32 + i % 6 * 40;
                lblClassDisp[i].BorderStyle = BorderStyle.Fixed3D;
                lblClassDisp[i].Click += new EventHandler(lblClassDisp_Click);
            }

            // Needs the swatches created above, because it indexes into lblClassDisp.
            SetControlValues();
        }

        private void SetControlValues()
        {
            // The combo index is cast to and from the FileType enum, so the item order (Shift-JIS,
            // UTF-8) must line up with the enum values.
            cmbFileType.SelectedIndex = (int)config.filetype;
            lblNormalFont.Text = config.NormalFont.FontFamily.Name + ", " + config.NormalFont.SizeInPoints.ToString() + "pt";
            lblLetterColorDisp.BackColor = config.TextColor;
            lblHighlightColorDisp.BackColor = config.HighlightColor;

            for (int i = 0; i < lblClassDisp.Length; i++)
            {
                lblClassDisp[i].BackColor = config.ClassColor[i];
            }

            chkPickedup.Checked = config.ViewPickedup;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only the controls show the defaults here; colours and the check box reach config
            // again only when OK is pressed.
            config = new KCConfig();
            SetControlValues();
        }

        private void btnSetNormalFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = config.NormalFont;

            if(fd.ShowDialog() == DialogResult.OK)
            {
                config.NormalFont = fd.Font;
                lblNormalFont.Text = config.NormalFont.FontFamily.Name + ", " + config.NormalFont.SizeInPoints.ToString() + "pt";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            config.filetype = (KCConfig.FileType)cmbFileType.SelectedIndex;
            config.TextColor = lblLetterColorDisp.BackColor;
            config.HighlightColor = lblHighlightColorDisp.BackColor;

            for (int i = 0; i < lblClassDisp.Length; i++)
            {
                config.ClassColor[i] = lblClassDisp[i].BackColor;
            }
            config.ViewPickedup = chkPickedup.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void lblLetterColorDisp_Click(object sender, EventArgs e)
        {
            lblLetterColorDisp.BackColor=SetColor(lblLetterColorDisp.BackColor);
        }

        private void lblHighlightColorDisp_Click(object sender, EventArgs e)
        {
            lblHighlightColorDisp.BackColor = SetColor(lblHighlightColorDisp.BackColor);
        }

        private void lblClassDisp_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.BackColor = SetColor(lbl.BackColor);
        }

        private Color SetColor(Color c)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = c;
            // Puts the current colour into the dialog's custom colour slots so it stays easy to
            // pick again.
            cd.CustomColors = new int[] { ColorTranslator.ToWin32(c) };

            if (cd.ShowDialog() == DialogResult.OK)
            {
                return cd.Color;
            }
            else
            {
                return c;
            }
        }

    }
}
