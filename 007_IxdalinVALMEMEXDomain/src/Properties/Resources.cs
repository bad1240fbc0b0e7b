using System.Drawing;

namespace Ixdalin.VALMEMEX.Domain.Properties
{
    /// <summary>
    /// The symbols the message boxes show. The first commit holds no images, so each is blank.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Symbol_Information
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap Symbol_Delete
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap Symbol_Exclamation
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap Symbol_Help
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
