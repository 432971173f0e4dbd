using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ScottPlot.Plottables;
using ScottPlot.WinForms;
using Xunit;

namespace FenleTix.Tests
{
    public class VerlaufTests : Oberflaeche
    {
        /// <summary>
        /// Klickt die Batteriespannung im Dashboard an und gibt das geöffnete Detailfenster zurück.
        /// </summary>
        private static WerteDetails Details_oeffnen(Dashboard dashboard)
        {
            // Item 1 is the battery voltage row, as the asserted description Batteriespannung
            // shows.
            ListView werte = Feld<ListView>(dashboard, "LvWerte");
            werte.Items[1].Selected = true;
            Ausloesen(werte, "OnClick");
            // Single throws if no details window or more than one is open, so a previously opened
            // one must be closed first.
            return Application.OpenForms.OfType<WerteDetails>().Single();
        }

        private static string[] Details_Werte(WerteDetails details)
        {
            // Columns 2 and 3 hold description and value, joined as "description|value" per row.
            return Feld<ListView>(details, "LvWerte").Items.Cast<ListViewItem>()
                .Select(item => Zeile(item)[2] + "|" + Zeile(item)[3]).ToArray();
        }

        [Fact]
        public void Details_aus_dem_Speicher_zeigen_jede_Lesung_und_ab_zwei_das_Diagramm()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            Button verbinden = Feld<Button>(dashboard, "BtnConnect");
            verbinden.PerformClick();

            WerteDetails details = Details_oeffnen(dashboard);
            // Raw 523 with factor 0.1 gives 52.3, shown with a comma under de-DE.
            Assert.Equal(new[] { "Batteriespannung|52,3" }, Details_Werte(details));
            // One reading is not enough for the chart, so it stays hidden.
            Assert.False(Feld<FormsPlot>(details, "FpChart").Visible);
            details.Close();

            // A new raw value makes the second reading distinguishable: 530 × 0.1 = 53, shown
            // without decimals.
            Register[256] = 530;
            verbinden.PerformClick();
            details = Details_oeffnen(dashboard);
            Assert.Equal(new[] { "Batteriespannung|52,3", "Batteriespannung|53" }, Details_Werte(details));
            FormsPlot diagramm = Feld<FormsPlot>(details, "FpChart");
            Assert.True(diagramm.Visible);
            Assert.Single(diagramm.Plot.GetPlottables());
            // The axis label is the setting's unit.
            Assert.Equal("V", diagramm.Plot.Axes.Left.Label.Text);
            Assert.Empty(Meldungen);

            // Eine fehlgeschlagene Lesung wird gemeldet und kommt nicht in den Verlauf
            Register.Remove(256);
            verbinden.PerformClick();
            // Exactly one message box, and no earlier reading produced one.
            Assert.Single(Meldungen);
            Assert.DoesNotContain(Feld<Dictionary<int, List<FENROLORAnlageSetting>>>(dashboard, "WerteListe")[3], s => s.ID == 1);
        }

        [Fact]
        public void Faktor_gilt_auch_wo_der_Punkt_das_Dezimaltrennzeichen_ist()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            // Only the current thread switches to en-US after the dashboard is open, so scaling
            // with the factor must not depend on a comma decimal separator.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Button verbinden = Feld<Button>(dashboard, "BtnConnect");
            verbinden.PerformClick();
            Register[256] = 530;
            verbinden.PerformClick();

