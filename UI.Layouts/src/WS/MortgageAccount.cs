namespace MiroVex.UI.Layouts.WS
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="MortgageAccount", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
	public class MortgageAccount : Account
	{
		
		private double AmountPastDueField;
		
		private double InterestRateField;
		
		private double NextPaymentInterestField;
		
		private double NextPaymentPrincipalField;
		
		private AmortizationSchedule PaymentScheduleField;
		
		private System.DateTime ProjectedPaymentCompleteDateField;
		
		private double TaxValueHouseField;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double AmountPastDue
		{
			get
			{
				return this.AmountPastDueField;
			}
			set
			{
				if ((this.AmountPastDueField.Equals(value) != true))
				{
					this.AmountPastDueField = value;
					this.RaisePropertyChanged("AmountPastDue");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InterestRate
		{
			get
			{
				return this.InterestRateField;
			}
			set
			{
				if ((this.InterestRateField.Equals(value) != true))
				{
					this.InterestRateField = value;
					this.RaisePropertyChanged("InterestRate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double NextPaymentInterest
		{
			get
			{
				return this.NextPaymentInterestField;
			}
			set
			{
				if ((this.NextPaymentInterestField.Equals(value) != true))
				{
					this.NextPaymentInterestField = value;
					this.RaisePropertyChanged("NextPaymentInterest");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double NextPaymentPrincipal
		{
			get
			{
				return this.NextPaymentPrincipalField;
			}
			set
			{
				if ((this.NextPaymentPrincipalField.Equals(value) != true))
				{
					this.NextPaymentPrincipalField = value;
					this.RaisePropertyChanged("NextPaymentPrincipal");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public AmortizationSchedule PaymentSchedule
		{
			get
			{
				return this.PaymentScheduleField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PaymentScheduleField, value) != true))
				{
					this.PaymentScheduleField = value;
					this.RaisePropertyChanged("PaymentSchedule");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime ProjectedPaymentCompleteDate
		{
			get
			{
				return this.ProjectedPaymentCompleteDateField;
			}
			set
			{
				if ((this.ProjectedPaymentCompleteDateField.Equals(value) != true))
				{
					this.ProjectedPaymentCompleteDateField = value;
					this.RaisePropertyChanged("ProjectedPaymentCompleteDate");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TaxValueHouse
		{
			get
			{
				return this.TaxValueHouseField;
			}
			set
			{
				if ((this.TaxValueHouseField.Equals(value) != true))
				{
					this.TaxValueHouseField = value;
					this.RaisePropertyChanged("TaxValueHouse");
				}
			}
		}
	}
}
