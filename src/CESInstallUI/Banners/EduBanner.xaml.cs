/*
 * Drives a clickable banner control whose four dependency properties, Text, Color, Image and Url,
 * each push their new value into named XAML elements. Each property has a static change callback
 * that forwards to an instance method. Clicks on the main grid open the Url, and the Url callback
 * toggles the chevron and hand cursor, so both rely on the same Url value. Callbacks fire only
 * when a value changes, so the elements keep their XAML state until a property is first set.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace CESInstallUI.Banners
{
  /// <summary>
  /// Interaction logic for EduBanner.xaml
  /// </summary>
  public partial class EduBanner : UserControl
  {
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
      "Text", typeof (string), typeof (EduBanner), new FrameworkPropertyMetadata(OnTextChanged));

    public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
      "Color", typeof (Color), typeof (EduBanner), new FrameworkPropertyMetadata(OnColorChanged));

    public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
      "Image", typeof (string), typeof (EduBanner), new FrameworkPropertyMetadata(OnImageChanged));

    public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(
      "Url", typeof (string), typeof (EduBanner), new FrameworkPropertyMetadata(OnUrlChanged));

    public EduBanner()
    {
      InitializeComponent();
      // Attached to mainGrid rather than the control, so only clicks inside that grid can open the
      // link.
      mainGrid.MouseLeftButtonDown += MainGrid_MouseLeftButtonDown;
    }

    private void MainGrid_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      if (!string.IsNullOrEmpty(Url))
      {
        // Passes the Url string straight to Process.Start; setting Handled stops the routed click
        // from bubbling to parent elements.
        Process.Start(Url);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Static shim required by the metadata signature; d is the banner whose property changed, so
    /// the cast reaches that instance.
    /// </summary>
    private static void OnTextChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      ((EduBanner)d).OnTextChanged(e);
    }

    private void OnTextChanged( DependencyPropertyChangedEventArgs e )
    {
      textBlock.MarkDown = Text;
    }

    /// <summary>
    /// XAML and bindings set TextProperty directly and skip this wrapper, so update logic belongs
    /// in the callback, not here.
    /// </summary>
    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }

    private static void OnColorChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      ((EduBanner)d).OnColorChanged(e);
    }

    private void OnColorChanged( DependencyPropertyChangedEventArgs e )
    {
      // Two brushes are built from the same Color so the border and chevron always match.
      border.Background = new SolidColorBrush(Color);
      chevron.Foreground = new SolidColorBrush(Color);
    }

    public Color Color
    {
      get { return (Color)GetValue(ColorProperty); }
      set { SetValue(ColorProperty, value); }
    }

    private static void OnImageChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      ((EduBanner)d).OnImageChanged(e);
    }

    private void OnImageChanged( DependencyPropertyChangedEventArgs e )
    {
      // Parses the string into an ImageSource; the as cast leaves null if the converter returns
      // any other type.
      dpiImage.SourceBaseDpi = new ImageSourceConverter().ConvertFromString(Image) as ImageSource;
    }

    public string Image
    {
      get { return (string)GetValue(ImageProperty); }
      set { SetValue(ImageProperty, value); }
    }

    private static void OnUrlChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      ((EduBanner)d).OnUrlChanged(e);
    }

    private void OnUrlChanged( DependencyPropertyChangedEventArgs e )
    {
      // Shows the arrow and hand cursor so the banner reads as clickable, only while it has a Url.
      var hasUrl = !string.IsNullOrEmpty(Url);
      chevronGrid.Visibility = hasUrl ? Visibility.Visible : Visibility.Collapsed;
      mainGrid.Cursor = hasUrl ? Cursors.Hand : null;
    }

    public string Url
    {
      get { return (string)GetValue(UrlProperty); }
      set { SetValue(UrlProperty, value); }
    }
  }
}
