/*
 * Shows the readings of one item as a table and, when there are at least two, as a time chart. On
 * Load the form restores its saved position and column widths, then Werte_auflisten clears the
 * ListView, fills it row by row through WriteListe and passes the same list to Chart. The hidden
 * refresh button and the timer tick run that same path again. A stored setting decides whether the
 * readings come from WerteListe, set by the caller, or from the database by ID. Closing saves
 * position and column widths under the same keys that Load reads.
 */
using ScottPlot;
using ScottPlot.Plottables;
using ScottPlot.WinForms;
using System.Globalization;
namespace FenleTix;
public partial class WerteDetails : Form
{
	public List<FENROLORAnlageSetting> WerteListe { get; set; }
	/// <summary>
	/// Used only when readings are reloaded from the database.
	/// </summary>
	public int ID { get; set; }
	public WerteDetails()
	{
		InitializeComponent();
	}

	private void WerteDetails_Load(object sender, EventArgs e)
	{
		// Stays hidden until Chart has at least two readings to draw.
		FpChart.Visible = false;
		Helper.Koordinaten_laden(this, "WerteDetails", 20, 20, 800, 500);
		Helper.SpaltenBreite_laden_Tabelle("WerteDetailsTabelle", LvWerte);
		Werte_auflisten();
	}

	void Werte_auflisten()
	{
		try
		{
      LvWerte.Items.Clear();
			// 0 lists the readings the caller passed in WerteListe, 1 reloads from the database by
			// ID; any other value leaves the list empty.
			int DBaktiv = FENROLORRegistrierung.Lesen("Datenbanknutzung", 0);

			// Speicher
			if (DBaktiv == 0)
			{
				foreach (FENROLORAnlageSetting Setting in WerteListe)
				{
					WriteListe(Setting);
				}
				Chart(WerteListe);
			}

			// Database
			else if (DBaktiv == 1)
			{
        // Serverangaben holen
        SQLDatenbank Server = FENROLORDatenbank.GetServerangaben();
        // Database mode overwrites WerteListe, so memory mode needs WerteListe set by the caller
        // before Load.
        WerteListe = FENROLORAnlageSetting.ReadWerte(ID, Server);
        foreach (FENROLORAnlageSetting Setting in WerteListe)
        {
          WriteListe(Setting);
        }
        Chart(WerteListe);

      }
    }
		catch (Exception ex)
		{
			FENROLORLogging.WriteErrorLog("ERROR", "WerteDetails:Werte_auflisten", ex);
			// The error is logged here and then still passed up to the caller.
			throw;
		}
	}

	void WriteListe(FENROLORAnlageSetting Setting)
	{
		try
		{
			ListViewItem Eintrag = new ListViewItem(Setting.Datum.ToShortDateString());
			// The row keeps its source setting in Tag.
			Eintrag.Tag = Setting;
			Eintrag.SubItems.Add(Setting.Datum.ToShortTimeString());
			Eintrag.SubItems.Add(Setting.description);

			// Werte
			if (Setting.role == "value")
			{
				// The factor is written with a point and read culture-independently, so "0.1" is
				// 0.1 whatever the decimal separator.
				double WertFactor = Convert.ToDouble(Setting.factor, CultureInfo.InvariantCulture);
				// The raw reading is scaled by its factor, so 1234 with factor "0.1" shows as
				// 123.4 with two decimals.
				double WertEndg = Setting.WertDouble * WertFactor;
				Eintrag.SubItems.Add(Helper.Zahlformat(WertEndg, 2));
			}

			// Zustände
			else if (Setting.role == "state")
			{
				// Zustand
				if (Setting.type == "string")
				{
					Eintrag.SubItems.Add(Setting.WertString);
				}
				// Zustand
				else
				{
					// Aus
					if (Setting.WertDouble == 0)
					{
						// Only exactly 0 gives "false"; any other reading, such as 1 or 0.5, gives
						// "true".
						Eintrag.SubItems.Add("false");
					}
					// An
					else
					{
						Eintrag.SubItems.Add("true");
					}
				}
			}

			// Alle anderen
			else
			{
				Eintrag.SubItems.Add(Setting.WertString);
			}
			
			// The unit fills the last column, matching the header order Datum, Uhrzeit,
			// Beschreibung, Wert, Einheit.
			Eintrag.SubItems.Add(Setting.unit);
			LvWerte.Items.Add(Eintrag);
		}
		catch (Exception ex)
		{
			FENROLORLogging.WriteErrorLog("ERROR", "WerteDetails:WriteListe", ex);
			MessageBox.Show(ex.Message);
			throw;
		}
	}

	void Chart(List<FENROLORAnlageSetting> WerteListe)
	{
		try
		{
			// A single reading or an empty list draws no chart.
			if(WerteListe.Count > 1)
			{
        // Arrays
        DateTime[] Zeitpunkte = new DateTime[WerteListe.Count];
        double[] Werte = new double[WerteListe.Count];
        int n = 0;

        // Vorherige Daten entfernen
        FpChart.Plot.Clear();

        // Zeitachse
        FpChart.Plot.Axes.DateTimeTicksBottom();

        // Daten
        foreach (FENROLORAnlageSetting Eintrag in WerteListe)
        {
          Zeitpunkte[n] = Eintrag.Datum;
          // Every entry is scaled by its factor, as value rows are in WriteListe, whatever its
          // role.
          double Wert = Eintrag.WertDouble * Convert.ToDouble(Eintrag.factor, CultureInfo.InvariantCulture);
          Werte[n] = Wert;
          n += 1;
        }

        // Chart
        Scatter myPlot = FpChart.Plot.Add.Scatter(Zeitpunkte, Werte);
        myPlot.Color = ScottPlot.Colors.Green.WithOpacity(.20);
        myPlot.LineWidth = 5;
        myPlot.MarkerSize = 15;
        FpChart.Plot.XLabel("Zeit");
        FpChart.Plot.Font.Automatic();
        // The label and title come from the second entry, which always exists because there are
        // more than one.
        FpChart.Plot.YLabel(WerteListe[1].unit);  
        FpChart.Plot.Title(WerteListe[1].description);
        FpChart.Plot.HideGrid();
        // The control redraws only after Refresh, so the cleared and rebuilt plot shows from here.
        FpChart.Refresh();
        FpChart.Visible = true;
      }
      else
      {
        // Mit weniger als zwei Lesungen kein veraltetes Diagramm stehen lassen
        FpChart.Visible = false;
      }
			
		}
		catch (Exception ex)
		{
      FENROLORLogging.WriteErrorLog("ERROR", "WerteDetails:Chart", ex);
      MessageBox.Show(ex.Message);
			throw;
		}
	}
  private void PicChart_SizeChanged(object sender, EventArgs e)
  {
  }

  private void PicChart_MouseDown(object sender, MouseEventArgs e)
  {
  }

  private void WerteDetails_FormClosed(object sender, FormClosedEventArgs e)
  {
    Helper.Koordinaten_speichern(this, "WerteDetails");
    // These keys match the ones read in WerteDetails_Load, so the next window opens with the same
    // layout.
    Helper.SpaltenBreite_speichern_Tabelle("WerteDetailsTabelle", LvWerte);
  }

  private void BtnRefresh_Click(object sender, EventArgs e)
  {
    Werte_auflisten();
  }

  private void TimAktualisieren_Tick(object sender, EventArgs e)
  {
    // With the designer interval of 300000 ms, the readings reload every five minutes.
    Werte_auflisten();
  }
}
