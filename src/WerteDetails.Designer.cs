namespace FenleTix
{
  partial class WerteDetails
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ListView LvWerte;
        private System.Windows.Forms.ColumnHeader ChWerteDatum;
        private System.Windows.Forms.ColumnHeader ChWerteUhrzeit;
    private System.Windows.Forms.ColumnHeader ChWerteBeschreibung;
    private System.Windows.Forms.ColumnHeader ChWerteWert;
    private System.Windows.Forms.ColumnHeader ChWerteEinheit;
    private System.Windows.Forms.Button BtnRefresh;
    private ScottPlot.WinForms.FormsPlot FpChart;
    private System.Windows.Forms.Timer TimAktualisieren;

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
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.LvWerte = new System.Windows.Forms.ListView();
            this.ChWerteDatum = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ChWerteUhrzeit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ChWerteBeschreibung = new System.Windows.Forms.ColumnHeader();
            this.ChWerteWert = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ChWerteEinheit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.BtnRefresh = new System.Windows.Forms.Button();
            this.FpChart = new ScottPlot.WinForms.FormsPlot();
            this.TimAktualisieren = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 328);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 25);
            this.label5.TabIndex = 11;
            this.label5.Text = "Werte";
            // 
            // LvWerte
            // 
            this.LvWerte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LvWerte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ChWerteDatum,
            this.ChWerteUhrzeit,
            this.ChWerteBeschreibung,
            this.ChWerteWert,
            this.ChWerteEinheit});
            this.LvWerte.FullRowSelect = true;
            this.LvWerte.Location = new System.Drawing.Point(12, 368);
            this.LvWerte.Name = "LvWerte";
            this.LvWerte.Size = new System.Drawing.Size(969, 231);
            this.LvWerte.TabIndex = 10;
            this.LvWerte.UseCompatibleStateImageBehavior = false;
            this.LvWerte.View = System.Windows.Forms.View.Details;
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
            this.ChWerteWert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ChWerteWert.Width = 150;
            // 
            // ChWerteEinheit
            // 
            this.ChWerteEinheit.Text = "Einheit";
            this.ChWerteEinheit.Width = 80;
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRefresh.Image = global::FenleTix.Properties.Resources.btnRefresh48;
            this.BtnRefresh.Location = new System.Drawing.Point(821, 307);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new System.Drawing.Size(160, 58);
            this.BtnRefresh.TabIndex = 13;
            this.BtnRefresh.UseVisualStyleBackColor = true;
            this.BtnRefresh.Visible = false;
            this.BtnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // FpChart
            // 
            this.FpChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FpChart.DisplayScale = 1.5F;
            this.FpChart.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FpChart.Location = new System.Drawing.Point(12, 12);
            this.FpChart.Name = "FpChart";
            this.FpChart.Size = new System.Drawing.Size(969, 289);
            this.FpChart.TabIndex = 14;
            // 
            // TimAktualisieren
            // 
            this.TimAktualisieren.Enabled = true;
            this.TimAktualisieren.Interval = 300000;
            this.TimAktualisieren.Tick += new System.EventHandler(this.TimAktualisieren_Tick);
            // 
            // WerteDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 611);
            this.Controls.Add(this.FpChart);
            this.Controls.Add(this.BtnRefresh);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.LvWerte);
            this.Name = "WerteDetails";
            this.Text = "FENROLOR.Solar Details";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WerteDetails_FormClosed);
            this.Load += new System.EventHandler(this.WerteDetails_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
  }
}
