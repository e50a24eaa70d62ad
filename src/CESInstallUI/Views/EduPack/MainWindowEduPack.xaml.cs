using System.Windows.Input;
using Melrezo.Net35Support;
using CESInstallUI.Core.ViewModels;

namespace CESInstallUI.Views.EduPack
{
    /// <summary>
    /// Provides behaviours in addition to those defined in XAML, for the installation window
    /// </summary>
    public partial class MainWindowEduPack
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindowEduPack"/> class.
        /// </summary>
        /// <param name="pageModel">Current page being displayed by the installation</param>
        public MainWindowEduPack(MainPageViewModel pageModel)
        {
            // DataContext is assigned before InitializeComponent, so bindings resolve against the
            // page model as soon as the XAML loads.
            DataContext = pageModel;
            InitializeComponent();

            pageModel.RequestClose += (sender, args) => { Close(); };
            // EnsureHandle creates the native window handle before Show, so the page model has a
            // valid handle from the start.
            pageModel.WindowHandle = new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle();

        }

        /// <summary>
        /// DragMove is only valid while the left mouse button is down, which this event guarantees.
        /// </summary>
        private void WindowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Make the window draggable.
            DragMove();
        }
    }
}
