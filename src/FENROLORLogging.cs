/*
 * Builds error entries from a title, a procedure name and either free text or an exception, and
 * stamps each with the current local short date and time. WriteLog appends the entry to the file
 * named by Helper.Fehler_Log in the Helper.Boot_EigeneDateien folder. Exception entries span
 * several lines holding Message, Source and a stack trace.
 */
using System;
using System.IO;

namespace FenleTix
{
    /// <summary>
    /// Appends error entries to FenleTix_FehlerAnzeige.LOG in the folder returned by
    /// Helper.Boot_EigeneDateien.
    /// </summary>
    public class FENROLORLogging
    {
        /// <summary>
        /// Writes one line as date;time;;;Titel;Text;Procedure. Here the text comes before the
        /// procedure name, unlike in the exception overloads.
        /// </summary>
        public static void WriteErrorLog(string LStr_Titel, string LStr_ProcedurName, string LStr_Text)
        {
            string StrTrenner = ";";
            string StrDatum = DateTime.Now.ToShortDateString() + StrTrenner + DateTime.Now.ToShortTimeString();
            string StrFehler = LStr_Titel + StrTrenner + LStr_Text + StrTrenner + LStr_ProcedurName + Helper.NewLine();

            WriteLog(Helper.QualifyPath(Helper.Boot_EigeneDateien()) + Helper.Fehler_Log(), StrFehler, StrDatum);
        }
        public static void WriteErrorLog(string LStr_Titel, string LStr_ProcedurName, Exception ex)
        {
            string StrTrenner = ";";
            string StrDatum = DateTime.Now.ToShortDateString() + StrTrenner + DateTime.Now.ToShortTimeString();
            string StrFehler = LStr_Titel + ";" + LStr_ProcedurName + Helper.NewLine();

            StrFehler = StrFehler + "Me:" + ex.Message + Helper.NewLine();
            StrFehler = StrFehler + "So:" + ex.Source + Helper.NewLine();
            StrFehler = StrFehler + "ST" + ex.StackTrace + Helper.NewLine();

            WriteLog(Helper.QualifyPath(Helper.Boot_EigeneDateien()) + Helper.Fehler_Log(), StrFehler, StrDatum);
        }
        /// <summary>
        /// Writes the passed StackTrace string in place of ex.StackTrace, for callers that captured
        /// a trace separately.
        /// </summary>
        public static void WriteErrorLog(string LStr_Titel, string LStr_ProcedurName, Exception ex, String StackTrace)
        {
            string StrTrenner = ";";
            string StrDatum = DateTime.Now.ToShortDateString() + StrTrenner + DateTime.Now.ToShortTimeString();
            string StrFehler = LStr_Titel + ";" + LStr_ProcedurName + Helper.NewLine();

            StrFehler = StrFehler + "Me:" + ex.Message + Helper.NewLine();
            StrFehler = StrFehler + "So:" + ex.Source + Helper.NewLine();
            StrFehler = StrFehler + "ST:" + StackTrace + Helper.NewLine();

            WriteLog(Helper.QualifyPath(Helper.Boot_EigeneDateien()) + Helper.Fehler_Log(), StrFehler, StrDatum);
        }

        /// <summary>
        /// Puts the date and three separators before the text and appends the result. AppendAllText
        /// creates the file if it is missing; if the file cannot be written, the exception reaches
        /// the caller.
        /// </summary>
        public static void WriteLog(string LStr_Filename, string LStr_Fehlertext, string LStr_Datum)
        {
            String StrTrenner = ";";

            LStr_Fehlertext = LStr_Datum + StrTrenner + StrTrenner + StrTrenner + LStr_Fehlertext;
            File.AppendAllText(LStr_Filename, LStr_Fehlertext);
        }
    }
}
