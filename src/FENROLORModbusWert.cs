/*
 * Plain data holder pairing an integer Zahl with a string Text.
 */
namespace FenleTix
{
    public class FENROLORModbusWert
    {
        public int Zahl { get; set; }
        public string Text { get; set; }
    }
}
