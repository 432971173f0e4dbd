/*
 * Builds the program's about dialog: a fixed dialog centred on its parent, with the logo, the
 * program name and two labels that the constructor fills from the FENROLOR_Version constants.
 * BtnOK is both AcceptButton and CancelButton, so Enter, Escape and a click all reach BtnOK_Click,
 * which closes the form.
 */
using System;
using System.Windows.Forms;

namespace FenleTix
{
    /// <summary>
    /// Zeigt Programmname, Version und Versionsdatum.
    /// </summary>
    public class Info : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox PicLogo;
        private Label LblProgramm;
        private Label LblVersion;
        private Label LblVersionDatum;
        private Button BtnOK;
        public Info()
        {
            InitializeComponent();
            // Filled in after InitializeComponent because the designer leaves both labels without
            // text, and AutoSize lets them grow to fit.
            LblVersion.Text = "Version " + FENROLOR_Version.CStr_Version;
            LblVersionDatum.Text = "vom " + FENROLOR_Version.CStr_VDatum;
        }
        private void BtnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PicLogo = new PictureBox();
            LblProgramm = new Label();
            LblVersion = new Label();
            LblVersionDatum = new Label();
            BtnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)PicLogo).BeginInit();
            SuspendLayout();
            // 
            // PicLogo
            // 
            PicLogo.Image = FenleTix.Properties.Resources.Logo_FenroLor3_GIF;
            PicLogo.Location = new System.Drawing.Point(12, 12);
            PicLogo.Name = "PicLogo";
            PicLogo.Size = new System.Drawing.Size(85, 85);
            PicLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            PicLogo.TabIndex = 0;
            PicLogo.TabStop = false;
            // 
            // LblProgramm
            // 
            LblProgramm.AutoSize = true;
            LblProgramm.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LblProgramm.Location = new System.Drawing.Point(115, 12);
            LblProgramm.Name = "LblProgramm";
            LblProgramm.Size = new System.Drawing.Size(230, 38);
            LblProgramm.TabIndex = 1;
            LblProgramm.Text = "FENROLOR.Solar";
            // 
            // LblVersion
            // 
            LblVersion.AutoSize = true;
            LblVersion.Location = new System.Drawing.Point(115, 60);
            LblVersion.Name = "LblVersion";
            LblVersion.Size = new System.Drawing.Size(70, 25);
            LblVersion.TabIndex = 2;
            // 
            // LblVersionDatum
            // 
            LblVersionDatum.AutoSize = true;
            LblVersionDatum.Location = new System.Drawing.Point(115, 90);
            LblVersionDatum.Name = "LblVersionDatum";
            LblVersionDatum.Size = new System.Drawing.Size(70, 25);
            LblVersionDatum.TabIndex = 3;
            // 
            // BtnOK
            // 
            BtnOK.Location = new System.Drawing.Point(264, 135);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(120, 40);
            BtnOK.TabIndex = 4;
            BtnOK.Text = "OK";
            BtnOK.UseVisualStyleBackColor = true;
            BtnOK.Click += BtnOK_Click;
            // 
            // Info
            // 
            AcceptButton = BtnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtnOK;
            ClientSize = new System.Drawing.Size(396, 187);
            Controls.Add(BtnOK);
            Controls.Add(LblVersionDatum);
            Controls.Add(LblVersion);
            Controls.Add(LblProgramm);
            Controls.Add(PicLogo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Info";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FENROLOR.Solar Info";
            ((System.ComponentModel.ISupportInitialize)PicLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
