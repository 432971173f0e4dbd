using System.Globalization;

namespace FenleTix
{
	/// <summary>
	/// Dashboard zur Anzeige der aktuellen Daten von der Solaranlage
	/// </summary>
	public partial class Dashboard : Form
	{
		#region Deklaration

		private EasyModbus.ModbusClient modbusClient;
		//Dictionary mit den gelesenen Solardaten
		private Dictionary<int, List<FENROLORAnlageSetting>> WerteListe = new();
		//Speichert die Anzahl der Einlesevorgänge in den Dictionary
		private int WerteEinlesenummer = 0;
		
		private string receiveData, sendData;
		#endregion

		#region Constructor
		/// <summary>
		/// Konstruktor des Hauptfensters
		/// </summary>
		public Dashboard()
		{
			InitializeComponent();

			modbusClient = new EasyModbus.ModbusClient();
			//Events für das Debugging
			modbusClient.ReceiveDataChanged += new EasyModbus.ModbusClient.ReceiveDataChangedHandler(UpdateReceiveData);
			modbusClient.SendDataChanged += new EasyModbus.ModbusClient.SendDataChangedHandler(UpdateSendData);
			//Event für das Abfangen der Änderungen der Connect-Eigenschaft
			modbusClient.ConnectedChanged += new EasyModbus.ModbusClient.ConnectedChangedHandler(UpdateConnectedChanged);
		}
		#endregion

		#region Methoden
		private void UpdateReceiveData(object sender) //Die Nachricht empfangen
		{
		}

		private void UpdateSendData(object sender) //Übermittlungsdaten
		{
		}

		private delegate void UpdateReceiveDataCallback();

		private void StatusAnzeige(string LStr_Text)
		{
			LblConnectedStatus.Text = LStr_Text;
		}

		private void UpdateConnectedChanged(object sender) // Verbindungsstatusänderung anzeigen
		{
			if (modbusClient.Connected == true)
			{
				StatusAnzeige("Mit Anlage verbunden und wird aktualisiert");
			}
			else
			{
				StatusAnzeige("Aktuell keine Aktualisierung von der Anlage");
			}
			// Refresh repaints the status label at once, before the blocking read that follows
			// Connect.
			this.Refresh();
		}

		/// <summary>
		/// Die vorhandene Verbindung zum TCP-Server wieder schiessen
		/// </summary>
		private void DisConnection()
		{
			modbusClient.Disconnect();
			BtnConnect.Enabled = true;
		}

		/// <summary>
		/// Die benötigten Daten für die Verbindung auslesen und die Verbindung zum
		/// TCP-Server herstellen
		/// </summary>
		private void Connection()
		{
			try
			{
				if (CbAnlagetyp.SelectedIndex >= 0)
				{
					// Address, port and unit are applied on Connect, so an open connection is
					// closed first.
					if (modbusClient.Connected == true)//Wenn noch Verbindung läuft diese zuerst beenden
					{
						modbusClient.Disconnect();
					}
					modbusClient.IPAddress = TxtIP.Text;
					modbusClient.Port = int.Parse(TxtPort.Text);
					// Clearing SerialPort keeps the client on Modbus TCP with the IP and port set
					// above.
					modbusClient.SerialPort = null;
					// The unit address must be 0 to 255. Parse errors for port or unit end up in
					// the SystemException handler, and nothing is read.
					modbusClient.UnitIdentifier = byte.Parse(TxtGeraeteadresse.Text);
					modbusClient.Connect();
					//
					LvWerte.Visible = true;
					LvStatus.Visible = true;
					//
					BtnConnect.Enabled = false;
					//
					ReadSolar();
				}
				else
				{
					StatusAnzeige("Sie müssen erst einen Anlagentyp auswählen");
				}
			}
			catch (SystemException expn)
			{
				FENROLORLogging.WriteErrorLog("ERROR", "Dashboard:Connection", expn);
				MessageBox.Show(expn.Message);
			}
		}

		private void BtnConnect_Click(object sender, EventArgs e)
		{
			Connection();
		}

