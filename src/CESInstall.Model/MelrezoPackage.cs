/*
 * Describes one installable Melrezo package. It is made through a mutable Builder whose values are
 * copied into read-only properties, so only Selected and InitialState can change afterwards.
 * Setting Selected raises SelectedChanged. The event fires at once when no WPF Application exists,
 * and otherwise it is queued on that application's dispatcher. PackageManager relies on this event
 * to learn of selection changes.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CESInstall.Model
{
    public class MelrezoPackage : Package
    {
        /// <summary>
        /// The constructor overwrites this initial true with Builder.Selected, which is false
        /// unless the builder sets it.
        /// </summary>
        private bool selected = true;
        public event EventHandler SelectedChanged;

        private MelrezoPackage(Builder builder) : base(builder.Id, builder.DisplayName)
        {
            GroupName = builder.GroupName;
            Description = builder.Description;
            LicenseId = builder.LicenseId;
            CultureInfo = builder.CultureInfo;
            InstalledSize = builder.InstalledSize;
            Optional = builder.Optional;
            InstallCondition = builder.InstallCondition;
            // Goes through the setter, so building a package itself raises SelectedChanged. A
            // queued dispatch reads the handler list only when it runs, so handlers attached
            // before then, such as PackageManager's, still receive it.
            Selected = builder.Selected;
            DownloadUri = builder.DownloadUri;
        }

        public string GroupName { get; }
        public string Description { get; }
        public string LicenseId { get; }
        public CultureInfo CultureInfo { get; }
        public long InstalledSize { get; }
        public bool Optional { get; }
        public string InstallCondition { get; }
        public string DownloadUri { get; }

        public InitialState InitialState { get; set; }

        public bool Selected
        {
            get => selected;
            set
            {
                // Raises the event on every assignment, even when the value does not change.
                selected = value;
                if (Application.Current == null)
                {
                    SelectedChanged?.Invoke(this, new EventArgs());
                }
                else
                {
                    // BeginInvoke returns at once, so the handlers run later on the dispatcher's
                    // thread, after the setter has returned.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => SelectedChanged?.Invoke(this, new EventArgs())));
                }
            }
        }

        public class Builder
        {
            public string Id { get; set; }
            public string DisplayName { get; set; }
            public string GroupName { get; set; }
            public string LicenseId { get; set; }
            public string Description { get; set; }
            public CultureInfo CultureInfo { get; set; }
            public long InstalledSize { get; set; }
            public bool Optional { get; set; }
            public string InstallCondition { get; set; }
            public string DownloadUri { get; set; }
            public bool Selected { get; set; }

            /// <summary>
            /// Each call makes a new package from the builder's current values.
            /// </summary>
            public MelrezoPackage Build()
            {
                return new MelrezoPackage(this);
            }
        }

    }
}
