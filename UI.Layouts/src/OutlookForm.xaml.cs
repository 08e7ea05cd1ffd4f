/*
 * A user control whose constructor only loads its XAML-defined layout, with no other code-behind
 * logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MiroVex.UI.Layouts
{
    public partial class OutlookForm : UserControl
    {
        public OutlookForm()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
