/*
 * Exposes the program version and its release date as public static string fields.
 */
using System;

namespace FenleTix
{
    public class FENROLOR_Version
    {
        public static String CStr_Version = "24.07.18.0008";
        public static String CStr_VDatum = "18.07.2024";
    }
}
