namespace FenleTix
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        ///  Initializes the application configuration.
        /// </summary>
        public static void Initialize()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            global::System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before the first window is created; false makes controls use GDI text
            // rendering.
            global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Scales once by the system DPI.
#if NET
            global::System.Windows.Forms.Application.SetHighDpiMode(global::System.Windows.Forms.HighDpiMode.SystemAware);
#endif
        }
    }
}
