using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melrezo.PresentationFramework.Controls
{
    /// <summary>
    /// An Image that shows its SourceBaseDpi image at the image's pixel size, whatever DPI the
    /// file records.
    /// </summary>
    public class DpiAwareImage : Image
    {
        public ImageSource SourceBaseDpi
        {
            get { return Source; }
            set
            {
                Source = value;
                if (value is BitmapSource bitmap)
                {
                    Width = bitmap.PixelWidth;
                    Height = bitmap.PixelHeight;
                }
            }
        }
    }
}
