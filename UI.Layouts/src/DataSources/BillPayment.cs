/*
 * Holds one bill payment's amount and date, set only by the constructor and read back through two
 * getter methods; nothing in the class changes them afterwards, so each instance stays as built.
 */
using System;

namespace MiroVex.DataServices.DataSources
{
    /// <summary>
    /// One payment made to a bill payee.
    /// </summary>
    public class BillPayment
    {
        private double paymentAmount;
        private DateTime datePaid;

        public BillPayment(double paymentAmount, DateTime datePaid)
        {
            this.paymentAmount = paymentAmount;
            this.datePaid = datePaid;
        }

        public double getPaymentAmount()
        {
            return paymentAmount;
        }

        public DateTime getDatePaid()
        {
            return datePaid;
        }
    }
}
