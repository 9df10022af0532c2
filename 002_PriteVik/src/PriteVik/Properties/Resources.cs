using System.Drawing;

namespace PriteVik.Properties
{
    /// <summary>
    /// The designer image resources (Attach, Attach0, upload, download, files): each one is a blank placeholder bitmap.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each read builds a new blank 16x16 bitmap, so two reads never return the same instance.
        /// </summary>
        internal static Bitmap Attach { get { return new Bitmap(16, 16); } }
        internal static Bitmap Attach0 { get { return new Bitmap(16, 16); } }
        internal static Bitmap upload { get { return new Bitmap(16, 16); } }
        internal static Bitmap download { get { return new Bitmap(16, 16); } }
        internal static Bitmap files { get { return new Bitmap(16, 16); } }
    }
}
