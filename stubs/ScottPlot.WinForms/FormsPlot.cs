// Ersatz für das Steuerelement FormsPlot aus ScottPlot.WinForms, das nicht über NuGet zu haben ist:
// nur die Teile, die WerteDetails nutzt; gezeichnet wird der echte ScottPlot.Plot über den ScottPlot-Kern.
namespace ScottPlot.WinForms
{
    public class FormsPlot : Control
    {
        public Plot Plot { get; } = new Plot();

        /// <summary>
        /// Vergrößerung von Schrift, Linien und Markern gegenüber 96 dpi
        /// </summary>
        public float DisplayScale { get; set; } = 1;

        public FormsPlot()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width > 0 && Height > 0)
            {
                Plot.ScaleFactor = DisplayScale;
                using MemoryStream png = new(Plot.GetImage(Width, Height).GetImageBytes());
                using Bitmap bild = new(png);
                e.Graphics.DrawImage(bild, 0, 0);
            }
        }
    }
}
