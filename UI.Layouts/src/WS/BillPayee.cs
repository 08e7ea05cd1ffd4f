namespace MiroVex.UI.Layouts.WS
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="BillPayee", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
	public class BillPayee
	{
	}
}
