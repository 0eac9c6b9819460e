/*
 * Turns a loan amount, annual rate and term read from the form into a level monthly payment, then
 * walks the balance month by month to build a table of payment, interest, principal and balance
 * for the grid. Instance hands out one shared form and builds a new one once the old one has been
 * disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Loan amortization: equal monthly payments of principal and interest and the schedule.
    /// </summary>
    public partial class AmortizationCalculatorV2 : Form
    {
        private static AmortizationCalculatorV2 m_Instance = null;

        public AmortizationCalculatorV2()
        {
            InitializeComponent();
        }

        public static AmortizationCalculatorV2 Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new AmortizationCalculatorV2();
            return m_Instance;
        }

        private void buttonCompute_Click(object sender, EventArgs e)
        {
            double principal = (double)numericPrincipal.Value;
            // Converts percent a year to a fraction a month, so 12 becomes 0.01.
            double rate = (double)numericAnnualRate.Value / 1200;
            int months = (int)numericMonths.Value;
            // Uses the annuity formula: 1000 at 0.01 over 12 months gives 10 / (1 - 1.01^-12) ≈
            // 88.85. A zero rate would divide by zero there, so the loan is split evenly instead
            // (1000 / 12 ≈ 83.33). Months is at least 1 because of the control's minimum.
            double payment = rate == 0 ? principal / months : principal * rate / (1 - Math.Pow(1 + rate, -months));

            DataTable schedule = new DataTable("Schedule");
            schedule.Columns.Add("No", typeof(int));
            schedule.Columns.Add("Payment", typeof(decimal));
            schedule.Columns.Add("Interest", typeof(decimal));
            schedule.Columns.Add("Principal", typeof(decimal));
            schedule.Columns.Add("Balance", typeof(decimal));
            double balance = principal;
            for (int n = 1; n <= months; n++)
            {
                double interest = Math.Round(balance * rate, 2);
                // The final month pays off whatever is left, which absorbs the cent rounding of
                // earlier rows so the balance ends at zero. In the example above, month 1 is 10.00
                // interest and 78.85 principal.
                double paid = n == months ? balance : Math.Round(payment, 2) - interest;
                balance -= paid;
                schedule.Rows.Add(n, (decimal)Math.Round(paid + interest, 2), (decimal)interest, (decimal)Math.Round(paid, 2), (decimal)Math.Round(balance, 2));
            }
            labelPayment.Text = "Monthly payment: " + Math.Round(payment, 2).ToString("#,##0.00");
            dataGridViewSchedule.DataSource = schedule;
        }
    }
}
