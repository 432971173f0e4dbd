using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenleTix.Tests
{
    public class StartTests : Oberflaeche
    {
        [Fact]
        public void Dashboard_listet_Anlagetyp_und_waehlt_den_gespeicherten_wieder()
        {
            Dashboard dashboard = Dashboard_mit_Anlagetyp();

            ComboBox typen = Feld<ComboBox>(dashboard, "CbAnlagetyp");
            // Assert.Single requires exactly one listed plant type; a second entry in the type
            // list fails here.
            Assert.Equal("AlphaEss SMILE", Assert.Single(typen.Items.Cast<object>()).ToString());
            // Index 0 is the AnlageTyp value written to the registry by Dashboard_mit_Anlagetyp.
            Assert.Equal(0, typen.SelectedIndex);
            Assert.True(Feld<Button>(dashboard, "BtnConnect").Enabled);
            Assert.False(Feld<Label>(dashboard, "LblInfoAnlagetyp").Visible);
            Assert.Equal(Geraet.Port.ToString(), Feld<TextBox>(dashboard, "TxtPort").Text);
        }

        [Fact]
        public void Erster_Start_fragt_Verbindung_ab_und_speichert_sie()
        {
            bool startbildOffen = true;
            // Registered before the dashboard is shown, because the emptied registry makes the
            // dashboard ask for a connection while it opens.
            Bei<Verbindung_einstellen>(dialog =>
            {
                // Der Dialog bleibt offen, bis das Startbild sich nach 3 s selbst geschlossen hat
                DateTime bis = DateTime.Now.AddSeconds(6);
                // The assignment inside the condition records on every pass whether the splash
                // screen is still open; the 6 s cap ends the loop if it never closes, and the
                // assertion on startbildOffen then fails instead of hanging.
                while ((startbildOffen = Application.OpenForms.OfType<SplashScreen>().Any()) && DateTime.Now < bis)
                {
                    // Pumping messages lets the splash screen's own timer run and close it.
                    Application.DoEvents();
                }
                Feld<TextBox>(dialog, "TxtIP").Text = "127.0.0.1";
                Feld<TextBox>(dialog, "TxtPort").Text = "1502";
                Feld<Button>(dialog, "BtnOK").PerformClick();
            });

            Helper.SplashScreen_anzeigen();
            Dashboard dashboard = Zeigen(new Dashboard());

            Assert.False(startbildOffen);
            Assert.Equal("127.0.0.1", FENROLORRegistrierung.Lesen("IP", ""));
            Assert.Equal("1502", FENROLORRegistrierung.Lesen("Port", ""));
            // The handler never enters a device address, so 85 comes from a default in the
            // first-start flow.
            Assert.Equal("85", FENROLORRegistrierung.Lesen("GeraeteAdresse", ""));
            Assert.Equal("127.0.0.1", Feld<TextBox>(dashboard, "TxtIP").Text);
            Assert.Equal("1502", Feld<TextBox>(dashboard, "TxtPort").Text);
            Assert.Equal("85", Feld<TextBox>(dashboard, "TxtGeraeteadresse").Text);
        }

        [Fact]
        public void Erster_Start_Abbrechen_speichert_nichts()
        {
            bool gefragt = false;
            Bei<Verbindung_einstellen>(dialog =>
            {
                gefragt = true;
                Feld<TextBox>(dialog, "TxtIP").Text = "127.0.0.1";
                // The IP is typed before cancelling, so the test shows that even entered values
                // are discarded.
                Feld<Button>(dialog, "BtnAbbrechen").PerformClick();
            });

            Zeigen(new Dashboard());

            Assert.True(gefragt);
            // Getting back the default "leer" means the key was never written.
            Assert.Equal("leer", FENROLORRegistrierung.Lesen("IP", "leer"));
            Assert.Equal("leer", FENROLORRegistrierung.Lesen("Port", "leer"));
        }

        [Fact]
        public void Logo_oeffnet_Info_mit_Version()
        {
            Verbindung_speichern();
            string texte = null;
            Bei<Info>(info =>
            {
                // Joins the Text of every top-level control with "|", so Contains finds the
                // product name and version in any label.
                texte = string.Join("|", info.Controls.Cast<Control>().Select(c => c.Text));
                info.Close();
            });

            // Invokes the protected OnClick by reflection; the Info handler then runs when the
            // timer finds the open window.
            Ausloesen(Feld<PictureBox>(Zeigen(new Dashboard()), "PicLogo"), "OnClick");

            Assert.Contains("FENROLOR.Solar", texte);
            Assert.Contains(FENROLOR_Version.CStr_Version, texte);
            Assert.Contains(FENROLOR_Version.CStr_VDatum, texte);
        }

        [Fact]
        public void Fensterlage_und_Spaltenbreiten_bleiben_nach_dem_Schliessen()
        {
            Verbindung_speichern();
            Dashboard dashboard = Zeigen(new Dashboard());
            dashboard.SetBounds(40, 50, 900, 600);
            Feld<ListView>(dashboard, "LvWerte").Columns[2].Width = 222;
            dashboard.Close();
            // WerteListe gets an empty list, so the details window opens without any readings.
            WerteDetails details = Zeigen(new WerteDetails { WerteListe = new() });
            details.SetBounds(60, 70, 700, 450);
            Feld<ListView>(details, "LvWerte").Columns[3].Width = 111;
            details.Close();

            // New instances, so the asserted bounds and column widths can only come from what was
            // saved when the first ones closed.
            dashboard = Zeigen(new Dashboard());
            details = Zeigen(new WerteDetails { WerteListe = new() });

            Assert.Equal(new System.Drawing.Rectangle(40, 50, 900, 600), dashboard.Bounds);
            Assert.Equal(222, Feld<ListView>(dashboard, "LvWerte").Columns[2].Width);
            Assert.Equal(new System.Drawing.Rectangle(60, 70, 700, 450), details.Bounds);
            Assert.Equal(111, Feld<ListView>(details, "LvWerte").Columns[3].Width);
        }
    }
}
