namespace MiroVex.UI.Layouts.WS
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="Statement", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
	public class Statement : object, System.ComponentModel.INotifyPropertyChanged
	{
		private string AbbreviationField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Abbreviation
		{
			get
			{
				return this.AbbreviationField;
			}
			set
			{
				if ((object.ReferenceEquals(this.AbbreviationField, value) != true))
				{
					this.AbbreviationField = value;
					this.RaisePropertyChanged("Abbreviation");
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