            // Raw -123 × 0.1 = -12.3, now written with a point.
            Assert.Equal("-12.3", Zeile(Feld<ListView>(dashboard, "LvWerte").Items[2])[3]);
            WerteDetails details = Details_oeffnen(dashboard);
            Assert.Equal(new[] { "Batteriespannung|52.3", "Batteriespannung|53" }, Details_Werte(details));
            Scatter linie = Feld<FormsPlot>(details, "FpChart").Plot.GetPlottables().OfType<Scatter>().Single();
            // Rounded to two places because 523 × 0.1 is not exactly 52.3 as a double.
            Assert.Equal(new[] { 52.3, 53 }, linie.Data.GetScatterPoints().Select(p => Math.Round(p.Y, 2)));
        }

        /// <summary>
        /// readlink from libc with /proc/self/fd limits this helper to Linux.
        /// </summary>
        [DllImport("libc")]
        private static extern int readlink(string pfad, byte[] puffer, int laenge);

        /// <summary>
        /// Zählt die Dateien, die dieser Prozess offen hat und deren Pfad auf name endet.
        /// </summary>
        private static int Offene_Dateien(string name)
        {
            byte[] puffer = new byte[4096];
            // Each entry in /proc/self/fd links to a file the process holds open; readlink returns
            // the byte count without a terminator, so only that many bytes of the reused buffer
            // are decoded.
            return Directory.GetFileSystemEntries("/proc/self/fd").Count(fd =>
            {
                int laenge = readlink(fd, puffer, puffer.Length);
                return laenge > 0 && Encoding.UTF8.GetString(puffer, 0, laenge).EndsWith(name);
            });
        }

        [Fact]
        public void SQL_Server_speichert_jede_Lesung_und_liefert_sie_der_Reihe_nach()
        {
            // A unique name per run keeps rows from earlier runs out of the counts.
            string datenbank = "Test" + Guid.NewGuid().ToString("N");
            // Datenbanknutzung 1 with server and name must be in the registry before the dashboard
            // is shown.
            FENROLORRegistrierung.Schreiben("Datenbanknutzung", 1);
            FENROLORRegistrierung.Schreiben("SQLServer", "localhost");
            FENROLORRegistrierung.Schreiben("Datenbankname", datenbank);
            try
            {
                Dashboard dashboard = Dashboard_mit_Anlagetyp();
                Button verbinden = Feld<Button>(dashboard, "BtnConnect");
                verbinden.PerformClick();
                Register[256] = 530;
                verbinden.PerformClick();
                // No handle to the database file may stay open after both readings.
                Assert.Equal(0, Offene_Dateien(datenbank + ".sqlite"));

                SQLDatenbank server = FENROLORDatenbank.GetServerangaben();
                List<FENROLORAnlageSetting> spannung = FENROLORAnlageSetting.ReadWerte(1, server);
                // The database holds the raw values, 523 and 530, not the scaled ones.
                Assert.Equal(new[] { 523.0, 530.0 }, spannung.Select(w => w.WertDouble));
                Assert.True(spannung[0].Datum <= spannung[1].Datum && spannung[1].Datum <= DateTime.Now);
                Assert.Equal(new[] { "Batteriespannung", "0.1", "V", "value" }, new[] { spannung[0].description, spannung[0].factor, spannung[0].unit, spannung[0].role });
                Assert.True(spannung[0].fenletix && spannung[0].poll && !spannung[0].wp);
                List<FENROLORAnlageSetting> datei = FENROLORAnlageSetting.AnlageSetting_laden("alphaEss.csv");
                // Every setting of alphaEss.csv marked fenletix has both readings stored; all
                // others have none.
                Assert.All(datei, s => Assert.Equal(s.fenletix ? 2 : 0, FENROLORAnlageSetting.ReadWerte(s.ID, server).Count));
                // With a database in use, readings do not go into the in-memory history.
                Assert.Empty(Feld<Dictionary<int, List<FENROLORAnlageSetting>>>(dashboard, "WerteListe"));

                // The details window reads the rows back from the database and shows them as in
                // the in-memory case.
                Assert.Equal(new[] { "Batteriespannung|52,3", "Batteriespannung|53" }, Details_Werte(Details_oeffnen(dashboard)));
                Assert.Empty(Meldungen);

                // Eine fehlgeschlagene Lesung wird gemeldet und nicht gespeichert
                Register.Remove(256);
                verbinden.PerformClick();
                Assert.Single(Meldungen);
                // Still two rows for ID 1, so nothing was stored for the failed reading.
                Assert.Equal(2, FENROLORAnlageSetting.ReadWerte(1, server).Count);
            }
            finally
            {
                // Deleted in finally so the file is removed even when an assertion fails.
                File.Delete(datenbank + ".sqlite");
            }
        }

        [Fact]
        public void Einstellungen_speichern_mit_OK_und_nicht_mit_Abbrechen()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            // Shared filler, so both passes enter identical values and only the pressed button
            // differs.
            Action<Einstellungen> ausfuellen = dialog =>
            {
                Feld<RadioButton>(dialog, "RbSqlServerDB").PerformClick();
                Feld<TextBox>(dialog, "TxtSQLServer").Text = "localhost";
                Feld<TextBox>(dialog, "TxtInstanz").Text = "SOLAR";
                Feld<TextBox>(dialog, "TxtDatenbankname").Text = "Solar";
            };
            Bei<Einstellungen>(dialog =>
            {
                ausfuellen(dialog);
                Feld<Button>(dialog, "BtnAbbrechen").PerformClick();
            });
            Feld<Button>(dashboard, "BtnEinstellungen").PerformClick();
            // The default -1 coming back means cancelling wrote nothing.
            Assert.Equal(-1, FENROLORRegistrierung.Lesen("Datenbanknutzung", -1));
            Assert.Equal("leer", FENROLORRegistrierung.Lesen("Datenbankname", "leer"));

            Bei<Einstellungen>(dialog =>
            {
                ausfuellen(dialog);
                Feld<Button>(dialog, "BtnOK").PerformClick();
            });
            Feld<Button>(dashboard, "BtnEinstellungen").PerformClick();
            Assert.Equal(1, FENROLORRegistrierung.Lesen("Datenbanknutzung", -1));
            Assert.Equal("localhost", FENROLORRegistrierung.Lesen("SQLServer", ""));
            Assert.Equal("SOLAR", FENROLORRegistrierung.Lesen("Instanz", ""));
            Assert.Equal("Solar", FENROLORRegistrierung.Lesen("Datenbankname", ""));
        }

        [Fact]
        public void Fehler_der_Datenbank_stehen_im_Fehlerprotokoll()
        {
            SQLDatenbank server = new() { SQLServerName = "localhost", SQLServerInstanz = "", SQLServerDatabaseName = "Test" + Guid.NewGuid().ToString("N") };
            // Path of the error log, built from Boot_EigeneDateien and Fehler_Log.
            string protokoll = Helper.Boot_EigeneDateien() + Helper.Fehler_Log();
            // The length before the call lets the final check look only at text this test
            // appended.
            int vorher = File.Exists(protokoll) ? File.ReadAllText(protokoll).Length : 0;
            try
            {
                // Any exception type passes; only the log entry is checked in detail.
                Assert.ThrowsAny<Exception>(() => FENROLORAnlageSetting.ReadWerte(1, server));
            }
            finally
            {
                File.Delete(server.SQLServerDatabaseName + ".sqlite");
            }

            // Substring(vorher) skips entries written before this test.
            Assert.Contains("ERROR;FENROLORAnlageSetting:ReadWerte", File.ReadAllText(protokoll).Substring(vorher));
        }
    }
}
