namespace FenleTix
{
    /// <summary>
    /// Serverangaben für den Microsoft-SQL-Server, die FENROLORDatenbank.GetServerangaben aus der
    /// Registrierung füllt.
    /// </summary>
    public class SQLDatenbank
    {
        public string SQLServerName { get; set; }
        public string SQLServerInstanz { get; set; }
        public string SQLServerDatabaseName { get; set; }
    }
}