		/// <summary>
		/// Liest die Holding Register von der UNIT und schreibt diese in eine Listenansicht
		/// </summary>
		private void ReadHoldingRegisters()
		{
			try
			{
				byte unit = Convert.ToByte(TxtGeraeteadresse.Text);
				List<FENROLORAnlageSetting> TabelleSetting = FENROLORAnlageSetting.AnlageSetting_laden((CbAnlagetyp.SelectedItem as FENROLORComboItem).Value.ToString());
				// TempListeSetting collects only the settings read without error; the dictionary
				// entry stored below holds them.
				List<FENROLORAnlageSetting> TempListeSetting = new();

				// 1 writes each reading to the database and 0 keeps the readings in WerteListe.
				// Any other value stores them nowhere.
				int lv_datenbanknutzung = FENROLORRegistrierung.Lesen("Datenbanknutzung", 0);
				if (TabelleSetting.Count > 0)
				{
					// Both views are cleared only when the type has settings. With an empty table
					// the previous rows stay.
					LvWerte.Items.Clear();
					LvStatus.Items.Clear();

					foreach (FENROLORAnlageSetting setting in TabelleSetting)
					{
						// Only settings flagged fenletix are queried and shown.
						if (setting.fenletix == true)
						{
							int StartAddress = Convert.ToInt32(setting.address);
							int Length = setting.len;
							//Die Setting-Informationen mit den Werten füllen
							FENROLORAnlageSetting LSettingWert = ReadHoldingRegisters(StartAddress, Length, setting);
							// Eine fehlgeschlagene Lesung wird weder gespeichert noch in die Werteliste übernommen
							if (LSettingWert == null)
							{
								continue;
							}
							TempListeSetting.Add(LSettingWert);

							//wenn lv_datenbanknutzung = 1 --> in die Datenbank schreiben
							if (lv_datenbanknutzung == 1 && !LSettingWert.Add())
							{
                                // The row is already in the list view at this point; only storing
                                // the reading failed.
                                StatusAnzeige("Auf die Datenbank konnte nicht zugegriffen werden");
                            }
						}
					}
					//wenn lv_datenbanknutzung = 0 wird Daten in einen Dictionary geschrieben
					if (lv_datenbanknutzung == 0)
					{
						// The number is raised before Add, so keys run 1, 2, 3 and so on without
						// gaps. LvWerte_Click counts on this when it walks the keys from 1 to
						// Count.
						WerteEinlesenummer += 1;
						WerteListe.Add(WerteEinlesenummer, TempListeSetting);
					}
				}
			}
			catch (Exception expn)
			{
				MessageBox.Show(expn.Message);
				FENROLORLogging.WriteErrorLog("ERROR", "Dashboard:ReadHoldingRegisters", expn);
				throw;
			}
		}

