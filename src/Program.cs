namespace FenleTix
{
    internal static class Program
    {
        /// <summary>
        ///  Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            Helper.SplashScreen_anzeigen();
            Application.Run(new Dashboard());
        }
    }
}
