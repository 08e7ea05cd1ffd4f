namespace MiroVex.UI.Layouts.WS
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="Account", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(MortgageAccount))]
	public class Account : object, System.ComponentModel.INotifyPropertyChanged
	{
		private System.DateTime LastTransactionDateField;
		
		private System.DateTime NextPaymentDueDateField;
		
		private AccountType TypeField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastTransactionDate
		{
			get
			{
				return this.LastTransactionDateField;
			}
			set
			{
				if ((this.LastTransactionDateField.Equals(value) != true))
				{
					this.LastTransactionDateField = value;
					this.RaisePropertyChanged("LastTransactionDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime NextPaymentDueDate
		{
			get
			{
				return this.NextPaymentDueDateField;
			}
			set
			{
				if ((this.NextPaymentDueDateField.Equals(value) != true))
				{
					this.NextPaymentDueDateField = value;
					this.RaisePropertyChanged("NextPaymentDueDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public AccountType Type
		{
			get
			{
				return this.TypeField;
			}
			set
			{
				if ((this.TypeField.Equals(value) != true))
				{
					this.TypeField = value;
					this.RaisePropertyChanged("Type");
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
