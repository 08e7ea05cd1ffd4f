namespace MiroVex.UI.Layouts.WS
{
	using System.Collections.Generic;
	using System.ServiceModel;

	/// <summary>
	/// The accounts of the banking web service, fetched through IBanking on the first read and kept.
	/// </summary>
	public static class AccountService
	{
		/// <summary>
		/// The service's endpoint on this machine, where its stand-in listens.
		/// </summary>
		private const string Address = "http://localhost:8731/Banking.svc";

		private static List<Account> accounts;

		public static List<Account> Accounts
		{
			get
			{
				if (accounts == null)
				{
					ChannelFactory<IBanking> factory = new ChannelFactory<IBanking>(new BasicHttpBinding(), new EndpointAddress(Address));
					IBanking banking = factory.CreateChannel();
					accounts = new List<Account>(banking.EndGetAccounts(banking.BeginGetAccounts(null, null)));
					factory.Close();
				}
				return accounts;
			}
		}
	}
}
