/*
 * Supplies account lists from either an embedded local XML resource or a web service, chosen on
 * each call by the App's UseWebServices flag. Each source is loaded once on first use, passed
 * through AdjustDates, then cached in its own field, and the type filter works on whichever list
 * is current.
 */
using System;
using System.Collections.Generic;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts.WS;

namespace MiroVex.UI.Layouts.DataAccesses
{
 public class AccountManager
  {
    List<Account> listOfLocalAccounts = null;
    List<Account> listOfWSAccounts = null;

    public AccountManager( )  
    {
    }

    public List<Account> GetAccounts()
    {
      // If App.Current is not an App, the as cast yields null and this throws.
      if ((App.Current as App).UseWebServices )
      {
        return WSAccounts;
      }
      else
      {
        return LocalAccounts;
      }
    }

    List<Account> LocalAccounts
    {
      get
      {
        if ( listOfLocalAccounts == null )  
        {
          listOfLocalAccounts = new List<Account>( LocalDataFiles.LoadData<Account[]>( "MiroVex.UI.Layouts.LocalDataFiles.Accounts.xml" ) );
          // Dates are adjusted only on this first load, so repeated calls never shift them again.
          AdjustDates ( listOfLocalAccounts );
        }
        return listOfLocalAccounts;
      }
    }

    List<Account> WSAccounts
    {
      get
      {
        if ( listOfWSAccounts == null )  
        {
          listOfWSAccounts = AccountService.Accounts;
          AdjustDates ( listOfWSAccounts );
        }
        return listOfWSAccounts;
      }
    }

    void AdjustDates ( List<Account> list )
    {
      list.ForEach ( 
                ( acc ) => {
                      acc.LastTransactionDate = Utils.MakeDateDayOffset ( acc.LastTransactionDate, -10 );
                      acc.NextPaymentDueDate = Utils.MakeDateMonthOffset( acc.NextPaymentDueDate, 1 );
                    }
                  );
    }

    public List<Account> GetAccounts ( AccountType t ) 
    {
       List<Account> accounts = GetAccounts ();
       // A new list is returned, so callers can change it without altering the cache, though its
       // Account objects are shared.
       List<Account> listOfAccounts = new List<Account> ();
       for ( int i = 0; i < accounts.Count; i++ )
       {
         if ( accounts[i].Type == t )
         {
            listOfAccounts.Add ( accounts[i] );
         }
       }
       return listOfAccounts;
    }
  }
}
