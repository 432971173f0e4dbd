/*
 * Reads settings rows from a semicolon-separated file into FENROLORAnlageSetting objects. It also
 * inserts a single object as a row of the SolarWerte table and reads rows back from that table by
 * ID. Inserting starts in the public Add, which builds the SQL text and runs Pruefen on the
 * fields. The private Add then binds one parameter per column and executes the insert on a
 * connection that it disposes. Reading runs ReadWerte, then Liste to prepare the command and
 * handle the connection, then auslesen to walk the reader, then Auslesen to fill one object per
 * row.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace FenleTix
{
    public class FENROLORAnlageSetting
    {
        /// <summary>
        /// ID is the sequence number given by AnlageSetting_laden, or the ID column when a row is
        /// read from the database. It is also the value ReadWerte filters on.
        /// </summary>
        public int ID { get; set; }
        public string address { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string unit { get; set; }
        public string type { get; set; }
        public int len { get; set; }
        /// <summary>
        /// factor, offset and formula are kept as the text that was read; nothing in this class
        /// computes with them.
        /// </summary>
        public string factor { get; set; }
        public string offset { get; set; }
        public string formula { get; set; }
        public string role { get; set; }
        public string room { get; set; }
        public bool poll { get; set; }
        public bool wp { get; set; }
        public bool cw { get; set; }
        public bool isScale { get; set; }
        public bool fenletix { get; set; }
        /// <summary>
        /// WertDouble, WertString and Datum do not come from the file. The loader sets the first
        /// two to 0 and "" and leaves Datum at default(DateTime), so they carry data only after a
        /// caller sets them or a row is read from the database.
        /// </summary>
        public double WertDouble { get; set; }
        public string WertString { get; set; }
        public DateTime Datum { get; set; }

        /// <summary>
        /// Returns one object per accepted line of the file. A file that is empty or has only a
        /// header line yields an empty list.
        /// </summary>
        public static List<FENROLORAnlageSetting> AnlageSetting_laden(string Filename)
        {
            List<FENROLORAnlageSetting> LAnlageSetting = new List<FENROLORAnlageSetting>();
            string str;

            // The file is opened with the default encoding. The using declaration closes the
            // reader also when a row throws.
            using StreamReader objFile = new StreamReader(Filename);
            // The first line is read and dropped as a header, so data is expected from the second
            // line on.
            objFile.ReadLine();
            str = objFile.ReadLine();

            // LintID counts only accepted rows, so IDs have no gaps: if the second data line is
            // skipped, the third data line gets ID 1.
            int LintID = 0;
            while (str != null)
            {
                string[] LStr_Split = str.Split(';');
                // Only lines with exactly 16 fields are used. A blank line, a line with a
                // semicolon inside a field, or a line with a missing column is skipped without any
                // message.
                if (LStr_Split.Length == 16)
                {
                    FENROLORAnlageSetting item = new FENROLORAnlageSetting();
                    item.ID = LintID;
                    item.address = LStr_Split[0];
                    item.name = LStr_Split[1];
                    item.description = LStr_Split[2];
                    item.unit = LStr_Split[3];
                    item.type = LStr_Split[4];
                    // A len field that is not an integer, for example an empty string, throws a
                    // FormatException out of the method, and no list is returned.
                    item.len = Convert.ToInt32(LStr_Split[5]);
                    item.factor = LStr_Split[6];
                    item.offset = LStr_Split[7];
                    item.formula = LStr_Split[8];
                    item.role = LStr_Split[9];
                    item.room = LStr_Split[10];
                    // The flag columns go through SettingBoolean, so only the exact text true sets
                    // a flag.
                    item.poll = SettingBoolean(LStr_Split[11]);
                    item.wp = SettingBoolean(LStr_Split[12]);
                    item.cw = SettingBoolean(LStr_Split[13]);
                    item.isScale = SettingBoolean(LStr_Split[14]);
                    item.fenletix = SettingBoolean(LStr_Split[15]);
                    item.WertDouble = 0;
                    item.WertString = "";
                    LAnlageSetting.Add(item);
                    LintID = LintID + 1;
                }
                str = objFile.ReadLine();
            }
            objFile.Close();
            return LAnlageSetting;
        }

        /// <summary>
        /// Returns true only for the exact lowercase string "true". The strings "false", "True" and
        /// "1", as well as empty and null, all give false.
        /// </summary>
        public static bool SettingBoolean(string Wert)
        {
            bool LRueck = false;
            if (Wert == "false")
            {
                LRueck = false;
            }
            else if (Wert == "true")
            {
                LRueck = true;
            }
            return LRueck;
        }
        /// <summary>
        /// Binds one parameter per column, named as in the SQL built by the public Add, and
        /// executes the command as a non-query. The using block disposes con when the method ends,
        /// so the caller cannot reuse that connection afterwards.
        /// </summary>
        private bool Add(string LStr_SQL, SqlConnection con, SQLDatenbank LSQLServer)
        {
            bool IsOk = false;
            using (con)
            {
                SqlCommand cmdInsert = FENROLORDatenbank.Command(LSQLServer);
                cmdInsert.CommandText = LStr_SQL;
                cmdInsert.Connection = con;

                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@ID", DbType.Int32, LSQLServer, ID));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@address", DbType.String, LSQLServer, address));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@name", DbType.String, LSQLServer, name));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@description", DbType.String, LSQLServer, description));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@unit", DbType.String, LSQLServer, unit));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@type", DbType.String, LSQLServer, type));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@len", DbType.Int32, LSQLServer, len));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@factor", DbType.String, LSQLServer, factor));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@offset", DbType.String, LSQLServer, offset));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@formula", DbType.String, LSQLServer, formula));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@role", DbType.String, LSQLServer, role));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@room", DbType.String, LSQLServer, room));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@poll", DbType.Boolean, LSQLServer, poll));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@wp", DbType.Boolean, LSQLServer, wp));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@cw", DbType.Boolean, LSQLServer, cw));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@isScale", DbType.Boolean, LSQLServer, isScale));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@fenletix", DbType.Boolean, LSQLServer, fenletix));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@WertDouble", DbType.Double, LSQLServer, WertDouble));
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@WertString", DbType.String, LSQLServer, WertString));
                // Datum is sent unchanged; for objects built by the loader it is still
                // default(DateTime).
                cmdInsert.Parameters.Add(FENROLORDatenbank.Parameter("@Datum", DbType.DateTime, LSQLServer, Datum));



                // booOeffner stays false if GetTimeout throws before conOpen runs. Otherwise it
                // holds what conOpen returned, and conClose receives it in the finally block.
                bool booOeffner = false;
                try
                {
                    FENROLORDatenbank.GetTimeout(cmdInsert);

                    booOeffner = FENROLORDatenbank.conOpen(con);
                    cmdInsert.ExecuteNonQuery();
                    IsOk = true;
                }
                catch (Exception ex)
                {
                    // On failure the exception is logged and rethrown, so the caller receives the
                    // exception and no return value.
                    IsOk = false;
                    FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAktienMarkt:Add", ex);
                    throw;
                }
                finally
                {
                    FENROLORDatenbank.conClose(booOeffner, con);
                }
            }
            return IsOk;
        }

        /// <summary>
        /// Inserts this object into SolarWerte and returns true on success. If CheckDatabase does
        /// not return true, nothing is written and false is returned; database errors reach the
        /// caller as exceptions.
        /// </summary>
        public bool Add()
        {
            SQLDatenbank LSQLServer = FENROLORDatenbank.GetServerangaben();
            bool LRueck = false;
            if (FENROLORDatenbank.CheckDatabase() == true)
            {
                string LStr_SQL;
                // The column list and the Values list must stay in the same order and use the
                // parameter names bound in the private Add, so adding a column means changing all
                // three places.
                LStr_SQL = "INSERT INTO [SolarWerte] (";
                LStr_SQL += "ID,";
                LStr_SQL += "address,";
                LStr_SQL += "name,";
                LStr_SQL += "description,";
                LStr_SQL += "unit,";
                LStr_SQL += "type,";
                LStr_SQL += "len,";
                LStr_SQL += "factor,";
                LStr_SQL += "offset,";
                LStr_SQL += "formula,";
                LStr_SQL += "role,";
                LStr_SQL += "room,";
                LStr_SQL += "poll,";
                LStr_SQL += "wp,";
                LStr_SQL += "cw,";
                LStr_SQL += "isScale,";
                LStr_SQL += "fenletix,";
                LStr_SQL += "WertDouble,";
                LStr_SQL += "WertString,";
                LStr_SQL += "Datum)";

                LStr_SQL += "Values (@ID,";
                LStr_SQL += "@address,";
                LStr_SQL += "@name,";
                LStr_SQL += "@description,";
                LStr_SQL += "@unit,";
                LStr_SQL += "@type,";
                LStr_SQL += "@len,";
                LStr_SQL += "@factor,";
                LStr_SQL += "@offset,";
                LStr_SQL += "@formula,";
                LStr_SQL += "@role,";
                LStr_SQL += "@room,";
                LStr_SQL += "@poll,";
                LStr_SQL += "@wp,";
                LStr_SQL += "@cw,";
                LStr_SQL += "@isScale,";
                LStr_SQL += "@fenletix,";
                LStr_SQL += "@WertDouble,";
                LStr_SQL += "@WertString,";
                LStr_SQL += "@Datum)";
                // Pruefen replaces the string fields of this object with the result of
                // LaengenPrüfung before binding, so the object keeps the checked values after the
                // call.
                Pruefen();
                SqlConnection con = FENROLORDatenbank.GetConnection(LSQLServer);
                LRueck = Add(LStr_SQL, con, LSQLServer);
            }
            return LRueck;
        }

        /// <summary>
        /// Runs a select with the given parameters and maps every row to an object. Unlike the
        /// private Add, it does not dispose con; it only passes the conOpen result to conClose in
        /// the finally block.
        /// </summary>
        private static List<FENROLORAnlageSetting> Liste(string LStr_SQL, SqlConnection con, List<DbParameter> ParameterListe, SQLDatenbank LSQLServer)
        {
            List<FENROLORAnlageSetting> LWerte = new List<FENROLORAnlageSetting>();
            SqlCommand cmdSelect = FENROLORDatenbank.Command(LSQLServer);
            cmdSelect.Connection = con;

            bool booOeffner = false;
            try
            {
                FENROLORDatenbank.GetTimeout(cmdSelect);
                
                cmdSelect.CommandText = LStr_SQL;
                // Each parameter is rebuilt through FENROLORDatenbank.Parameter for this server,
                // keeping only its name, type and value.
                foreach (DbParameter item in ParameterListe)
                {
                    cmdSelect.Parameters.Add(FENROLORDatenbank.Parameter(item.ParameterName, item.DbType, LSQLServer, item.Value));
                }
                booOeffner = FENROLORDatenbank.conOpen(con);
                LWerte = auslesen(cmdSelect);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAnlageSetting:Liste", ex.Message);
                throw;
            }
            finally
            {
                FENROLORDatenbank.conClose(booOeffner, con);
            }
            return LWerte;
        }

        /// <summary>
        /// Returns all SolarWerte rows whose ID equals LInt_ID, oldest Datum first, and an empty
        /// list when none match. A failure inside Liste is logged there, logged again here, and
        /// then rethrown.
        /// </summary>
        public static List<FENROLORAnlageSetting> ReadWerte(int LInt_ID, SQLDatenbank LSQLServer)
        {
            List<FENROLORAnlageSetting> LWerte = new List<FENROLORAnlageSetting>();
            try
            {
                string LStr_SQL;
                // select * works here because Auslesen asks for each column by name.
                LStr_SQL = "select * from [SolarWerte] where ID = @ID order by Datum ASC";
                SqlConnection con = FENROLORDatenbank.GetConnection(LSQLServer);
                List<DbParameter> ParameterListe = new List<DbParameter>();
                ParameterListe.Add(FENROLORDatenbank.Parameter("@ID", DbType.Int32, LSQLServer,LInt_ID));
                LWerte = Liste(LStr_SQL, con, ParameterListe, LSQLServer);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAnlageSetting:ReadWerte", ex);
                throw;
            }
            return LWerte;
        }
        /// <summary>
        /// Executes the command and builds one object per row. Auslesen either returns true or
        /// throws, so every row read is added, and the first bad row ends the whole read with an
        /// exception.
        /// </summary>
        private static List<FENROLORAnlageSetting> auslesen(SqlCommand cmd)
        {
            List<FENROLORAnlageSetting> LWerte = new List<FENROLORAnlageSetting>();
            try
            {
                SqlDataReader myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read() == true)
                {
                    FENROLORAnlageSetting Wert = new FENROLORAnlageSetting();
                    if (Wert.Auslesen(false,cmd, myDataReader))
                    {
                        LWerte.Add(Wert);
                    }
                }
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAnlageSetting:Auslesen", ex);
                throw;
            }
            return LWerte;
        }
        /// <summary>
        /// Copies the current reader row into this object's properties, looking each column up by
        /// name, and returns true once all columns are read.
        /// </summary>
        private bool Auslesen(bool booRueckmeldung, SqlCommand cmd, SqlDataReader myDataReader)
        {
            try
            {
                ID = FENROLORDatenbank.IntMyDataReader(myDataReader, "ID");
                address = FENROLORDatenbank.StringMyDataReader(myDataReader, "address");
                name = FENROLORDatenbank.StringMyDataReader(myDataReader, "name");
                description = FENROLORDatenbank.StringMyDataReader(myDataReader, "description");
                unit = FENROLORDatenbank.StringMyDataReader(myDataReader, "unit");
                type = FENROLORDatenbank.StringMyDataReader(myDataReader, "type");
                len = FENROLORDatenbank.IntMyDataReader(myDataReader, "len");
                factor = FENROLORDatenbank.StringMyDataReader(myDataReader, "factor");
                offset = FENROLORDatenbank.StringMyDataReader(myDataReader, "offset");
                formula = FENROLORDatenbank.StringMyDataReader(myDataReader, "formula");
                role = FENROLORDatenbank.StringMyDataReader(myDataReader, "role");
                room = FENROLORDatenbank.StringMyDataReader(myDataReader, "room");
                // The flag columns are read as integers and converted with Convert.ToBoolean, so
                // any non-zero value becomes true and 0 becomes false.
                poll = Convert.ToBoolean(FENROLORDatenbank.IntMyDataReader(myDataReader, "poll"));
                wp = Convert.ToBoolean(FENROLORDatenbank.IntMyDataReader(myDataReader, "wp"));
                cw = Convert.ToBoolean(FENROLORDatenbank.IntMyDataReader(myDataReader, "cw"));
                isScale = Convert.ToBoolean(FENROLORDatenbank.IntMyDataReader(myDataReader, "isScale"));
                fenletix = Convert.ToBoolean(FENROLORDatenbank.IntMyDataReader(myDataReader, "fenletix"));
                WertDouble = FENROLORDatenbank.DoubleMyDataReader(myDataReader, "WertDouble");
                WertString = FENROLORDatenbank.StringMyDataReader(myDataReader, "WertString");
                Datum = FENROLORDatenbank.DatetimeMyDataReader(myDataReader, "Datum");
                booRueckmeldung = true;
            }
            catch (Exception ex)
            {
                booRueckmeldung = false;
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAnlageSetting:auslesen", ex.Message);
                throw;
            }
            return booRueckmeldung;
        }
        /// <summary>
        /// Passes every string property through LaengenPrüfung with a limit of 250 and stores the
        /// result back. An exception here is logged and rethrown, which stops Add before any
        /// connection is obtained.
        /// </summary>
        private void Pruefen()
        {
            try
            {
                address = FENROLORDatenbank.LaengenPrüfung(address, 250);
                name = FENROLORDatenbank.LaengenPrüfung(name, 250);
                description = FENROLORDatenbank.LaengenPrüfung(description, 250);
                unit = FENROLORDatenbank.LaengenPrüfung(unit, 250);
                type = FENROLORDatenbank.LaengenPrüfung(type, 250);
                factor = FENROLORDatenbank.LaengenPrüfung(factor, 250);
                offset = FENROLORDatenbank.LaengenPrüfung(offset, 250);
                formula = FENROLORDatenbank.LaengenPrüfung(formula, 250);
                role = FENROLORDatenbank.LaengenPrüfung(role, 250);
                room = FENROLORDatenbank.LaengenPrüfung(room, 250);
                WertString = FENROLORDatenbank.LaengenPrüfung(WertString, 250);
            }
            catch (Exception ex)
            {
                FENROLORLogging.WriteErrorLog("ERROR", "FENROLORAnlageSetting:Pruefen", ex);
                throw;
            }
        }
    }
}
