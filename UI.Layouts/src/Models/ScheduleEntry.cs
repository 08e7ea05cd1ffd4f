/*
 * A data holder for one row of a payment schedule: the payment date, payment, interest, the amount
 * applied to principal and the remaining principal balance. Each setter stores its value as given.
 * No property is derived from another, so the caller must keep the amounts consistent with each
 * other.
 */
namespace MiroVex.UI.Layouts.Models {
    using System;


    public class ScheduleEntry {
        private DateTime paymentDate;
        private double payment;
        private double principal;
        private double interest;
        private double totalAgainstPrincipal;
        private double principalBalance;


        public DateTime PaymentDate {
            get { return this.paymentDate; }
            set { this.paymentDate = value; }
        }


        public double Payment {
            get { return this.payment; }
            set { this.payment = value; }
        }


        public double Interest {
            get { return this.interest; }
            set { this.interest = value; }
        }


        public double TotalAgainstPrincipal {
            get { return this.totalAgainstPrincipal; }
            set { this.totalAgainstPrincipal = value; }
        }


        /// <summary>
        /// The balance left after this row. Nothing here recomputes it from the other amounts.
        /// </summary>
        public double PrincipalBalance {
            get { return this.principalBalance; }
            set { this.principalBalance = value; }
        }
    }
}
