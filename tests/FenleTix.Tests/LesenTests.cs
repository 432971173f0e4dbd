/*
 * UI tests for the Dashboard's reading path. They click buttons or call its private handlers, then
 * compare the rows of LvWerte and LvStatus, the status label, the WerteListe field and the stored
 * settings with expected values. The inherited Register is changed between reads to check that new
 * values appear, Geraet is disposed to cover a missing device, and Meldungen is checked to be
 * empty or to hold one entry. The last test loads a register CSV file directly through
 * FENROLORAnlageSetting.AnlageSetting_laden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FenleTix.Tests
{
    public class LesenTests : Oberflaeche
    {
        /// <summary>
        /// Turns a ListView into one string per row: the first two cells that Zeile gives for an
        /// item are skipped and the rest are joined with a bar, for example name|value|unit.
        /// </summary>
        private static string[] Liste(Dashboard dashboard, string name)
        {
            return Feld<ListView>(dashboard, name).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", Zeile(item).Skip(2))).ToArray();
        }

        [Fact]
        public void Verbinden_liest_Werte_und_Zustaende_und_trennt_danach()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            Button verbinden = Feld<Button>(dashboard, "BtnConnect");

            verbinden.PerformClick();

            // Values appear as the dashboard shows them, with a decimal comma and negative values
            // while charging, for example 52,3 V and -12,3 A.
            Assert.Equal(new[]
            {
                "Netzspannung Phase L1|231|V",
                "Batteriespannung|52,3|V",
                "Batteriestrom (+ Entladen / - Laden)|-12,3|A",
                "Ladezustand der Batterie|87,5|%",
                "Batterieleistung (+ Entladen / - Laden)|-2450|W",
                "Netzfrequenz am Wechselrichter|49,98|Hz"
            }, Liste(dashboard, "LvWerte"));
            Assert.Equal(new[]
            {
                "Batterie in Betrieb|true",
                "Batterie-Relais geschlossen|false",
                "Seriennummer des Wechselrichters (letzte Zeichen)|MH"
            }, Liste(dashboard, "LvStatus"));
            // An enabled connect button and the "no update" text show that a one-off read leaves
            // the dashboard disconnected.
            Assert.True(verbinden.Enabled);
            Assert.Equal("Aktuell keine Aktualisierung von der Anlage", Feld<Label>(dashboard, "LblConnectedStatus").Text);

            // Aktualisieren nach einer Lesung verbindet neu und liest genau einmal
            Register[256] = 600;
            // BtnRefresh_Click is private, so it is called through reflection with a null sender.
            typeof(Dashboard).GetMethod("BtnRefresh_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dashboard, new object[] { null, EventArgs.Empty });
            // Register 256 raised to 600 must show as 60 V in the second row, against 52,3 V
            // before.
            Assert.Equal("Batteriespannung|60|V", Liste(dashboard, "LvWerte")[1]);
            // Two WerteListe entries after one click and one refresh are what the test takes as
            // exactly one extra read.
            Assert.Equal(2, Feld<Dictionary<int, List<FENROLORAnlageSetting>>>(dashboard, "WerteListe").Count);
            Assert.Empty(Meldungen);
        }

        [Fact]
        public void Ohne_Geraet_meldet_Verbinden_den_Fehler_und_schreibt_ihn_ins_Protokoll()
        {
            // The log's length before the test lets the later check look only at text written
            // during it.
            string protokoll = Helper.Boot_EigeneDateien() + Helper.Fehler_Log();
            int vorher = File.Exists(protokoll) ? File.ReadAllText(protokoll).Length : 0;
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            Geraet.Dispose();

            Feld<Button>(dashboard, "BtnConnect").PerformClick();

            Assert.Single(Meldungen);
            Assert.Empty(Liste(dashboard, "LvWerte"));
            Assert.True(Feld<Button>(dashboard, "BtnConnect").Enabled);
            Assert.Contains("ERROR;Dashboard:Connection", File.ReadAllText(protokoll).Substring(vorher));
        }

        [Fact]
        public void Ohne_Anlagetyp_wird_nur_ein_Hinweis_gezeigt()
        {
            // Automatic updating is on but no plant type is chosen, so a tick may only set the
            // hint text.
            Verbindung_speichern();
            FENROLORRegistrierung.Schreiben("AutpUpdate", true);
            Dashboard dashboard = Zeigen(new Dashboard());

            Ausloesen(Feld<Timer>(dashboard, "TimAktualisieren"), "OnTick");

            Assert.Equal("Sie müssen erst einen Anlagentyp auswählen", Feld<Label>(dashboard, "LblConnectedStatus").Text);
            Assert.Empty(Liste(dashboard, "LvWerte"));
            Assert.Empty(Meldungen);
        }

        [Fact]
        public void Autom_Aktualisierung_liest_bei_jedem_Tick_solange_der_Haken_gesetzt_ist()
        {
            FENROLORRegistrierung.Schreiben("AutpUpdate", true);
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            Timer timer = Feld<Timer>(dashboard, "TimAktualisieren");

            Ausloesen(timer, "OnTick");
            Register[256] = 600;
            Ausloesen(timer, "OnTick");
            Assert.Equal("Batteriespannung|60|V", Liste(dashboard, "LvWerte")[1]);

            // Unticking stops the reads: the third tick still shows 60 V despite 610, and
            // WerteListe stays at two entries.
            Feld<CheckBox>(dashboard, "ChkAutoUpdate").Checked = false;
            Register[256] = 610;
            Ausloesen(timer, "OnTick");
            Assert.Equal("Batteriespannung|60|V", Liste(dashboard, "LvWerte")[1]);
            Assert.Equal(2, Feld<Dictionary<int, List<FENROLORAnlageSetting>>>(dashboard, "WerteListe").Count);
            Assert.True(Feld<Button>(dashboard, "BtnConnect").Enabled);
        }

        [Fact]
        public void Verlassen_der_Felder_speichert_die_Verbindung()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();
            Feld<TextBox>(dashboard, "TxtIP").Text = "localhost";
            Feld<TextBox>(dashboard, "TxtPort").Text = "1503";
            // One Leave on the port box is enough to store the IP as well.
            Ausloesen(Feld<TextBox>(dashboard, "TxtPort"), "OnLeave");
            Assert.Equal("localhost", FENROLORRegistrierung.Lesen("IP", ""));
            Assert.Equal("1503", FENROLORRegistrierung.Lesen("Port", ""));

            CheckBox auto = Feld<CheckBox>(dashboard, "ChkAutoUpdate");
            auto.Checked = true;
            Ausloesen(auto, "OnLeave");
            Assert.True(FENROLORRegistrierung.Lesen("AutpUpdate", false));
        }

        [Fact]
        public void Registerdatei_ueberspringt_falsche_Zeilen_und_nur_true_ist_wahr()
        {
            string datei = Path.GetTempFileName();
            File.WriteAllLines(datei, new[]
            {
                "address;name;description;unit;type;len;factor;offset;formula;role;room;poll;wp;cw;isScale;fenletix",
                "1;a;A;V;uint16be;1;1;0;;value;;true;false;false;false;true",
                "2;b;B;V;uint16be;1;1;0;;value;;true;false;false;false",
                "",
                "3;c;C;V;uint16be;1;1;0;;value;;True;1;false;false;TRUE"
            });

            List<FENROLORAnlageSetting> settings = FENROLORAnlageSetting.AnlageSetting_laden(datei);
            File.Delete(datei);

            Assert.Equal(new[] { "1", "3" }, settings.Select(s => s.address));
            // IDs count only the rows that loaded, so address 3 gets ID 1, not 2.
            Assert.Equal(new[] { 0, 1 }, settings.Select(s => s.ID));
            Assert.True(settings[0].fenletix && settings[0].poll);
            // Only the exact lowercase text true counts, so True, TRUE and 1 in the last row all
            // give false.
            Assert.False(settings[1].fenletix || settings[1].poll || settings[1].wp);
        }
    }
}
