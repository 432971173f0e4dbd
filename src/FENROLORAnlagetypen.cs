/*
 * Supplies a fixed list of plant types with a single entry, ID 1, whose setting file is
 * alphaEss.csv.
 */
namespace FenleTix
{
    public class FENROLORAnlagetypen
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string SettingDatei { get; set; }

        public static List<FENROLORAnlagetypen> AnlageTypen()
        {
            List<FENROLORAnlagetypen> Liste = new List<FENROLORAnlagetypen>();
            FENROLORAnlagetypen At1 = new FENROLORAnlagetypen();
            At1.ID = 1;
            At1.Name = "AlphaEss SMILE";
            // The path is built from the process working directory, which can differ from the
            // program's folder.
            string aktuellesVerzeichnis = Directory.GetCurrentDirectory();
            At1.SettingDatei = aktuellesVerzeichnis + "\\alphaEss.csv";
            Liste.Add(At1);
            return Liste;
        }
    }
}
