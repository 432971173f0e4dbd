/*
 * Static helpers used across the program: saving and restoring window placement and ListView
 * column widths in the registry, reading the selected ListView item's Tag, number formatting, and
 * path and string utilities. It also finds the Documents folder used for the error log. Registry
 * keys are built by appending the caller's form or table name to fixed prefixes, so the same name
 * must be passed when saving and when loading.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FenleTix
{
    public class Helper
    {
        #region Fenster Koordinaten

        /// <summary>
        /// Stores WindowState as its integer (Normal 0, Minimized 1, Maximized 2) and the current
        /// bounds, under keys such as FensterXMain for FormName Main.
        /// </summary>
        public static void Koordinaten_speichern(Form form, string FormName)
        {
            try
            {
                FENROLORRegistrierung.Schreiben("FensterS" + FormName, Convert.ToInt32(form.WindowState));
                FENROLORRegistrierung.Schreiben("FensterX" + FormName, form.Location.X);
                FENROLORRegistrierung.Schreiben("FensterY" + FormName, form.Location.Y);
                FENROLORRegistrierung.Schreiben("FensterW" + FormName, form.Width);
                FENROLORRegistrierung.Schreiben("FensterH" + FormName, form.Height);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "Helper:Koordinaten_speichern", ex);
                throw;
            }
        }

        /// <summary>
        /// Saved bounds are applied only when the stored state is 0 (Normal) or absent. For a saved
        /// maximized or minimized state, the passed x, y, width and height are used instead. The
        /// window state itself is never restored here.
        /// </summary>
        public static void Koordinaten_laden(Form form, string FormName, int x, int y, int width, int height)
        {
            try
            {
                if (FENROLORRegistrierung.Lesen("FensterS" + FormName, 0) == 0)
                {
                    x = FENROLORRegistrierung.Lesen("FensterX" + FormName, x);
                    y = FENROLORRegistrierung.Lesen("FensterY" + FormName, y);
                    width = FENROLORRegistrierung.Lesen("FensterW" + FormName, width);
                    height = FENROLORRegistrierung.Lesen("FensterH" + FormName, height);

                    form.Location = new System.Drawing.Point(x, y);
                    form.Width = width;
                    form.Height = height;
                }
                else
                {
                    form.Location = new System.Drawing.Point(x, y);
                    form.Width = width;
                    form.Height = height;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void SpaltenBreite_speichern_Tabelle(String Ort, ListView lv)
        {
            try
            {
                for (int sp = 0; sp < lv.Columns.Count; sp++)
                {
                    // The key is Tabelle + Ort + column index, so Ort "Werte" and column 2 give
                    // TabelleWerte2.
                    FENROLORRegistrierung.Schreiben("Tabelle" + Ort + sp.ToString(), lv.Columns[sp].Width);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public static void SpaltenBreite_laden_Tabelle(String Ort, ListView lv)
        {
            try
            {
                for (int sp = 0; sp < lv.Columns.Count; sp++)
                {
                    // The current width is the fallback, so a column without a saved value keeps
                    // its width.
                    lv.Columns[sp].Width = FENROLORRegistrierung.Lesen("Tabelle" + Ort + sp.ToString(), lv.Columns[sp].Width);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Needs at least one selected item, because SelectedItems[0] throws on an empty selection.
        /// A null or empty Tag gives 0; otherwise Convert.ToInt32 parses it, so a non-numeric Tag
        /// throws.
        /// </summary>
        public static int Get_Tag(ListView Lv)
        {
            int r = 0;

            try
            {
                if ((Lv.SelectedItems[0].Tag != null) && (Lv.SelectedItems[0].Tag.ToString() != ""))
                {
                    r = Convert.ToInt32(Lv.SelectedItems[0].Tag);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return r;
        }
        /// <summary>
        /// Has the same selection precondition, and the Tag must be a FENROLORAnlageSetting or the
        /// cast throws.
        /// </summary>
        public static FENROLORAnlageSetting Get_TagSetting(ListView Lv)
        {
            FENROLORAnlageSetting r = null;

            try
            {
                if ((Lv.SelectedItems[0].Tag != null))
                {
                    r = (FENROLORAnlageSetting)Lv.SelectedItems[0].Tag;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return r;
        }

        /// <summary>
        /// Math.Round rounds halves to even, so (2.5, 0) gives 2 and (3.5, 0) gives 4.
        /// Convert.ToString uses the current culture's decimal separator and drops trailing zeros,
        /// so 1.50 appears as 1.5.
        /// </summary>
        public static String Zahlformat(double Wert, int Nachkommastellen)
        {
            Wert = Math.Round(Wert, Nachkommastellen);

            return Convert.ToString(Wert);
        }

        public static void SplashScreen_anzeigen()
        {
            Control sp = new SplashScreen();
            sp.Show();
            // Refresh paints the splash form at once, so it is visible even if the caller then
            // blocks the UI thread.
            sp.Refresh();
        }
        #endregion

        /// <summary>
        /// Appends a backslash unless one is already the last character: "C:\Data" becomes
        /// "C:\Data\" and "C:\Data\" stays as it is. An empty string becomes "\", and so does null,
        /// because RightS returns "" for it.
        /// </summary>
        public static string QualifyPath(string LStr_Pfad)
        {
            String szDateipfadQualifiziert = LStr_Pfad;

            try
            {
                if (LStr_Pfad != "")
                {
                    if (RightS(LStr_Pfad, 1) != "\\")
                    {
                        szDateipfadQualifiziert = LStr_Pfad + "\\";
                    }
                    else
                    {
                        szDateipfadQualifiziert = LStr_Pfad;
                    }
                }
                else
                {
                    szDateipfadQualifiziert = LStr_Pfad + "\\";
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "Helper_QualifyPath", ex);
                throw;
            }

            return szDateipfadQualifiziert;
        }

        public static String NewLine()
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// Returns the last LInt_Laenge characters, or an empty string for null or empty text. A
        /// length larger than the text or a negative length makes Substring throw, and that
        /// exception is logged and rethrown.
        /// </summary>
        public static String RightS(string LStr_Text, int LInt_Laenge)
        {
            String szRight = "";

            if ((LStr_Text != null) && (LStr_Text.Length > 0))
            {
                try
                {
                    szRight = LStr_Text.Substring(LStr_Text.Length - LInt_Laenge, LInt_Laenge);
                }
                catch (Exception ex)
                {
                    FENROLORLogging.WriteErrorLog("ERROR", "Helper_RightS", ex);
                    throw;
                }
            }

            return szRight;
        }

        public static String Fehler_Log()
        {
            return "FenleTix_FehlerAnzeige.LOG";
        }

        /// <summary>
        /// Returns Documents\FENROLOR\ and creates the folder if needed. If creation fails, it
        /// falls back to the application folder. The result always ends in a backslash.
        /// </summary>
        public static String Boot_EigeneDateien()
        {
            String pfad = "";
            String EigenerPfad = "";
            try
            {
                EigenerPfad = QualifyPath(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            }
            catch (Exception)
            {

                // If GetFolderPath throws, the application folder is used as the base instead.
                EigenerPfad = QualifyPath(BootPfad());
            }

            // The folder name is added without a trailing separator, so Directory.Exists and
            // CreateDirectory get a plain folder path.
            EigenerPfad += "FENROLOR";

            if (Directory.Exists(EigenerPfad))
            {
                pfad = EigenerPfad;

            }
            else
            {
                try
                {
                    Directory.CreateDirectory(EigenerPfad);
                    pfad = EigenerPfad;
                }
                catch (Exception)
                {
                    // BootPfad already ends in a backslash, so the QualifyPath call below leaves
                    // it unchanged.
                    pfad = BootPfad();
                }
            }

            pfad = QualifyPath(pfad);

            return pfad;
        }

        public static String BootPfad()
        {
            return QualifyPath(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Reads line by line and appends Environment.NewLine after each line. Line endings
        /// therefore become the platform's, and the result ends with a newline even when the file
        /// did not. An empty file gives an empty string, and a missing file makes StreamReader
        /// throw.
        /// </summary>
        public static String TextEinlesen(String LStr_Filename)
        {
            String Text = "";
            using (StreamReader sr_text = new StreamReader(LStr_Filename))
            {
                string s = sr_text.ReadLine();

                while (s != null)
                {
                    Text += s + NewLine();
                    s = sr_text.ReadLine();
                }
            }

            return Text;
        }
    }
}
