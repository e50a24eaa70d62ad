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
        private ImageSource sourceBaseDpi;

        public ImageSource SourceBaseDpi
        {
            get { return sourceBaseDpi; }
            set
            {
                sourceBaseDpi = value;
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
