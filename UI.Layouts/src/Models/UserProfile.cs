/*
 * Holds one person's profile (names, birth date, income, an identifier number, gender, risk
 * tolerance, contribution amount) as get/set properties over private fields. Every new instance is
 * filled with fixed sample values by its constructor, so callers get populated data without
 * setting anything.
 */
using System;

namespace MiroVex.UI.Layouts.Models
{
    // this is a class that represents our particular domain model
    public class UserProfile
    {
        #region Private Fields
        private string firstName;
        private string lastName;
        private DateTime dateOfBirth;
        private double annualIncome;
        private int socialSecurityNumber; // never do this!
        private string gender;
        private int riskTolerance;
        private double contributionAmount;
        #endregion

        public UserProfile()
        {
            // Runs before any property is read, so no field is left at its default of null or
            // zero.
            SetSampleData();
        }

        private void SetSampleData()
        {
            firstName = "John";
            lastName = "Smith";
            // Computed from the current date at construction, so the sample person is 40 years old
            // on the day the object is created.
            dateOfBirth = DateTime.Today.AddYears(-40);
            annualIncome = 30000;
            socialSecurityNumber = 1234567; // never do this!
            gender = "Male";
            riskTolerance = 5;
            contributionAmount = 10.0;
        }
		
        /// <summary>
        /// The properties store values as given, with no checks, so null or out-of-range values are
        /// kept unchanged.
        /// </summary>
        public string FirstName { get { return firstName; } set { firstName = value; } }
        public string LastName { get { return lastName; } set { lastName = value; } }
        public DateTime DateOfBirth { get { return dateOfBirth; } set { dateOfBirth = value; } }
        public double AnnualIncome { get { return annualIncome; } set { annualIncome = value; } }
        public int SocialSecurityNumber { get { return socialSecurityNumber; } set { socialSecurityNumber = value; } } // never do this
        public string Gender { get { return gender; } set { gender = value; } }
        public int RiskTolerance { get { return riskTolerance; } set { riskTolerance = value; } }
        public double ContributionAmount { get { return contributionAmount; } set { contributionAmount = value; } }
    }

}
