using System.ComponentModel;

namespace FenleTix
{
	partial class Dashboard
	{
        #region Variablendeklaration

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer? components = null;
        private ListView LvWerte;
        private Label label1;
		private ComboBox CbAnlagetyp;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox TxtIP;
		private TextBox TxtPort;
		private TextBox TxtGeraeteadresse;
		private Label label5;
		private Button BtnConnect;
		private Label LblConnectedStatus;
		private CheckBox ChkAutoUpdate;
		private System.Windows.Forms.Timer TimAktualisieren;
		private ListView LvStatus;
		private ColumnHeader ChWerteDatum;
		private ColumnHeader ChWerteUhrzeit;
		private ColumnHeader ChWerteBeschreibung;
		private ColumnHeader ChWerteWert;
		private ColumnHeader ChStatusDatum;
		private ColumnHeader ChStatusUhrzeit;
		private ColumnHeader ChStatusBeschreibung;
		private ColumnHeader ChWerteEinheit;
		private ColumnHeader ChStatusWert;
		private Label LblInfoAnlagetyp;
        private ToolTip toolTip1;
        private PictureBox PicLogo;
        private Button BtnEinstellungen;

        #endregion

        #region Layout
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dashboard));
			this.LvWerte = new ListView();
			this.ChWerteDatum = new ColumnHeader();
			this.ChWerteUhrzeit = new ColumnHeader();
			this.ChWerteBeschreibung = new ColumnHeader();
			this.ChWerteWert = new ColumnHeader();
			this.ChWerteEinheit = new ColumnHeader();
			this.label1 = new Label();
			this.CbAnlagetyp = new ComboBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.TxtIP = new TextBox();
			this.TxtPort = new TextBox();
			this.TxtGeraeteadresse = new TextBox();
			this.label5 = new Label();
			this.BtnConnect = new Button();
			this.LblConnectedStatus = new Label();
			this.ChkAutoUpdate = new CheckBox();
			this.TimAktualisieren = new System.Windows.Forms.Timer(this.components);
			this.LvStatus = new ListView();
			this.ChStatusDatum = new ColumnHeader();
			this.ChStatusUhrzeit = new ColumnHeader();
			this.ChStatusBeschreibung = new ColumnHeader();
			this.ChStatusWert = new ColumnHeader();
			this.LblInfoAnlagetyp = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.BtnEinstellungen = new Button();
			this.PicLogo = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.PicLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// LvWerte
			// 
			this.LvWerte.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.LvWerte.Columns.AddRange(new ColumnHeader[] {
            this.ChWerteDatum,
            this.ChWerteUhrzeit,
            this.ChWerteBeschreibung,
            this.ChWerteWert,
            this.ChWerteEinheit});
			this.LvWerte.FullRowSelect = true;
			this.LvWerte.Location = new System.Drawing.Point(12, 144);
			this.LvWerte.Name = "LvWerte";
			this.LvWerte.Size = new System.Drawing.Size(1430, 413);
			this.LvWerte.TabIndex = 0;
			this.toolTip1.SetToolTip(this.LvWerte, "Werte");
			this.LvWerte.UseCompatibleStateImageBehavior = false;
			this.LvWerte.View = View.Details;
			this.LvWerte.Visible = false;
			this.LvWerte.Click += new System.EventHandler(this.LvWerte_Click);
			// 
			// ChWerteDatum
			// 
			this.ChWerteDatum.Text = "Datum";
			this.ChWerteDatum.Width = 100;
			// 
			// ChWerteUhrzeit
			// 
			this.ChWerteUhrzeit.Text = "Uhrzeit";
			this.ChWerteUhrzeit.Width = 100;
			// 
			// ChWerteBeschreibung
			// 
			this.ChWerteBeschreibung.Text = "Beschreibung";
			this.ChWerteBeschreibung.Width = 300;
			// 
			// ChWerteWert
			// 
			this.ChWerteWert.Text = "Wert";
			this.ChWerteWert.TextAlign = HorizontalAlignment.Right;
			this.ChWerteWert.Width = 150;
			// 
			// ChWerteEinheit
			// 
			this.ChWerteEinheit.Text = "Einheit";
			this.ChWerteEinheit.Width = 80;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(99, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 25);
			this.label1.TabIndex = 1;
			this.label1.Text = "Anlagetyp";
			// 
			// CbAnlagetyp
			// 
			this.CbAnlagetyp.FormattingEnabled = true;
			this.CbAnlagetyp.Location = new System.Drawing.Point(218, 6);
			this.CbAnlagetyp.Name = "CbAnlagetyp";
			this.CbAnlagetyp.Size = new System.Drawing.Size(701, 33);
			this.CbAnlagetyp.TabIndex = 2;
			this.toolTip1.SetToolTip(this.CbAnlagetyp, "Anlagetyp");
			this.CbAnlagetyp.SelectedValueChanged += new System.EventHandler(this.CbAnlagetyp_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(99, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 25);
			this.label2.TabIndex = 3;
			this.label2.Text = "IP-Adresse";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(421, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 25);
			this.label3.TabIndex = 4;
			this.label3.Text = "Port";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(694, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 25);
			this.label4.TabIndex = 5;
			this.label4.Text = "Geräteadresse";
			// 
			// TxtIP
			// 
			this.TxtIP.Location = new System.Drawing.Point(218, 55);
			this.TxtIP.Name = "TxtIP";
			this.TxtIP.Size = new System.Drawing.Size(179, 31);
			this.TxtIP.TabIndex = 6;
			this.TxtIP.Text = "192.168.0.134";
			this.toolTip1.SetToolTip(this.TxtIP, "IP-Adresse");
			this.TxtIP.Leave += new System.EventHandler(this.TxtIP_Leave);
			// 
			// TxtPort
			// 
			this.TxtPort.Location = new System.Drawing.Point(490, 55);
			this.TxtPort.Name = "TxtPort";
			this.TxtPort.Size = new System.Drawing.Size(179, 31);
			this.TxtPort.TabIndex = 7;
			this.TxtPort.Text = "502";
			this.toolTip1.SetToolTip(this.TxtPort, "Port");
			this.TxtPort.Leave += new System.EventHandler(this.TxtPort_Leave);
			// 
			// TxtGeraeteadresse
			// 
			this.TxtGeraeteadresse.Location = new System.Drawing.Point(853, 55);
			this.TxtGeraeteadresse.Name = "TxtGeraeteadresse";
			this.TxtGeraeteadresse.Size = new System.Drawing.Size(66, 31);
			this.TxtGeraeteadresse.TabIndex = 8;
			this.TxtGeraeteadresse.Text = "85";
			this.toolTip1.SetToolTip(this.TxtGeraeteadresse, "Geräteadresse (unit)");
			this.TxtGeraeteadresse.Leave += new System.EventHandler(this.TxtGeraeteadresse_Leave);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(21, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 25);
			this.label5.TabIndex = 9;
			this.label5.Text = "Werte";
			// 
			// BtnConnect
			// 
			this.BtnConnect.Enabled = false;
			this.BtnConnect.Image = Properties.Resources.btnRefresh48;
			this.BtnConnect.Location = new System.Drawing.Point(937, 6);
			this.BtnConnect.Name = "BtnConnect";
			this.BtnConnect.Size = new System.Drawing.Size(209, 80);
			this.BtnConnect.TabIndex = 10;
			this.toolTip1.SetToolTip(this.BtnConnect, "Verbindung zur Photovoltaikanlage herstellen");
			this.BtnConnect.UseVisualStyleBackColor = true;
			this.BtnConnect.Click += new System.EventHandler(this.BtnConnect_Click);
			// 
			// LblConnectedStatus
			// 
			this.LblConnectedStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
			this.LblConnectedStatus.Location = new System.Drawing.Point(12, 772);
			this.LblConnectedStatus.Name = "LblConnectedStatus";
			this.LblConnectedStatus.Size = new System.Drawing.Size(1430, 38);
			this.LblConnectedStatus.TabIndex = 14;
			// 
			// ChkAutoUpdate
			// 
			this.ChkAutoUpdate.AutoSize = true;
			this.ChkAutoUpdate.Location = new System.Drawing.Point(937, 103);
			this.ChkAutoUpdate.Name = "ChkAutoUpdate";
			this.ChkAutoUpdate.Size = new System.Drawing.Size(196, 29);
			this.ChkAutoUpdate.TabIndex = 15;
			this.ChkAutoUpdate.Text = "autom. aktualisieren";
			this.toolTip1.SetToolTip(this.ChkAutoUpdate, "alle 5 min autom. aktualisieren");
			this.ChkAutoUpdate.UseVisualStyleBackColor = true;
			this.ChkAutoUpdate.Leave += new System.EventHandler(this.ChkAutoUpdate_Leave);
			// 
			// TimAktualisieren
			// 
			this.TimAktualisieren.Enabled = true;
			this.TimAktualisieren.Interval = 300000;
			this.TimAktualisieren.Tick += new System.EventHandler(this.TimAktualisieren_Tick);
			// 
			// LvStatus
			// 
			this.LvStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
			this.LvStatus.Columns.AddRange(new ColumnHeader[] {
            this.ChStatusDatum,
            this.ChStatusUhrzeit,
            this.ChStatusBeschreibung,
            this.ChStatusWert});
			this.LvStatus.FullRowSelect = true;
			this.LvStatus.Location = new System.Drawing.Point(12, 563);
			this.LvStatus.Name = "LvStatus";
			this.LvStatus.Size = new System.Drawing.Size(1430, 206);
			this.LvStatus.TabIndex = 16;
			this.toolTip1.SetToolTip(this.LvStatus, "Statuswerte");
			this.LvStatus.UseCompatibleStateImageBehavior = false;
			this.LvStatus.View = View.Details;
			this.LvStatus.Visible = false;
			// 
			// ChStatusDatum
			// 
			this.ChStatusDatum.Text = "Datum";
			this.ChStatusDatum.Width = 100;
			// 
			// ChStatusUhrzeit
			// 
			this.ChStatusUhrzeit.Text = "Uhrzeit";
			this.ChStatusUhrzeit.Width = 100;
			// 
			// ChStatusBeschreibung
			// 
			this.ChStatusBeschreibung.Text = "Beschreibung";
			this.ChStatusBeschreibung.Width = 300;
			// 
			// ChStatusWert
			// 
			this.ChStatusWert.Text = "Wert";
			this.ChStatusWert.Width = 150;
			// 
			// LblInfoAnlagetyp
			// 
			this.LblInfoAnlagetyp.AutoSize = true;
			this.LblInfoAnlagetyp.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LblInfoAnlagetyp.Location = new System.Drawing.Point(218, 103);
			this.LblInfoAnlagetyp.Name = "LblInfoAnlagetyp";
			this.LblInfoAnlagetyp.Size = new System.Drawing.Size(649, 38);
			this.LblInfoAnlagetyp.TabIndex = 17;
			this.LblInfoAnlagetyp.Text = "Es gibt noch keinen Anlagetyp. Bitte auswählen.";
			// 
			// BtnEinstellungen
			// 
			this.BtnEinstellungen.Image = Properties.Resources.btnEinstellungen48;
			this.BtnEinstellungen.Location = new System.Drawing.Point(1152, 6);
			this.BtnEinstellungen.Name = "BtnEinstellungen";
			this.BtnEinstellungen.Size = new System.Drawing.Size(139, 80);
			this.BtnEinstellungen.TabIndex = 19;
			this.toolTip1.SetToolTip(this.BtnEinstellungen, "Verbindung zur Photovoltaikanlage herstellen");
			this.BtnEinstellungen.UseVisualStyleBackColor = true;
			this.BtnEinstellungen.Click += new System.EventHandler(this.BtnEinstellungen_Click);
			// 
			// PicLogo
			// 
			this.PicLogo.Image = Properties.Resources.Logo_FenroLor3_GIF;
			this.PicLogo.Location = new System.Drawing.Point(3, 6);
			this.PicLogo.Name = "PicLogo";
			this.PicLogo.Size = new System.Drawing.Size(85, 85);
			this.PicLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PicLogo.TabIndex = 18;
			this.PicLogo.TabStop = false;
			this.PicLogo.Click += new System.EventHandler(this.PicLogo_Click);
			// 
			// Dashboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1454, 819);
			this.Controls.Add(this.BtnEinstellungen);
			this.Controls.Add(this.PicLogo);
			this.Controls.Add(this.LblInfoAnlagetyp);
			this.Controls.Add(this.LvStatus);
			this.Controls.Add(this.ChkAutoUpdate);
			this.Controls.Add(this.LblConnectedStatus);
			this.Controls.Add(this.BtnConnect);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.TxtGeraeteadresse);
			this.Controls.Add(this.TxtPort);
			this.Controls.Add(this.TxtIP);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CbAnlagetyp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LvWerte);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Dashboard";
			this.Text = "FENROLOR.Solar Dashboard";
			this.FormClosed += new FormClosedEventHandler(this.Dashboard_FormClosed);
			this.Load += new System.EventHandler(this.Dashboard_Load);
			((System.ComponentModel.ISupportInitialize)(this.PicLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
