/*
 * A retirement projection that keeps plan inputs and, on RecalculatePlan, builds three per-year
 * series over the plan range. The series are income, essential expenses, and essential plus
 * discretionary expenses. It also builds a maximum value that spans all three series. Several
 * setters update linked fields: the two ages keep planRange current, the contribution amount and
 * percent track each other through current annual income, and HomeEquity recomputes total assets.
 * Callers set the inputs, call RecalculatePlan, and then read the arrays when planChange fires.
 */
namespace MiroVex.UI.Layouts.Models {
    using System;
    using System.Windows.Media.Animation;


    public class RetirementPlan {
        private int retirementAge;
        private int planToAge;
        private double annualEssentialExpenses;
        private double annualDiscretionaryExpenses;
        private double annualRetirementIncome;
        private double assets;
        private double homeEquity;
        private double liquidAssets;
        private double investments;
        private int investmentStyle;
        private int currentAge;
        private double currentAnnualIncome;
        private double contributionAmount;
        private double contributionPercent;

        /// <summary>
        /// planRange is the number of plan years, equal to planToAge minus retirementAge, and it
        /// sizes the three arrays.
        /// </summary>
        int planRange;
        double[] essentialExpenses;
        double[] discretionaryExpenses;
        double[] income;
        double maxDollarValue;

        double totalIncomeAtRetirement;

		/// <summary>
		/// Raised only at the end of a completed RecalculatePlan. Property setters never raise it.
		/// </summary>
		public event EventHandler planChange;



        public RetirementPlan() {
            var userProfile = new UserProfile();
            if (userProfile != null) {
                this.currentAnnualIncome = userProfile.AnnualIncome;
                // contributionPercent is still 0 at this point, so contributionAmount starts at 0.
                contributionAmount = currentAnnualIncome * contributionPercent;
                TimeSpan span = DateTime.Today - userProfile.DateOfBirth;
                // Age is the number of whole years at 365.25 days each: 12,000 days gives 32.85,
                // which floors to 32.
                this.currentAge = Convert.ToInt32(Math.Floor(span.TotalDays / 365.25));
            }
        }


        public int RetirementAge {
            get { return retirementAge; }
            set {
                retirementAge = value;
                // A retirement age above the plan-to age pushes the plan-to age 5 years past it.
                // For example, 67 against 60 gives a plan-to age of 72 and a range of 5. Equal
                // ages give a range of 0.
                if (retirementAge > planToAge) {
                    planToAge = retirementAge + 5;
                }
                planRange = planToAge - retirementAge;
            }
        }


        public int PlanToAge {
            get { return planToAge; }
            set {
                planToAge = value;
                // A plan-to age below the retirement age makes planRange negative, and
                // RecalculatePlan then returns without doing anything.
                planRange = planToAge - retirementAge;
            }
        }


        public double AnnualEssentialExpenses {
            get { return annualEssentialExpenses; }
            set { annualEssentialExpenses = value; }
        }


        public double AnnualDiscretionaryExpenses {
            get { return annualDiscretionaryExpenses; }
            set { annualDiscretionaryExpenses = value; }
        }


        public double AnnualIncome {
            get { return annualRetirementIncome; }
            set { annualRetirementIncome = value; }
        }


        public double HomeEquity {
            get { return homeEquity; }
            set {
                homeEquity = value;
                // Total assets are recomputed only here, so LiquidAssets and Investments must be
                // set before HomeEquity for them to count.
                assets = homeEquity + liquidAssets + investments;
            }
        }


        public double LiquidAssets {
            get { return liquidAssets; }
            set { liquidAssets = value; }
        }


        public double Investments {
            get { return investments; }
            set { investments = value; }
        }


        public int InvestmentStyle {
            get { return investmentStyle; }
            set { investmentStyle = value; }
        }


        public double[] EssentialExpensesArray {
            get { return essentialExpenses; }
            set { essentialExpenses = value; }
        }


        public double[] DiscretionaryExpensesArray {
            get { return discretionaryExpenses; }
            set { discretionaryExpenses = value; }
        }


        public double[] IncomeArray {
            get { return income; }
            set { income = value; }
        }


        public int PlanRange {
            get { return planRange; }
            set { planRange = value; }
        }


        public double MaxDollarValue {
            get { return maxDollarValue; }
            set { maxDollarValue = value; }
        }

		public double ContributionAmount {
			get { return contributionAmount; }
			set {
				contributionAmount = value;
				// The percent is derived by dividing by current annual income, so an income of 0
				// yields Infinity or NaN.
				contributionPercent = contributionAmount / currentAnnualIncome;
			}
		}


		public double ContributionPercent {
			get { return contributionPercent; }
			set {
				contributionPercent = value;
				contributionAmount = currentAnnualIncome * contributionPercent;
			}
		}

		public double TotalIncomeAtRetirement {
			get { return totalIncomeAtRetirement; }
			set { totalIncomeAtRetirement = value; }
		}


        public void RecalculatePlan() {
            // With a range of 0 the arrays become empty and the event still fires. With a negative
            // range, the arrays, maxDollarValue and the event are all left untouched.
            if (this.planRange < 0) {
                return;
            }

            // The maximum never falls below 100000 and rises to the largest value found in any of
            // the three series.
            this.maxDollarValue = 100000;
            this.essentialExpenses = new double[this.planRange];
            this.discretionaryExpenses = new double[this.planRange];
            this.income = new double[this.planRange];
            double accumulatedReturns = 0;
            // This counts the years of contributions. If current age is at or past retirement age,
            // the loop below does not run.
            double contributionRange = retirementAge - currentAge;

            for (int i = 0; i < contributionRange; i++) {
                // InvestmentStyle acts as a yearly percent return that compounds before each
                // contribution. For example, 5000 at 5 for 2 years gives 5000, then 5000 × 1.05 +
                // 5000 = 10250.
                accumulatedReturns = accumulatedReturns * (1 + investmentStyle / 100.0) + contributionAmount;
            }

            // Income kept after contributions over those years plus the grown contributions. With
            // 60000 income, 5000 contributed and 2 years, this is 55000 × 2 + 10250 = 120250.
            this.totalIncomeAtRetirement = (currentAnnualIncome - contributionAmount) * contributionRange + accumulatedReturns;

            for (int j = 0; j < this.planRange; j++) {
                // At year 0 income is the lump sum plus assets, and each following year adds one
                // more annualRetirementIncome.
                this.income[j] = totalIncomeAtRetirement +  assets + annualRetirementIncome * j;
                this.essentialExpenses[j] = annualEssentialExpenses * j;
                // This series stacks discretionary spending on top of essential spending, so it is
                // never below the essential series when both rates are non-negative.
                this.discretionaryExpenses[j] = (annualDiscretionaryExpenses + annualEssentialExpenses) * j;

                if (this.income[j] > this.maxDollarValue) {
                    this.maxDollarValue= this.income[j];
                }
                if (this.essentialExpenses[j]> this.maxDollarValue) {
                    this.maxDollarValue= this.essentialExpenses[j];
                }
                if (this.discretionaryExpenses[j] > this.maxDollarValue) {
                    this.maxDollarValue= this.discretionaryExpenses[j];
                }
            }

			// Subscribers read the fresh arrays and maxDollarValue from this object inside the
			// handler.
			if (planChange != null) {
				planChange(this, new EventArgs());
		    }
        }
    }
}
