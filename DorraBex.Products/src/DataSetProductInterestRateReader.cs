/*
 * Turns one typed rate row, read at a caller-chosen DataRowVersion, into a ProductInterestRate by
 * fetching each column as a string and parsing it field by field. Text that cannot be parsed
 * becomes a ProductException that quotes the bad value and wraps the FormatException. A null
 * column leaves the matching property at its default. ProductInterestRateProvider calls this with
 * DataRowVersion.Original for rate rows whose period id is "1".
 */
using System;

namespace DorraBex.Products
{
    public class DataSetProductInterestRateReader
    {
        public static ProductInterestRate GetProductInterestRate(Resources.ProductDataSet.rateRow rateRow, System.Data.DataRowVersion rowVersion)
        {
            // The row must belong to the typed rate table, because every column object used below
            // comes from that table; a row from any other table is rejected before anything is
            // read.
            Resources.ProductDataSet.rateDataTable rateTable = rateRow.Table as Resources.ProductDataSet.rateDataTable;
            if (rateTable == null)
                throw new ProductException("Product interest rate row is of wrong type");

            ProductInterestRate productInterestRate = new ProductInterestRate();

            string periodId = rateRow[rateTable.interest_rate_period_idColumn.ColumnName, rowVersion] as string;
            if (periodId != null)
            {
                // Period id arrives as text, so "3" becomes 3; a non-numeric value is wrapped in a
                // ProductException that names it.
                try { productInterestRate.PeriodId = Convert.ToInt32(periodId); }
                catch (FormatException fe) { throw new ProductException(string.Format("Failed to convert interest rate period id amount \"{0}\" to a integer", periodId), fe); }
            }

            string fixedRate = string.Empty;
            try
            {

                // A null column yields a null string, which Convert.ToDecimal turns into 0.
                // Invariant culture means "4.99" parses as 4.99 whatever the machine locale is. A
                // StrongTypingException is swallowed, and FixedRate stays 0.
                fixedRate = rateRow[rateTable.fixed_rateColumn.ColumnName, rowVersion] as string;
                productInterestRate.FixedRate = Convert.ToDecimal(fixedRate, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException fe) { throw new ProductException(string.Format("Failed to convert interest rate fixed rate amount \"{0}\" to a decimal", fixedRate), fe); }
            catch (System.Data.StrongTypingException) { }

            string baseRate = string.Empty;
            try
            {
                baseRate = rateRow[rateTable.base_rateColumn.ColumnName, rowVersion] as string;
                productInterestRate.BaseRate = Convert.ToDecimal(baseRate, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException fe) { throw new ProductException(string.Format("Failed to convert interest rate base rate amount \"{0}\" to a decimal", baseRate), fe); }
            catch (System.Data.StrongTypingException) { }

            // A null flag leaves EndDateType at its enum default; any non-null value other than
            // the three letters matched below throws.
            string endDateType = rateRow[rateTable.end_date_typeColumn.ColumnName, rowVersion] as string;
            if (endDateType != null)
            {
                switch (endDateType)
                {
                    case "F": productInterestRate.EndDateType = EndDateType.F; break;
                    case "T": productInterestRate.EndDateType = EndDateType.T; break;
                    case "V": productInterestRate.EndDateType = EndDateType.V; break;
                    default: throw new ProductException(string.Format("Failed to convert interest rate end date type flag \"{0}\"", endDateType));
                }
            }

            string fixedEndDate = string.Empty;
            try
            {
                fixedEndDate = rateRow[rateTable.fixed_end_dateColumn.ColumnName, rowVersion] as string;

                // Null or empty text is skipped, so FixedEndDate stays null;
                // ProductInterestRateProvider then treats the rate as not long term.
                if (!string.IsNullOrEmpty(fixedEndDate))
                    productInterestRate.FixedEndDate = DateTime.Parse(fixedEndDate, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException fe) { throw new ProductException(string.Format("Failed to convert fixed end date \"{0}\" to a date", fixedEndDate), fe); }
            catch (System.Data.StrongTypingException) { }

            // Only the exact upper-case strings below are accepted; a null column leaves
            // InterestRateType at its enum default.
            string interestRateType = rateRow[rateTable.interest_rate_typeColumn, rowVersion] as string;
            if (interestRateType != null)
            {
                switch (interestRateType)
                {
                    case "FIXED": productInterestRate.InterestRateType = InterestRateType.Fixed; break;
                    case "VARIABLE": productInterestRate.InterestRateType = InterestRateType.Variable; break;
                    default: throw new ProductException(string.Format("Failed to convert interest rate end date type flag \"{0}\"", interestRateType));
                }
            }

            return productInterestRate;
        }
    }
}
