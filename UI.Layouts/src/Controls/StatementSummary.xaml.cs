/*
 * A statement summary panel that fills six text fields from double-valued resources formatted as
 * currency, and plays a storyboard to slide itself out or back. Hit testing is turned on only
 * while the panel is out.
 */
namespace MiroVex.UI.Layouts.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using MiroVex.DataServices.DataSources;
    using MiroVex.UI.Layouts.Converters;


    public partial class StatementSummary : UserControl {
	    public StatementSummary() {
		    try {
			    // Required to initialize variables
			    InitializeComponent();
			    // Each resource must hold a boxed double. A missing key or a value of another type
			    // throws, which leaves the remaining fields unfilled.
			    CurrentBalanceValue.Text = ((double)Resources["Res_CurrentBalanceValue"])
				    .ToCurrency();
			    CreditAvailable.Text = ((double) Resources["Res_CreditAvailableValue"])
				    .ToCurrency();
			    OverlimitAmount.Text = ((double) Resources["Res_OverlimitAmountValue"])
				    .ToCurrency();
			    LastStatementBalance.Text = ((double) Resources["Res_LastStatementBalanceValue"])
				    .ToCurrency();
			    MinimumPayment.Text = ((double) Resources["Res_MinimumPaymentValue"])
				    .ToCurrency();
			    LastPayment.Text = ((double) Resources["Res_LastPaymentValue"])
				    .ToCurrency();
		    } catch(Exception ex) {
			    // The exception is caught, so construction still completes with whichever fields
			    // were set before the failure.
			    string msg = ex.Message;
		    }
	    }


	    /// <summary>
	    /// Play Storyboard for Flyout
	    /// </summary>
	    public void Flyout() {
		    SummaryFlyout.Begin();
		    // Hit testing follows the slide, so the panel takes mouse input only while it is flown
		    // out and not while it is hidden.
		    Root.IsHitTestVisible = true;
	    }


	    /// <summary>
	    /// Play Storyboard for Flyback
	    /// </summary>
	    public void Flyback() {
		    SummaryFlyback.Begin();
		    Root.IsHitTestVisible = false;
	    }
    }
}
