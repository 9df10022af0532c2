using System.Drawing;

namespace PriteVik
{
    /// <summary>
    /// Stand-in for the designer image resources (Attach, Attach0, upload, download, files) that no file holds:
    /// each one is a blank placeholder bitmap. Properties.Resources and Resources.c59503… are these images.
    /// </summary>
    internal static class Resourcees
    {
        internal static Bitmap Attach { get { return new Bitmap(16, 16); } }
        internal static Bitmap Attach0 { get { return new Bitmap(16, 16); } }
        internal static Bitmap upload { get { return new Bitmap(16, 16); } }
        internal static Bitmap download { get { return new Bitmap(16, 16); } }
        internal static Bitmap files { get { return new Bitmap(16, 16); } }
    }
}
