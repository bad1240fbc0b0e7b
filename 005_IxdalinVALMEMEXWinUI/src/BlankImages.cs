using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The designer's image strips (ImageStream resources) are not in the first commit: an image
    /// list whose strip is missing gets blank images, so the designer can name each one.
    /// </summary>
    internal static class BlankImages
    {
        public static void Fill(ImageList imageList, int count)
        {
            while (imageList.Images.Count < count)
            {
                imageList.Images.Add(new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height));
            }
        }
    }
}
