/*
 * Sets up and reaches the SQL Server database whose server, instance and catalog names come from
 * the registry. CheckDatabase builds those settings and asks TabelleExist for the SolarWerte table
 * over a short-lived connection. If the table is missing, it opens a second connection through
 * Datenbank_openSql, runs the CREATE TABLE text and closes that connection with CloseDB. The other
 * members are shared helpers: connection string and connection factories, parameter builders, an
 * open/close pair that leaves already-open connections alone, and readers that map DBNull to fixed
 * fallbacks. Each helper logs a caught exception to the error log and rethrows it, so callers
 * still see the failure.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Data.Common;

namespace FenleTix
{
    public class FENROLORDatenbank
    {
        /// <summary>
        /// Returns true when SolarWerte already existed or was just created, and false when the
        /// creation step reports that it did not run the CREATE. A failure while checking or
        /// creating comes out as an exception, not as false.
        /// </summary>
        public static bool CheckDatabase()
        {
            bool bDBok = false;

            if (Datenbank_TabellenCheck_SolarWerte(GetServerangaben()))
            {
                bDBok = true;
            }

            return bDBok;
        }

        /// <summary>
        /// The settings are read from the registry again on every call, with the fallbacks passed
        /// to Lesen: SQLExpress for the instance and an empty string for server and catalog.
        /// </summary>
        public static SQLDatenbank GetServerangaben()
        {
            return new SQLDatenbank
            {
                SQLServerDatabaseName = DB_Setting_Datenbankname(),
                SQLServerInstanz = DB_Setting_Instanz(),
                SQLServerName = DB_Setting_SQLServer(),
            };
        }

        public static string DB_Setting_SQLServer()
        {
            string ret = FENROLORRegistrierung.Lesen("SQLServer", "");
            return ret;
        }
        public static string DB_Setting_Instanz()
        {
            string ret = FENROLORRegistrierung.Lesen("Instanz", "SQLExpress");
            return ret;
        }
        public static string DB_Setting_Datenbankname()
        {
            string ret = FENROLORRegistrierung.Lesen("Datenbankname", "");
            return ret;
        }

        /// <summary>
        /// TabelleExist is asked first, so a table that is already there needs no second
        /// connection. The flag starts as true because an existing table counts as success.
        /// </summary>
        private static bool Datenbank_TabellenCheck_SolarWerte(SQLDatenbank LSQLServer)
        {
            bool bDBok = true;

            try
            {
                if (!TabelleExist("SolarWerte", LSQLServer))
                {
                    // Datenbank_openSql returns a command on a connection that is already open.
                    // Tabelle_SolarWerte_SQL closes that connection again through CloseDB in its
                    // finally block.
                    bDBok = Tabelle_SolarWerte_SQL(Datenbank_openSql(LSQLServer), LSQLServer);
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Datenbank_TabellenCheck_SolarWerte", ex);
                throw;
            }

            return bDBok;
        }

        /// <summary>
        /// Opens its own connection, reads the table list through GetSchema("Tables") and compares
        /// each TABLE_NAME with the requested name. The comparison is ordinal and case-sensitive
        /// and ignores the schema, so "solarwerte" would not match "SolarWerte". The loop runs
        /// through all rows even after a match.
        /// </summary>
        public static Boolean TabelleExist(String LStr_TableName, SQLDatenbank LSQLServer)
        {
            Boolean iExist = false;
            SqlConnection conn = new SqlConnection();

            try
            {
                DataTable dtTablenListe;

                string szConnectionDBString = DatenbankProvider(LSQLServer, false);
                conn.ConnectionString = szConnectionDBString;
                conn.Open();

                dtTablenListe = conn.GetSchema("Tables");
                for (int i_TableCount = 0; i_TableCount < dtTablenListe.Rows.Count; i_TableCount++)
                {
                    if (dtTablenListe.Rows[i_TableCount]["TABLE_NAME"].ToString() == LStr_TableName)
                    {
                        iExist = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // Only an exception whose Message equals this exact localized text sets the
                // registry value Datenbanknutzung to 0. Any other text leaves it unchanged, and in
                // both cases the error is logged and rethrown.
                if (ex.Message == "Netzwerkbezogener oder instanzspezifischer Fehler beim Herstellen einer Verbindung mit SQL Server. Der Server wurde nicht gefunden, oder auf ihn kann nicht zugegriffen werden. Überprüfen Sie, ob der Instanzname richtig ist und ob SQL Server Remoteverbindungen zulässt. (provider: SQL-Netzwerkschnittstellen, error: 26 - Fehler beim Suchen des angegebenen Servers/der angegebenen Instanz)")
                {
                    FENROLORRegistrierung.Schreiben("Datenbanknutzung", 0);
                }

                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:TabelleExist", ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the schema connection is closed before the
                // result or the exception leaves the method.
                conn.Close();
            }

            return iExist;
        }

        /// <summary>
        /// Builds the connection string by concatenation, with Windows integrated authentication
        /// and TrustServerCertificate=true. Example: server PC1, instance SQLExpress and catalog
        /// Solar give Server=PC1\SQLExpress;Initial Catalog=Solar; followed by the fixed options.
        /// The instance is always joined with a backslash, so an empty server gives
        /// Server=\SQLExpress.
        /// </summary>
        public static string DatenbankProvider(SQLDatenbank LSQLServer, bool LBoo_DB_anlegen)
        {
            String szProviderString = "";

            try
            {
                String szSQLCreateString = "TrustServerCertificate=true;Persist Security Info=False;Integrated Security=true";

                szProviderString = "Server=" + LSQLServer.SQLServerName +
                                    "\\" + LSQLServer.SQLServerInstanz +
                                    ";Initial Catalog=" + LSQLServer.SQLServerDatabaseName + ";" +
                                    szSQLCreateString;

            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:DatenbankProvider", ex);
                throw;
            }

            return szProviderString;
        }

        /// <summary>
        /// Creates the command, opens a new connection and attaches it to the command. The caller
        /// then owns that open connection and must close it, for example through CloseDB.
        /// </summary>
        public static SqlCommand Datenbank_openSql(SQLDatenbank LSQLServer)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                SqlConnection conn = GetConnectionSql(LSQLServer);
                conn.Open();
                cmd.Connection = conn;
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Datenbank_openSql", ex);
                throw;
            }
            return cmd;
        }

        /// <summary>
        /// Returns an unopened connection built from the same string DatenbankProvider produces,
        /// reached through DatenbankFormat.
        /// </summary>
        public static SqlConnection GetConnectionSql(SQLDatenbank LSQLServer)
        {
            try
            {
                string szDBProvider = DatenbankFormat(LSQLServer);
                return new SqlConnection(szDBProvider);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:GetConnectionSql", ex);
                throw;
            }
        }

        /// <summary>
        /// Thin layer over DatenbankProvider with the second argument fixed to false; it logs under
        /// its own name before rethrowing.
        /// </summary>
        public static string DatenbankFormat(SQLDatenbank LSQLServer)
        {
            String szProviderString = "";

            try
            {
                szProviderString = DatenbankProvider(LSQLServer, false);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:DatenbankFormat", ex);
                throw;
            }

            return szProviderString;
        }

        /// <summary>
        /// Checks for the table again before creating it and returns true only when the CREATE ran.
        /// If the table is found at this point, nothing is executed and false is returned. After
        /// the CREATE, the finally block closes the command's connection whether or not the CREATE
        /// succeeded.
        /// </summary>
        private static bool Tabelle_SolarWerte_SQL(SqlCommand cmd, SQLDatenbank LSQLServer)
        {
            bool bFile = false;

            if (TabelleExist("SolarWerte", LSQLServer) == false)
            {
                try
                {
                    cmd.CommandText = SQL_Text_SolarWerte();
                    cmd.ExecuteNonQuery();
                    bFile = true;
                }
                catch (Exception ex)
                {
                    FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Tabelle_SolarWerte_SQL", ex);
                    throw;
                }
                finally
                {
                    CloseDB(cmd);
                }
            }

            return bFile;
        }

        /// <summary>
        /// Closes only a connection that is not already Closed, so a second call does nothing.
        /// cmd.Connection must be set.
        /// </summary>
        public static void CloseDB(SqlCommand cmd)
        {
            try
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Closed)
                {
                    cmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:CloseDB", ex);
                throw;
            }
        }

        /// <summary>
        /// NR is an identity key that starts at 1 and rises by 1, so inserts leave it out. ID, len,
        /// poll, wp, cw, isScale, fenletix, WertDouble and Datum are NOT NULL and need values; the
        /// VARCHAR(250) columns accept NULL. This text runs only when the table is missing, so
        /// changing columns here does not alter an existing table.
        /// </summary>
        private static string SQL_Text_SolarWerte()
        {
            return "CREATE TABLE [SolarWerte] " +
            "(NR                      INT IDENTITY(1,1) PRIMARY KEY  NOT NULL," +
            "ID                       INT NOT NULL," +
            "address                  VARCHAR(250)  NULL," +
            "name                     VARCHAR(250)  NULL," +
            "description              VARCHAR(250)  NULL," +
            "unit                     VARCHAR(250)  NULL," +
            "type                     VARCHAR(250)  NULL," +
            "len                      INT NOT NULL," +
            "factor                   VARCHAR(250)  NULL," +
            "offset                   VARCHAR(250)  NULL," +
            "formula                  VARCHAR(250)  NULL," +
            "role                     VARCHAR(250)  NULL," +
            "room                     VARCHAR(250)  NULL," +
            "poll                     INT NOT NULL," +
            "wp                       INT NOT NULL," +
            "cw                       INT NOT NULL," +
            "isScale                  INT NOT NULL," +
            "fenletix               INT NOT NULL," +
            "WertDouble               FLOAT NOT NULL," +
            "WertString               VARCHAR(250)  NULL," +
            "Datum DATETIME NOT NULL)";
        }

        /// <summary>
        /// Fills a new SqlParameter, obtained from Parameter(LSQLServer), with the given name,
        /// DbType and value.
        /// </summary>
        public static DbParameter Parameter(String ParameterName, DbType type, SQLDatenbank LSQLServer, Object value)
        {
            DbParameter p = Parameter(LSQLServer);

            try
            {
                p.ParameterName = ParameterName;
                p.DbType = type;
                p.Value = value;
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Parameter", ex);
                throw;
            }

            return p;
        }

        /// <summary>
        /// Same as the four-argument overload plus Size, which for variable-length types limits the
        /// length sent. For example, Size 250 matches the VARCHAR(250) columns of SolarWerte.
        /// </summary>
        public static DbParameter Parameter(String ParameterName, DbType type, SQLDatenbank LSQLServer, Object value, int size)
        {
            DbParameter p = Parameter(LSQLServer);

            try
            {
                p.ParameterName = ParameterName;
                p.DbType = type;
                p.Value = value;
                p.Size = size;
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Parameter", ex);
                throw;
            }

            return p;
        }

        /// <summary>
        /// Returns a new SqlParameter typed as DbParameter, which the overloads above then fill.
        /// </summary>
        public static DbParameter Parameter(SQLDatenbank LSQLServer)
        {
            DbParameter p = null;

            try
            {
                p = new SqlParameter();
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Parameter", ex);
                throw;
            }
            return p;
        }

        /// <summary>
        /// Returns a string no longer than Laenge. Null becomes an empty string and longer text is
        /// cut from the start: ("abcdef", 4) gives "abcd" and ("ab", 4) gives "ab". A negative
        /// Laenge makes Substring throw, and that exception is logged and rethrown.
        /// </summary>
        public static String LaengenPrüfung(String Wert, int Laenge)
        {
            try
            {
                if (Wert == null)
                {
                    Wert = "";
                }
                if (Wert.Length > Laenge)
                {
                    Wert = Wert.Substring(0, Laenge);
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "LaengenPrüfung", ex);
                throw;
            }
            return Wert;
        }

        public static void GetTimeout(SqlCommand cmd)
        {
            try
            {
                // CommandTimeout is counted in seconds, so 6000 allows 100 minutes per command.
                cmd.CommandTimeout = 6000;
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:GetTimeout", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns an unopened connection, the same result as GetConnectionSql but built through
        /// Connection.
        /// </summary>
        public static SqlConnection GetConnection(SQLDatenbank LSQLServer)
        {
            String szDBProvider = "";
            SqlConnection c = null;

            try
            {
                szDBProvider = DatenbankFormat(LSQLServer);
                c = Connection(LSQLServer, szDBProvider);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:GetConnection", ex);
                throw;
            }
            return c;
        }

        public static SqlConnection Connection(SQLDatenbank LSQLServer, String ConnString)
        {
            SqlConnection c = null;
            try
            {
                c = new SqlConnection(ConnString);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Connection", ex);
                throw;
            }

            return c;
        }

        /// <summary>
        /// Opens the connection only if it is Closed and reports whether it did. Pass the result to
        /// conClose, so a connection the caller had already opened stays open. On failure the
        /// connection string and database name are logged along with the exception.
        /// </summary>
        public static Boolean conOpen(SqlConnection con)
        {
            bool bOpen = false;

            try
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                    bOpen = true;
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "conOpen", ex);
                FENROLORLogging.WriteErrorLog("ERROR", "conOpen", "ConnectionString:" + con.ConnectionString);
                FENROLORLogging.WriteErrorLog("ERROR", "conOpen", "Database:" + con.Database);
                FENROLORLogging.WriteErrorLog("ERROR", "conOpen", "StackTrace:" + ex.StackTrace);
                throw;

            }

            return bOpen;
        }

        /// <summary>
        /// Closes only when conWarClosed is true, meaning conOpen opened the connection; with false
        /// the connection is left as it was found.
        /// </summary>
        public static void conClose(bool conWarClosed, SqlConnection con)
        {
            try
            {
                if (conWarClosed)
                {
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:conClose", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a new command with no connection and no text; the caller attaches both.
        /// </summary>
        public static SqlCommand Command(SQLDatenbank LSQLServer)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = new SqlCommand();
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:Command", ex);
                throw;
            }
            return cmd;
        }

        /// <summary>
        /// The direct cast needs the column's value to be a string, as VARCHAR gives. DBNull maps
        /// to an empty string, and an unknown column name throws, is logged and rethrown.
        /// </summary>
        public static String StringMyDataReader(SqlDataReader myDataReader, String strFeldname)
        {
            string szWert = "";

            try
            {
                if (!DBNull.Value.Equals(myDataReader[strFeldname]))
                {
                    szWert = (String)myDataReader[strFeldname];
                }
                else
                {
                    szWert = "";
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:StringMyDataReader", ex);
                throw;
            }

            return szWert;
        }

        /// <summary>
        /// The cast needs an INT column (Int32); BIGINT or SMALLINT values would throw
        /// InvalidCastException. DBNull gives 0, which callers cannot tell apart from a stored 0.
        /// </summary>
        public static Int32 IntMyDataReader(SqlDataReader myDataReader, String strFeldname)
        {
            int szWert = 0;

            try
            {
                if (!DBNull.Value.Equals(myDataReader[strFeldname]))
                {
                    szWert = (int)myDataReader[strFeldname];
                }
                else
                {
                    szWert = 0;
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:IntMyDataReader", ex);
                throw;
            }
            return szWert;
        }
        /// <summary>
        /// FLOAT columns arrive as Double and cast directly; a REAL column arrives as Single and
        /// would fail the cast. DBNull gives 0.
        /// </summary>
        public static Double DoubleMyDataReader(SqlDataReader myDataReader, String strFeldname)
        {
            Double szWert = 0;

            try
            {
                if (!DBNull.Value.Equals(myDataReader[strFeldname]))
                {
                    szWert = (Double)myDataReader[strFeldname];
                }
                else
                {
                    szWert = 0;
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:DoubleMyDataReader", ex);
                throw;
            }
            return szWert;
        }
        /// <summary>
        /// DBNull yields the current local time rather than a fixed value, so two reads of the same
        /// null field return different times.
        /// </summary>
        public static DateTime DatetimeMyDataReader(SqlDataReader myDataReader, String strFeldname)
        {
            DateTime szWert = DateTime.Now;

            try
            {
                if (!DBNull.Value.Equals(myDataReader[strFeldname]))
                {
                    szWert = (DateTime)myDataReader[strFeldname];
                }
                else
                {
                    szWert = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORDatenbank:DatetimeMyDataReader", ex);
                throw;
            }
            return szWert;
        }
    }
}
