/*
 * Hosts one page of a page-turning statement view. It carries the page number, the Statement shown
 * and the element to render, and turns a left click on InfoTreatment into an
 * InfoTreatmentRequested event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts.WS;
using MiroVex.UI.Layouts.DataAccesses;
namespace MiroVex.UI.Layouts.Controls {
	public partial class PageTurnPage:UserControl {
		private int pageIndex;
		public int PageIndex {
			get {return pageIndex;}
			set {pageIndex=value;}
		}

		private const int transactionsPerPage=16;
		private Statement statement;
		public Statement Statement {
			get {return statement;}
			set {statement=value;}
		}

		public PageTurnPage() {
			InitializeComponent();
			// Root exists only after InitializeComponent, so Control must be set here after it.
			control=Root;
			InfoTreatment.MouseLeftButtonDown+=new MouseButtonEventHandler(infoTreatment_MouseLeftButtonDown);
		}

		private void infoTreatment_MouseLeftButtonDown(object sender,MouseEventArgs e) {
			// Copying to a local keeps the handler from turning null between the check and the
			// call if a subscriber detaches meanwhile.
			EventHandler handler=InfoTreatmentRequested;
			if (handler!=null) {
				handler(this,e);
			}
		}

		public event EventHandler InfoTreatmentRequested;

		private FrameworkElement control;
		public FrameworkElement Control {
			get {return control;}
			set {control=value;}
		}
	}
}
