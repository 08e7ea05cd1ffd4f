/*
 * A user control that shows a statement and re-raises left-button presses on four info elements as
 * one InfoTreatmentRequested event. The Statement, CurrentPage and Control properties only store
 * what the owner assigns.
 */
namespace MiroVex.UI.Layouts.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using MiroVex.DataServices.DataSources;
    using MiroVex.UI.Layouts.WS;
    using MiroVex.UI.Layouts.Converters;


    public partial class PagableStatement : UserControl {
        private const int transactionsPerPage = 16;

        /// <summary>
        /// Raised for a press on any of the four info elements, with this control as sender and the
        /// original mouse arguments.
        /// </summary>
        public event EventHandler InfoTreatmentRequested;

        private Statement statement;
        private int currentPage = 0;
        private FrameworkElement control;

        public Statement Statement {
            get { return statement; }
            set { statement = value; }
        }


        public int CurrentPage {
            get { return currentPage; }
            set { currentPage = value; }
        }

		public FrameworkElement Control {
		    get { return control; }
            set { control = value; }
        }
		#region instance methods

		public PagableStatement() {
			InitializeComponent();
            // Control starts out as the XAML Root element, and the owner may assign another
            // element later.
            control = Root;

            // All four elements share one handler, so a subscriber cannot tell from the sender
            // which element was pressed.
            InfoTreatment.MouseLeftButtonDown += infoTreatment_MouseLeftButtonDown;
            InfoTreatment_Copy.MouseLeftButtonDown += infoTreatment_MouseLeftButtonDown;
            InfoTreatment_Copy1.MouseLeftButtonDown += infoTreatment_MouseLeftButtonDown;
            InfoTreatment_Copy2.MouseLeftButtonDown += infoTreatment_MouseLeftButtonDown;
		}

        private void infoTreatment_MouseLeftButtonDown(object sender, MouseEventArgs e) {
            InfoTreatmentRequested(this, e);
        }

        #endregion
    }
}
