/*
 * Settings dialog that loads a stored database-usage choice when the form loads and shows it as
 * one of two radio buttons, alongside server, instance and database name taken from
 * FENROLORDatenbank. Clicking a radio button changes the shared Datenbanknutzung field. OK writes
 * that field and the three text boxes through FENROLORRegistrierung and then closes the form,
 * while Cancel closes without writing. Errors while saving or displaying are logged and then
 * rethrown.
 */
using System;
using System.Windows.Forms;

namespace FenleTix
{
    public class Einstellungen : Form
    {
        /// <summary>
        /// 0 means no database and 1 means SQL Server; it is set on load, changed by the two
        /// radio-button Click handlers, and written back on OK.
        /// </summary>
        private int Datenbanknutzung;
        private System.ComponentModel.IContainer components = null;
        private RadioButton RbKeineDB;
        private RadioButton RbSqlServerDB;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox TxtSQLServer;
        private TextBox TxtInstanz;
        private TextBox TxtDatenbankname;
        private Button BtnOK;
        private Button BtnAbbrechen;
        private CheckBox checkBox1;
        private PictureBox pictureBox1;
        public Einstellungen()
        {
            InitializeComponent();
        }
        private void BtnAbbrechen_Click(object? sender, EventArgs e)
        {
            Modul_beenden();
        }
        private void Modul_beenden()
        {
            Close();
        }
        private void BtnOK_Click(object? sender, EventArgs e)
        {
            // Saving runs before closing, so if a write throws, the exception escapes after
            // logging and Modul_beenden is never reached, leaving the form open.
            Einstellungen_speichern();
            Modul_beenden();
        }
        private void Einstellungen_speichern()
        {
            try
            {
                // The choice is stored as an int and the three connection parts as strings, each
                // under its own fixed key.
                FENROLORRegistrierung.Schreiben("Datenbanknutzung", Datenbanknutzung);
                FENROLORRegistrierung.Schreiben("SQLServer", TxtSQLServer.Text);
                FENROLORRegistrierung.Schreiben("Instanz", TxtInstanz.Text);
                FENROLORRegistrierung.Schreiben("Datenbankname", TxtDatenbankname.Text);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "Einstellungen:Einstellungen_speichern", ex);
                // A bare throw rethrows the same exception, so the caller still sees the original
                // failure after it has been logged.
                throw;
            }
        }
        private void RbKeineDB_Click(object? sender, EventArgs e)
        {
            Datenbanknutzung = 0;
        }
        private void RbSqlServerDB_Click(object? sender, EventArgs e)
        {
            Datenbanknutzung = 1;
        }
        private void Einstellungen_Load(object? sender, EventArgs e)
        {
            // This must run before Einstellungen_anzeigen, which picks the radio button from this
            // value.
            Datenbanknutzung = FENROLORRegistrierung.Lesen("Datenbanknutzung", 0);
            Einstellungen_anzeigen();
        }
        private void Einstellungen_anzeigen()
        {
            try
            {
                // Any stored value other than 0 or 1 checks neither button here, so the designer
                // default RbKeineDB stays checked while the field keeps the stored value, which OK
                // writes back unchanged unless a button is clicked.
                if (Datenbanknutzung == 0)
                {
                    RbKeineDB.Checked = true;
                }
                else if (Datenbanknutzung == 1)
                {
                    RbSqlServerDB.Checked = true;
                }
                // The text boxes are filled from FENROLORDatenbank rather than read back from the
                // keys written in Einstellungen_speichern.
                TxtDatenbankname.Text = FENROLORDatenbank.DB_Setting_Datenbankname();
                TxtInstanz.Text = FENROLORDatenbank.DB_Setting_Instanz();
                TxtSQLServer.Text = FENROLORDatenbank.DB_Setting_SQLServer();
            }
            catch (Exception ex)
            {
                // The log context names Einstellungen_Load because this method is only called from
                // that handler.
                FENROLORLogging.WriteErrorLog("ERROR", "Einstellungen:Einstellungen_Load", ex);
                throw;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container; base.Dispose still runs in
            // both cases.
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
            System.ComponentModel.ComponentResourceManager resources = new(typeof(Einstellungen));
            RbKeineDB = new RadioButton();
            RbSqlServerDB = new RadioButton();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            TxtSQLServer = new TextBox();
            TxtInstanz = new TextBox();
            TxtDatenbankname = new TextBox();
            BtnOK = new Button();
            BtnAbbrechen = new Button();
            checkBox1 = new CheckBox();
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // RbKeineDB
            // 
            RbKeineDB.AutoSize = true;
            RbKeineDB.Checked = true;
            RbKeineDB.Location = new System.Drawing.Point(12, 141);
            RbKeineDB.Name = "RbKeineDB";
            RbKeineDB.Size = new System.Drawing.Size(293, 29);
            RbKeineDB.TabIndex = 0;
            RbKeineDB.TabStop = true;
            RbKeineDB.Text = "Daten nicht speichern (Standard)";
            RbKeineDB.UseVisualStyleBackColor = true;
            RbKeineDB.Click += RbKeineDB_Click;
            // 
            // RbSqlServerDB
            // 
            RbSqlServerDB.AutoSize = true;
            RbSqlServerDB.Location = new System.Drawing.Point(12, 200);
            RbSqlServerDB.Name = "RbSqlServerDB";
            RbSqlServerDB.Size = new System.Drawing.Size(369, 29);
            RbSqlServerDB.TabIndex = 1;
            RbSqlServerDB.TabStop = true;
            RbSqlServerDB.Text = "Daten in SQL-Server-Datenbank speichern";
            RbSqlServerDB.UseVisualStyleBackColor = true;
            RbSqlServerDB.Click += RbSqlServerDB_Click;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(747, 116);
            label1.TabIndex = 2;
            label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(39, 250);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(183, 25);
            label2.TabIndex = 3;
            label2.Text = "Microsoft-SQL-Server";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(39, 297);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(68, 25);
            label3.TabIndex = 4;
            label3.Text = "Instanz";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(39, 346);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(152, 25);
            label4.TabIndex = 5;
            label4.Text = "Datenbank-Name";
            // 
            // TxtSQLServer
            // 
            TxtSQLServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtSQLServer.Location = new System.Drawing.Point(314, 250);
            TxtSQLServer.Name = "TxtSQLServer";
            TxtSQLServer.Size = new System.Drawing.Size(459, 31);
            TxtSQLServer.TabIndex = 6;
            // 
            // TxtInstanz
            // 
            TxtInstanz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtInstanz.Location = new System.Drawing.Point(314, 294);
            TxtInstanz.Name = "TxtInstanz";
            TxtInstanz.Size = new System.Drawing.Size(459, 31);
            TxtInstanz.TabIndex = 7;
            // 
            // TxtDatenbankname
            // 
            TxtDatenbankname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtDatenbankname.Location = new System.Drawing.Point(314, 343);
            TxtDatenbankname.Name = "TxtDatenbankname";
            TxtDatenbankname.Size = new System.Drawing.Size(459, 31);
            TxtDatenbankname.TabIndex = 8;
            // 
            // BtnOK
            // 
            BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnOK.Image = FenleTix.Properties.Resources.btnAendern48;
            BtnOK.Location = new System.Drawing.Point(385, 474);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(191, 78);
            BtnOK.TabIndex = 9;
            BtnOK.UseVisualStyleBackColor = true;
            BtnOK.Click += BtnOK_Click;
            // 
            // BtnAbbrechen
            // 
            BtnAbbrechen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnAbbrechen.Image = FenleTix.Properties.Resources.Vista_Abbrechen;
            BtnAbbrechen.Location = new System.Drawing.Point(582, 474);
            BtnAbbrechen.Name = "BtnAbbrechen";
            BtnAbbrechen.Size = new System.Drawing.Size(191, 78);
            BtnAbbrechen.TabIndex = 10;
            BtnAbbrechen.UseVisualStyleBackColor = true;
            BtnAbbrechen.Click += BtnAbbrechen_Click;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Checked = true;
            checkBox1.CheckState = CheckState.Checked;
            checkBox1.Enabled = false;
            checkBox1.Location = new System.Drawing.Point(314, 400);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(200, 29);
            checkBox1.TabIndex = 11;
            checkBox1.Text = "Integrierte Sicherheit";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = FenleTix.Properties.Resources.AlphaEss_Anlage_Keller;
            pictureBox1.Location = new System.Drawing.Point(793, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(325, 564);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 12;
            pictureBox1.TabStop = false;
            // 
            // Einstellungen
            // 
            AcceptButton = BtnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtnAbbrechen;
            ClientSize = new System.Drawing.Size(1118, 564);
            Controls.Add(pictureBox1);
            Controls.Add(checkBox1);
            Controls.Add(BtnOK);
            Controls.Add(BtnAbbrechen);
            Controls.Add(TxtDatenbankname);
            Controls.Add(TxtInstanz);
            Controls.Add(TxtSQLServer);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(RbSqlServerDB);
            Controls.Add(RbKeineDB);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Einstellungen";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FENROLOR.Solar Einstellungen";
            Load += Einstellungen_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
