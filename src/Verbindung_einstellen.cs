/*
 * Asks the user for the Modbus TCP connection of the plant (IP address, port, device address) and
 * stores the three texts through FENROLORRegistrierung.Schreiben under the keys IP, Port and
 * GeraeteAdresse. The port box starts at 502 and the device address at 85. OK, or Enter, writes
 * all three and closes the form. Abbrechen, or Escape, closes it without writing.
 */
using System;
using System.Windows.Forms;

namespace FenleTix
{
    /// <summary>
    /// Fragt beim ersten Start die Verbindungsdaten der Anlage ab und speichert sie unter den
    /// Schlüsseln, die das Dashboard liest.
    /// </summary>
    public class Verbindung_einstellen : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox TxtIP;
        private TextBox TxtPort;
        private TextBox TxtGeraeteadresse;
        private Button BtnOK;
        private Button BtnAbbrechen;
        public Verbindung_einstellen()
        {
            InitializeComponent();
        }
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Each value is stored as the raw text of its box, so an empty box writes an empty
            // string.
            FENROLORRegistrierung.Schreiben("IP", TxtIP.Text);
            FENROLORRegistrierung.Schreiben("Port", TxtPort.Text);
            FENROLORRegistrierung.Schreiben("GeraeteAdresse", TxtGeraeteadresse.Text);
            Close();
        }
        private void BtnAbbrechen_Click(object sender, EventArgs e)
        {
            // Closes without writing, so any values saved earlier stay as they were.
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
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            TxtIP = new TextBox();
            TxtPort = new TextBox();
            TxtGeraeteadresse = new TextBox();
            BtnOK = new Button();
            BtnAbbrechen = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(560, 60);
            label1.TabIndex = 0;
            label1.Text = "Bitte geben Sie die Verbindungsdaten Ihrer Photovoltaikanlage (Modbus TCP) ein.";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 85);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(97, 25);
            label2.TabIndex = 1;
            label2.Text = "IP-Adresse";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 132);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(44, 25);
            label3.TabIndex = 3;
            label3.Text = "Port";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 179);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(123, 25);
            label4.TabIndex = 5;
            label4.Text = "Geräteadresse";
            // 
            // TxtIP
            // 
            TxtIP.Location = new System.Drawing.Point(200, 82);
            TxtIP.Name = "TxtIP";
            TxtIP.Size = new System.Drawing.Size(179, 31);
            TxtIP.TabIndex = 2;
            // 
            // TxtPort
            // 
            TxtPort.Location = new System.Drawing.Point(200, 129);
            TxtPort.Name = "TxtPort";
            TxtPort.Size = new System.Drawing.Size(179, 31);
            TxtPort.TabIndex = 4;
            TxtPort.Text = "502";
            // 
            // TxtGeraeteadresse
            // 
            TxtGeraeteadresse.Location = new System.Drawing.Point(200, 176);
            TxtGeraeteadresse.Name = "TxtGeraeteadresse";
            TxtGeraeteadresse.Size = new System.Drawing.Size(66, 31);
            TxtGeraeteadresse.TabIndex = 6;
            TxtGeraeteadresse.Text = "85";
            // 
            // BtnOK
            // 
            BtnOK.Image = FenleTix.Properties.Resources.btnAendern48;
            BtnOK.Location = new System.Drawing.Point(184, 230);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(191, 78);
            BtnOK.TabIndex = 7;
            BtnOK.Text = "OK";
            BtnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            BtnOK.UseVisualStyleBackColor = true;
            BtnOK.Click += BtnOK_Click;
            // 
            // BtnAbbrechen
            // 
            BtnAbbrechen.Image = FenleTix.Properties.Resources.Vista_Abbrechen;
            BtnAbbrechen.Location = new System.Drawing.Point(381, 230);
            BtnAbbrechen.Name = "BtnAbbrechen";
            BtnAbbrechen.Size = new System.Drawing.Size(191, 78);
            BtnAbbrechen.TabIndex = 8;
            BtnAbbrechen.Text = "Abbrechen";
            BtnAbbrechen.TextImageRelation = TextImageRelation.ImageBeforeText;
            BtnAbbrechen.UseVisualStyleBackColor = true;
            BtnAbbrechen.Click += BtnAbbrechen_Click;
            // 
            // Verbindung_einstellen
            // 
            AcceptButton = BtnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtnAbbrechen;
            ClientSize = new System.Drawing.Size(584, 320);
            Controls.Add(BtnAbbrechen);
            Controls.Add(BtnOK);
            Controls.Add(TxtGeraeteadresse);
            Controls.Add(TxtPort);
            Controls.Add(TxtIP);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Verbindung_einstellen";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FENROLOR.Solar Verbindung einstellen";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
