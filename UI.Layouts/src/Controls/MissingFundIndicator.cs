/*
 * WPF user control that records which fund type is missing and starts named animations to show or
 * hide its tooltip.
 */
using System.Windows.Controls;
using MiroVex.DataServices.DataSources;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class MissingFundIndicator : UserControl
    {
        private FundTypes missingFundType;

        public MissingFundIndicator()
        {
            // Must run before ShowToolTip or HideToolTip, since it connects the animation fields
            // those methods use.
            InitializeComponent();
        }

        public FundTypes MissingFundType
        {
            get { return missingFundType; }
            // A plain assignment with no change notification, so bindings are not told of updates.
            set { missingFundType = value; }
        }

        public void ShowToolTip()
        {
            ShowToolTipAnim.Begin();
        }
        
        public void HideToolTip()
        {
            HideToolTipAnim.Begin();
        }
    }
}