		/// <summary>
		/// Liest die Holding Register ab der Startadresse und trägt den Wert in das Setting ein
		/// </summary>
		/// <param name="StartAddress">Startadresse</param>
		/// <param name="Length">Anzahl der Register</param>
		/// <param name="Setting">Setting, das mit dem Wert gefüllt wird</param>
		/// <returns>Das gefüllte Setting, null wenn das Lesen fehlschlägt</returns>
		private FENROLORAnlageSetting ReadHoldingRegisters(int StartAddress, int Length, FENROLORAnlageSetting Setting)
		{
			try
			{
				// Nur neu verbinden: Connection() würde selbst einen ganzen Lesedurchlauf starten
				if (!modbusClient.Connected)
				{
					modbusClient.Connect();
				}
				FENROLORModbusWert[] holdingRegisters = modbusClient.ReadHoldingRegisters(StartAddress, Length);

				double LDou_wert = 0;
				string LStr_wert = "";

				// Only the last register decides the value. With Length 3, element 2 wins. An
				// empty result leaves 0 and "".
				for (int i = 0; i < holdingRegisters.Length; i++)
				{
					LDou_wert = holdingRegisters[i].Zahl;
					LStr_wert = holdingRegisters[i].Text;
				}
				Setting.WertDouble = LDou_wert;
				Setting.WertString = LStr_wert;
				Setting.Datum = DateTime.Now;

				//Schreiben der Werte in die Listenansicht des Interfaces
				WriteListe(Setting);
			}
			catch (Exception e)
			{
				FENROLORLogging.WriteErrorLog("ERROR", "Dashboard:ReadHoldingRegisters", e);
				MessageBox.Show(e.Message,
								"Exception Reading values from Server",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				Setting = null;
			}
			return Setting;
		}
		#endregion

		#region Events
		private void Dashboard_Load(object sender, EventArgs e)
		{
			if (System.Diagnostics.Debugger.IsAttached)
			{
				// 60000 ms is 1 minute under the debugger. 300000 ms is 5 minutes, as the checkbox
				// tooltip says.
				TimAktualisieren.Interval = 60000;
			}
			else
			{
				TimAktualisieren.Interval = 300000;
			}
			Helper.Koordinaten_laden(this, nameof(Dashboard), 20, 20, 1150, 700);
			Helper.SpaltenBreite_laden_Tabelle($"{nameof(Dashboard)}Werte", LvWerte);
			Helper.SpaltenBreite_laden_Tabelle($"{nameof(Dashboard)}Status", LvStatus);
			Anlagetype_auflisten();
			Einstellungen_laden();
		}

		/// <summary>
		/// Die letzten Einstellung laden
		/// </summary>
		private void Einstellungen_laden()
		{
			string LStr_IP = FENROLORRegistrierung.Lesen("IP", "");
			string LStr_Port = FENROLORRegistrierung.Lesen("Port", "502");
			string LStr_GA = FENROLORRegistrierung.Lesen("GeraeteAdresse", "85");
			if (LStr_IP == "" || LStr_Port == "" || LStr_GA == "")
			{
				//Die Grunddaten werden noch nicht gefunden. Einstellungsfenster wird aufgemacht und nach den
				//Einstellungen gefragt
				new Verbindung_einstellen().ShowDialog();
				//
				LStr_IP = FENROLORRegistrierung.Lesen("IP", "192.168.0.136");
				// After the dialog the values are read again. The IP now falls back to a fixed
				// address so that the fields are never left empty.
				LStr_Port = FENROLORRegistrierung.Lesen("Port", "502");
				LStr_GA = FENROLORRegistrierung.Lesen("GeraeteAdresse", "85");
			}
			TxtIP.Text = LStr_IP;
			TxtPort.Text = LStr_Port;
			TxtGeraeteadresse.Text = LStr_GA;
			// The key "AutpUpdate" must match the one in Einstellungen_speichern, or the setting
			// is no longer restored.
			ChkAutoUpdate.Checked = FENROLORRegistrierung.Lesen("AutpUpdate", false);
		}

		/// <summary>
		/// Einstellungen speichern
		/// </summary>
		private void Einstellungen_speichern()
		{
			FENROLORRegistrierung.Schreiben("IP", TxtIP.Text);
			FENROLORRegistrierung.Schreiben("Port", TxtPort.Text);
			FENROLORRegistrierung.Schreiben("GeraeteAdresse", TxtGeraeteadresse.Text);
			FENROLORRegistrierung.Schreiben("AutpUpdate", ChkAutoUpdate.Checked);
		}

		/// <summary>
		/// Liste mit den möglichen Anlagentypen anzeigen
		/// </summary>
		private void Anlagetype_auflisten()
		{
			//Liste der Anlagetypen (Settingdateinamen) anzeigen
			List<FENROLORAnlagetypen> AnlagenList = FENROLORAnlagetypen.AnlageTypen();
			if (AnlagenList.Count > 0)
			{
				CbAnlagetyp.Items.Clear();
				foreach (FENROLORAnlagetypen Anlage in AnlagenList)
				{
					FENROLORComboItem item = new();
					item.Text = Anlage.Name;
					item.Value = Anlage.SettingDatei;
					CbAnlagetyp.Items.Add(item);
				}
				//Den letzten ausgewählte Anlagentyp wieder auswählen
				int LInt_AnlagenID = FENROLORRegistrierung.Lesen("AnlageTyp", -1);
				if (LInt_AnlagenID >= 0)
				{
					// The saved index is only valid while AnlageTypen returns the same order. An
					// index past the item count makes the setter throw
					// ArgumentOutOfRangeException.
					CbAnlagetyp.SelectedIndex = LInt_AnlagenID;
				}
			}
		}

		/// <summary>
		/// Nach der Anlagentyp-Änderung
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CbAnlagetyp_SelectedValueChanged(object sender, EventArgs e)
		{
			if (CbAnlagetyp.SelectedIndex >= 0)
			{
				LblInfoAnlagetyp.Visible = false;
				BtnConnect.Enabled = true;
				// The type is remembered by its position, not by its setting file.
				FENROLORRegistrierung.Schreiben("AnlageTyp", CbAnlagetyp.SelectedIndex);
			}
		}

		/// <summary>
		/// Diese Methode legt die Werte in die jeweilige Listenansicht
		/// </summary>
		/// <param name="Setting"></param>
		private void WriteListe(FENROLORAnlageSetting Setting)
		{
			try
			{
				ListViewItem LvItem = new(DateTime.Now.ToShortDateString());
				//Speichern des gesamten Objekts im Tag-Parameter des ListView-Item
				LvItem.Tag = Setting;
				LvItem.SubItems.Add(DateTime.Now.ToShortTimeString());
				LvItem.SubItems.Add(Setting.description);
				if(Setting.role == "value")
				{
					// The factor is written with a point, so it is read culture-independently:
					// "0.1" is 0.1, and a raw 2345 is shown as 234.5.
					double factor = Convert.ToDouble(Setting.factor, CultureInfo.InvariantCulture);
					double LDou_wert = Setting.WertDouble * factor;
					LvItem.SubItems.Add(Helper.Zahlformat(LDou_wert, 2));
				}
				else if(Setting.role == "state")
				{
                    if (Setting.type == "string")
                    {
                        LvItem.SubItems.Add(Setting.WertString);
                    }
                    else if (Setting.WertDouble == 0)
					{
						LvItem.SubItems.Add("false");
					}
					else
					{
						LvItem.SubItems.Add("true");
					}
				}
				else
				{
					LvItem.SubItems.Add(Setting.WertString);
				}
				// Only role "value" goes to LvWerte with a unit column. "state" and every other
				// role go to LvStatus.
				if (Setting.role == "value")
				{
					LvItem.SubItems.Add(Setting.unit);
					LvWerte.Items.Add(LvItem);
				}
				else
				{
					LvStatus.Items.Add(LvItem);
				}
			}
			catch (Exception expn)
			{
				FENROLORLogging.WriteErrorLog("ERROR", "Dashboard:WriteListe", expn);
				MessageBox.Show(expn.Message);
				throw;
			}
		}

		private void BtnRefresh_Click(object sender, EventArgs e)
		{
			ReadSolar();
		}

		private void ReadSolar()
		{
			if (CbAnlagetyp.SelectedIndex >= 0)
			{
				//Daten von der Anlage lesen
				ReadHoldingRegisters();
				// DisConnection runs after every read and re-enables BtnConnect, which Connection
				// disabled.
				DisConnection();
			}
			else
			{
				StatusAnzeige("Sie müssen erst einen Anlagentyp auswählen");
			}
		}

		/// <summary>
		/// wenn der Timer des Updates abgelaufen ist,
		/// wird die Aktualisierung durchgeführt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TimAktualisieren_Tick(object sender, EventArgs e)
		{
			if (ChkAutoUpdate.Checked == true)
			{
				// Each tick runs a full cycle. Connection calls ReadSolar, which reads and then
				// disconnects. The timer itself is always enabled, so only the checkbox stops it.
				Connection();
			}
		}

		/// <summary>
		/// Wenn das IP-Feld verlassen wird, werden die Einstellungen gespeichert
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TxtIP_Leave(object sender, EventArgs e)
		{
			Einstellungen_speichern();
		}

		/// <summary>
		/// Wenn das Portfeld verlassen wird, werden die Einstellungen gespeichert
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TxtPort_Leave(object sender, EventArgs e)
		{
			Einstellungen_speichern();
		}

		/// <summary>
		/// Wenn das Geräteadressfeld verlassen wird, werden die Einstellungen gespeichert
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TxtGeraeteadresse_Leave(object sender, EventArgs e)
		{
			Einstellungen_speichern();
		}

		/// <summary>
		/// Wenn AutoUpdate verlassen wird
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChkAutoUpdate_Leave(object sender, EventArgs e)
		{
			Einstellungen_speichern();
		}

		/// <summary>
		/// Wenn das Fenster geschlossen wird
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Dashboard_FormClosed(object sender, FormClosedEventArgs e)
		{
			Helper.Koordinaten_speichern(this, nameof(Dashboard));
			Helper.SpaltenBreite_speichern_Tabelle($"{nameof(Dashboard)}Werte", LvWerte);
			Helper.SpaltenBreite_speichern_Tabelle($"{nameof(Dashboard)}Status", LvStatus);
		}

		/// <summary>
		/// Visuelle suche nach dem Wert
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LvWerte_Click(object sender, EventArgs e)
		{
			if (LvWerte.SelectedItems.Count > 0)
			{
				FENROLORAnlageSetting Anlage = Helper.Get_TagSetting(LvWerte);
				//Erzeugen der Werteliste für die ID
				List<FENROLORAnlageSetting> ListeWerte = new();
				// Keys are taken as 1 to Count. This holds only because WerteListe is never
				// removed from. In database mode the dictionary stays empty, and the details
				// window gets an empty list.
				for (int i = 1; i <= WerteListe.Count; i++)
				{
					foreach (FENROLORAnlageSetting AnlageSetting in WerteListe[i])
					{
						if (AnlageSetting.ID == Anlage.ID)
						{
							ListeWerte.Add(AnlageSetting);
						}
					}
				}
				new WerteDetails { ID = Anlage.ID, WerteListe = ListeWerte }.Show();
			}
		}

		/// <summary>
		/// Öffnet das Einstellungsformular
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnEinstellungen_Click(object sender, EventArgs e)
		{
			new Einstellungen().ShowDialog();
		}

		/// <summary>
		/// Button Logo geklickt
		/// </summary>
		private void PicLogo_Click(object sender, EventArgs e)
		{
            new Info().ShowDialog();
        }
        #endregion
    }
}
