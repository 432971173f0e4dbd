/*
 * Reads and writes single named values under the HKCU FenleTix key through
 * Microsoft.Win32.Registry. The string, bool or Int32 overload is chosen by the type of the
 * default or value. GetValue returns the default only when the key exists but the value does not.
 * If the key itself is missing it returns null, which the Convert calls turn into an empty string,
 * false or 0.
 */
using System;
using Microsoft.Win32;

namespace FenleTix
{
    /// <summary>
    /// All settings are values directly under HKEY_CURRENT_USER\Software\FenleTix.
    /// </summary>
    public class FENROLORRegistrierung
    {
        public static string Lesen(string LStr_Ort, string LStr_Vorgabe)
        {
            String StrRet = "";
            try
            {
                StrRet = Convert.ToString(Registry.GetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LStr_Vorgabe));
            }
            catch (Exception)
            {
                throw;
            }

            return StrRet;
        }
        /// <summary>
        /// SetValue stores a bool as the string True or False, which Convert.ToBoolean parses back.
        /// </summary>
        public static bool Lesen(string LStr_Ort, bool LBoo_Vorgabe)
        {
            bool BooRet = false;
            try
            {
                BooRet = Convert.ToBoolean(Registry.GetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LBoo_Vorgabe));
            }
            catch (Exception)
            {
                throw;
            }

            return BooRet;
        }
        public static Int32 Lesen(string LStr_Ort, Int32 LInt_Vorgabe)
        {
            Int32 IntRet = 0;
            try
            {
                IntRet = Convert.ToInt32(Registry.GetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LInt_Vorgabe));
            }
            catch (Exception)
            {
                throw;
            }

            return IntRet;
        }
        /// <summary>
        /// Registry.SetValue creates the key if it does not exist yet.
        /// </summary>
        public static void Schreiben(string LStr_Ort, string LStr_Wert)
        {
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LStr_Wert);
        }
        public static void Schreiben(string LStr_Ort, bool LBoo_Wert)
        {
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LBoo_Wert);
        }
        public static void Schreiben(string LStr_Ort, Int32 LInt_Wert)
        {
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\FenleTix", LStr_Ort, LInt_Wert);
        }
    }
}
