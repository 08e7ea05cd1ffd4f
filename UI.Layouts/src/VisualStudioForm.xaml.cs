/*
 * Code-behind for a WPF user control; construction only loads its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MiroVex.UI.Layouts {
    public partial class VisualStudioForm : UserControl {
        public VisualStudioForm() {
            // Named XAML elements remain null until this call completes.
            InitializeComponent();
        }
    }
}
