/*
 * Pairs a display Text with any Value; ToString returns Text for display.
 */
namespace FenleTix
{
    public class FENROLORComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
