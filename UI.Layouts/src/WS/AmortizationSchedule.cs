namespace MiroVex.UI.Layouts.WS
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="AmortizationSchedule", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
	public class AmortizationSchedule : object, System.ComponentModel.INotifyPropertyChanged
	{
		private System.DateTime StartDateField;
		
		private int TotalPaymentsField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime StartDate
		{
			get
			{
				return this.StartDateField;
			}
			set
			{
				if ((this.StartDateField.Equals(value) != true))
				{
					this.StartDateField = value;
					this.RaisePropertyChanged("StartDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int TotalPayments
		{
			get
			{
				return this.TotalPaymentsField;
			}
			set
			{
				if ((this.TotalPaymentsField.Equals(value) != true))
				{
					this.TotalPaymentsField = value;
					this.RaisePropertyChanged("TotalPayments");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName)
		{
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
