using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ModbusGeraet;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FenleTix.Tests
{
    /// <summary>
    /// Rahmen der Oberflächentests: leere Registrierung, Arbeitsordner mit alphaEss.csv, deutsche
    /// Kultur, ein Geräte-Stellvertreter auf freiem Port und ein Timer, der Dialoge bedient und
    /// Meldungsfenster schließt, damit kein Test hängen bleibt.
    /// </summary>
    public abstract class Oberflaeche : IDisposable
    {
        // Rohwerte passend zu alphaEss.csv; 0x4D48 sind die Zeichen "MH"
        protected readonly Dictionary<int, int> Register = new()
        {
            [20] = 231, [256] = 523, [257] = -123, [258] = 875, [259] = 1, [260] = 0,
            [294] = -2450, [1090] = 4998, [1624] = 0x4D48
        };
        protected readonly ModbusServer Geraet;
        protected readonly List<string> Meldungen = new();
        private readonly Dictionary<Type, Action<Form>> dialoge = new();
        private readonly System.Windows.Forms.Timer dialogTimer = new() { Interval = 100 };

        protected Oberflaeche()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\FenleTix", false);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Geraet = new ModbusServer(0, Register);
            dialogTimer.Tick += DialogeBedienen;
            dialogTimer.Start();
        }

        protected void Verbindung_speichern()
        {
            FENROLORRegistrierung.Schreiben("IP", "127.0.0.1");
            FENROLORRegistrierung.Schreiben("Port", Geraet.Port.ToString());
            FENROLORRegistrierung.Schreiben("GeraeteAdresse", "85");
        }

        /// <summary>
        /// Öffnet das Dashboard mit gespeicherter Verbindung zum Gerät und gewähltem Anlagentyp.
        /// </summary>
        protected Dashboard Dashboard_mit_Anlagetyp()
        {
            Verbindung_speichern();
            FENROLORRegistrierung.Schreiben("AnlageTyp", 0);
            return Zeigen(new Dashboard());
        }

        protected static T Zeigen<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Sobald ein Formular vom Typ T offen ist (auch modal), wird es einmal mit handlung bedient.
        /// </summary>
        protected void Bei<T>(Action<T> handlung) where T : Form
        {
            dialoge[typeof(T)] = form => handlung((T)form);
        }

        private void DialogeBedienen(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Meldungen.Add(form.ToString());
                    form.Close();
                }
                else if (dialoge.TryGetValue(form.GetType(), out Action<Form> handlung))
                {
                    dialoge.Remove(form.GetType());
                    handlung(form);
                }
            }
        }

        protected static T Feld<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Löst ein Ereignis aus, z. B. Ausloesen(knopf, "OnClick"), wie es ein Benutzer täte.
        /// </summary>
        protected static void Ausloesen(object ziel, string methode)
        {
            ziel.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(ziel, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        protected static string[] Zeile(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        public void Dispose()
        {
            dialogTimer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Application.DoEvents();
            Geraet.Dispose();
        }
    }
}
