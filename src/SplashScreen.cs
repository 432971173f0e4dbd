using System;
using System.Windows.Forms;

namespace FenleTix
{
    /// <summary>
    /// Startbild mit Logo, Programmname und Version. Es schließt sich nach einigen Sekunden selbst,
    /// da niemand sonst einen Verweis darauf hält.
    /// </summary>
    public class SplashScreen : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox PicLogo;
        private Label LblProgramm;
        private Label LblVersion;
        private System.Windows.Forms.Timer TimSchliessen;
        public SplashScreen()
        {
            InitializeComponent();
            LblVersion.Text = "Version " + FENROLOR_Version.CStr_Version;
        }
        private void TimSchliessen_Tick(object sender, EventArgs e)
        {
            TimSchliessen.Stop();
            // Dispose statt nur Close: unter Mono bleibt Close wirkungslos, solange ein modaler Dialog offen ist
            Close();
            Dispose();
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
            components = new System.ComponentModel.Container();
            PicLogo = new PictureBox();
            LblProgramm = new Label();
            LblVersion = new Label();
            TimSchliessen = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)PicLogo).BeginInit();
            SuspendLayout();
            // 
            // PicLogo
            // 
            PicLogo.Image = FenleTix.Properties.Resources.Logo_FenroLor3_GIF;
            PicLogo.Location = new System.Drawing.Point(20, 20);
            PicLogo.Name = "PicLogo";
            PicLogo.Size = new System.Drawing.Size(120, 120);
            PicLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            PicLogo.TabIndex = 0;
            PicLogo.TabStop = false;
            // 
            // LblProgramm
            // 
            LblProgramm.AutoSize = true;
            LblProgramm.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LblProgramm.Location = new System.Drawing.Point(160, 40);
            LblProgramm.Name = "LblProgramm";
            LblProgramm.Size = new System.Drawing.Size(330, 54);
            LblProgramm.TabIndex = 1;
            LblProgramm.Text = "FENROLOR.Solar";
            // 
            // LblVersion
            // 
            LblVersion.AutoSize = true;
            LblVersion.Location = new System.Drawing.Point(165, 100);
            LblVersion.Name = "LblVersion";
            LblVersion.Size = new System.Drawing.Size(70, 25);
            LblVersion.TabIndex = 2;
            // 
            // TimSchliessen
            // 
            TimSchliessen.Enabled = true;
            TimSchliessen.Interval = 3000;
            TimSchliessen.Tick += TimSchliessen_Tick;
            // 
            // SplashScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(600, 160);
            Controls.Add(LblVersion);
            Controls.Add(LblProgramm);
            Controls.Add(PicLogo);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreen";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FENROLOR.Solar";
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)PicLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
