namespace MiroVex.UI.Filters
{
    // Ignore Spelling: Filters

    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;

    /// <summary>
    /// This control is used to group search results.
    /// </summary>
    public class SearchResultClassifier : UserControl
    {
        /// <summary>
        /// Set on the first InitializeComponent call, so repeat calls do not load the XAML again.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Filters;component/SearchResultClassifier.xaml", System.UriKind.Relative));
        }

        #region Constructors
        /// <summary>
        /// Initializes the control
        /// </summary>
        public SearchResultClassifier()
        {
            // Without this call the XAML content is never loaded.
            this.InitializeComponent();

        }
        #endregion
    }
}
