namespace MiroVex.UI.Layouts.WS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountType", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObjects")]
    public enum AccountType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Savings = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreditCard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mortgage = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plan401k = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FiveTwoNine = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Investments = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Checking = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetirementPlanner = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TradeHistory = 8,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WS.IBanking")]
    public interface IBanking {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBanking/GetAccounts", ReplyAction="http://tempuri.org/IBanking/GetAccountsResponse")]
        System.IAsyncResult BeginGetAccounts(System.AsyncCallback callback, object asyncState);
        
        Account[] EndGetAccounts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBanking/GetPayees", ReplyAction="http://tempuri.org/IBanking/GetPayeesResponse")]
        System.IAsyncResult BeginGetPayees(System.AsyncCallback callback, object asyncState);
        
        BillPayee[] EndGetPayees(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBanking/GetMortgage", ReplyAction="http://tempuri.org/IBanking/GetMortgageResponse")]
        System.IAsyncResult BeginGetMortgage(System.AsyncCallback callback, object asyncState);
        
        MortgageAccount EndGetMortgage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBanking/GetPortfolio", ReplyAction="http://tempuri.org/IBanking/GetPortfolioResponse")]
        System.IAsyncResult BeginGetPortfolio(System.AsyncCallback callback, object asyncState);
        
        InvestmentPortfolio EndGetPortfolio(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBanking/GetStatements", ReplyAction="http://tempuri.org/IBanking/GetStatementsResponse")]
        System.IAsyncResult BeginGetStatements(System.AsyncCallback callback, object asyncState);
        
        Statement[] EndGetStatements(System.IAsyncResult result);
    }
}
