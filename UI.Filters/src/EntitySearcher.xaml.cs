/*
 * Code-behind for the entity search control: the constructor loads the XAML and binds its named
 * parts. The only handler with an effect copies the item picked from the search-history
 * auto-complete into the search box; the key, text and selection handlers have empty bodies.
 */
namespace MiroVex.UI.Filters
{
    // Ignore Spelling: Filters

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    using SilverlightFX.UserInterface;

    public partial class EntitySearcher : UserControl
    {
        #region Properties

        #endregion

        #region Event handlers

        private void OnSearchHistoryAutoCompleted(object sender, SilverlightFX.UserInterface.AutoCompleteCompletedEventArgs e)
        {
            // The cast requires the auto-complete items to be strings; any other item type throws
            // InvalidCastException.
            string item = (string)e.SelectedItem;
            this.txtSearch.Text = item;
        }

        private void txtSearch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
            }
            
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            
        }
        #endregion

        #region Methods
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent, in the designer partial, assigns txtSearch, so handlers that use it
        /// depend on this call having run.
        /// </summary>
        public EntitySearcher() => InitializeComponent();


        #endregion
    }
}
