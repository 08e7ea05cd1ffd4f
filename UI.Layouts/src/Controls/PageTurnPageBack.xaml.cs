using System.Windows.Controls;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// The back of a leaf, seen while the leaf is turned.
    /// </summary>
    public partial class PageTurnPageBack : UserControl
    {
        public PageTurnPageBack()
        {
            InitializeComponent();
        }
    }
}
