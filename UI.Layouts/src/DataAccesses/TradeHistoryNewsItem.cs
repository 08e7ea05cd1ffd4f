/*
 * Holds one news entry (id, type, headline, body and date) as a bindable object, and derives a
 * one-letter Symbol and a combined Subheadline from those fields. Notification is manual: setters
 * store values silently, so the owner must call NotifyPropertyChanged for bound views to refresh.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;
namespace MiroVex.UI.Layouts.DataAccesses {
	public class TradeHistoryNewsItem:INotifyPropertyChanged {
		public TradeHistoryNewsItem(int id,MiroVex.DataServices.DataSources.NewsTypes type,String headline,String body,DateTime date):this() {
			newsType=type;
			this.id=id;
			this.headline=headline;
			this.body=body;
			newsDate=date;
		}
		public TradeHistoryNewsItem() {
			
		}
		private MiroVex.DataServices.DataSources.NewsTypes newsType;
		private int id;
		private String headline;
		private String body;
		public String Headline {
			get {return headline;}
			set {headline=value;}
		}
		
		public String Body {
			get {return body;}
			set {body=value;}
		}
		
		public MiroVex.DataServices.DataSources.NewsTypes NewsType {
			get {return newsType;}
			set {newsType=value;}
		}
		public int Id {
			get {return id;}
			set {id=value;}
		}
		public String Symbol {
			get {
				// Character code 65 is 'A', so id 0 gives "A" and id 2 gives "C". An id below -65
				// makes Convert.ToChar throw OverflowException.
				return Convert.ToChar(65+id).ToString();
			}
		}
		private DateTime newsDate;
		public DateTime NewsDate {
			get {return newsDate;}
			set {newsDate=value;}
		}
		public String Subheadline {
			// Joins the body and the date in the current culture's short form, e.g. "Rates cut - "
			// followed by that date.
			get {return string.Format("{0} - {1}",body,newsDate.ToShortDateString());}
		}
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		public void NotifyPropertyChanged(String propertyName) {
			PropertyChangedEventHandler handler=this.PropertyChanged;
			if (handler!=null) {
				handler.Invoke(this,new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
