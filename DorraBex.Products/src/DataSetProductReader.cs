/*
 * Turns a typed product data set into Product objects. ReadData must run first: it takes the data
 * set from a provider and keeps it in a field that GetProductBySchemeCode and GetAllProducts both
 * read. Both methods build each Product through CreateProduct. CreateProduct reads the row's
 * original values, converts the text columns into typed properties, and follows named relations up
 * to the product type and group and down to fees, interest rates, early repayment charges and the
 * secured loan. Missing mandatory values and unconvertible text surface as ProductException, and
 * the message names the scheme code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using DorraBex.Products.Resources;
using DorraBex.Utilities.Logging;

namespace DorraBex.Products
{
    internal class DataSetProductReader : IProductReader
    {
        /// <summary>
        /// These are the relation names passed to GetParentRow and GetChildRows. Each string must
        /// match a relation name defined in the data set.
        /// </summary>
        private readonly string ProductTypeToProductRelationship = "product_type_product";
        private readonly string ProductGroupToProductTypeRelationship = "product_group_product_type";
        private readonly string ProductToFeesRelationship = "product_fees";
        private readonly string ProductToSecuredLoanRelationship = "product_secured_loan";
        private readonly string ProductToInterestRatesRelationship = "product_interest_rates";
        private readonly string InterestRatesToRateRelationship = "interest_rates_rate";
        private readonly string ProductToErcsRelationship = "product_early_repayment_charges";
        private readonly string ErcsToChargeRelationship = "early_repayment_charges_charge";

        /// <summary>
        /// Only ReadData sets this field, and it is null until that call succeeds. Both Get methods
        /// and every helper depend on it.
        /// </summary>
        private ProductDataSet products;

        #region IProductReader Members

        /// <summary>
        /// Accepts only a provider whose GetProductData returns a ProductDataSet. A null provider,
        /// null data or any other data type throws. The field is assigned only on success, so a
        /// failed call leaves any previously loaded data set in place.
        /// </summary>
        public void ReadData(IDataProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            var data = provider.GetProductData();
            if (data == null)
            {
                throw new ProductReaderException(string.Format("The supplied DataProvider of type '{0}' returned no data", provider.GetType().Name));
            }

            if (data is ProductDataSet)
            {
                this.products = (ProductDataSet)data;
            }
            else
            {
                throw new ProductReaderException(string.Format("This reader cannot read data of type '{0}'", data.GetType().Name));
            }
        }

        /// <summary>
        /// Looks up one product by exact scheme code. It uses a view sorted on that column because
        /// DataView.Find searches the sort key and returns -1 when no row matches. A miss throws
        /// ProductNotFoundException rather than returning null.
        /// </summary>
        public Product GetProductBySchemeCode(string schemeCode)
        {
            DataView productView = this.products.DefaultViewManager.CreateDataView(this.products.product);
            // The view shows rows in their original version, which covers unchanged and deleted
            // rows but not rows added since changes were last accepted. This matches
            // CreateProduct, which reads DataRowVersion.Original throughout.
            productView.RowStateFilter = DataViewRowState.OriginalRows;
            productView.Sort = this.products.product.scheme_codeColumn.ColumnName;

            // If several rows share the scheme code, Find returns the index of one of them and the
            // others are not looked at.
            int index = productView.Find(schemeCode);
            if (index < 0)
            {
                throw new ProductNotFoundException(string.Format("No information exists for scheme code \"{0}\"", schemeCode));
            }

            ProductDataSet.productRow product = productView[index].Row as ProductDataSet.productRow;
            return this.CreateProduct(product);
        }

        /// <summary>
        /// Builds a Product for each product row and keeps one product per scheme code using
        /// SchemeCodeEqualityComparer. The elapsed time is logged at info level.
        /// </summary>
        public Product[] GetAllProducts()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            DataView productView = this.products.DefaultViewManager.CreateDataView(this.products.product);
            productView.RowStateFilter = DataViewRowState.OriginalRows;

            // Select is lazy, so the rows are converted inside ToArray. A ProductException from
            // any single row therefore aborts the whole call and returns no partial array.
            Product[] allProducts = productView.Table.Rows.OfType<ProductDataSet.productRow>().Select(CreateProduct).Distinct(new SchemeCodeEqualityComparer()).ToArray();

            Logging.Log.InfoFormat("Returning all products took {0}ms.", stopwatch.ElapsedMilliseconds);

            return allProducts;
        }

        #endregion

        /// <summary>
        /// Reads every column at DataRowVersion.Original and copies it onto a new Product. The
        /// scheme code goes into the constructor first so that every later error message can name
        /// it. Optional columns that are null leave the Product defaults. The effective date,
        /// is_rmplus_product, is_valuation_fee_refunded, income_multiplier_type, exclusive and
        /// regulatory_frame columns are mandatory and throw ProductException when null.
        /// </summary>
        private Product CreateProduct(ProductDataSet.productRow productData)
        {
            DataRowVersion rowVersion = DataRowVersion.Original;

            string name = productData[this.products.product.nameColumn.ColumnName, rowVersion] as string;
            Product product = new Product(productData[this.products.product.scheme_codeColumn.ColumnName, rowVersion] as string, name);
            product.Description = productData[this.products.product.product_full_descColumn.ColumnName, rowVersion] as string;
            // Stored descriptions use a bare "\n". This turns each one into Environment.NewLine,
            // for example "\r\n" on Windows.
            product.Description = product.Description.Replace("\n", Environment.NewLine);

            // Each amount column is optional. A non-null value is parsed with Convert.ToDecimal
            // under the current culture, and only a FormatException is rewrapped as a
            // ProductException naming the scheme code.
            string hwcAmount = productData[this.products.product.hwc_amountColumn.ColumnName, rowVersion] as string;
            if (hwcAmount != null)
            {
                try
                {
                    product.HWCAmount = Convert.ToDecimal(hwcAmount);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert help with costs amount \"{0}\" for scheme code \"{1}\" to a decimal", hwcAmount, product.SchemeCode), except);
                }
            }

            string scottishHwcAmount = productData[this.products.product.scot_hwc_amountColumn.ColumnName, rowVersion] as string;
            if (scottishHwcAmount != null)
            {
                try
                {
                    product.ScottishHWCAmount = Convert.ToDecimal(scottishHwcAmount);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert Scottish help with costs amount \"{0}\" for scheme code \"{1}\" to a decimal", scottishHwcAmount, product.SchemeCode), except);
                }
            }

            string cashback = productData[this.products.product.cashbackColumn.ColumnName, rowVersion] as string;
            if (cashback != null)
            {
                try
                {
                    product.CashbackAmount = Convert.ToDecimal(cashback);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert Cashback amount \"{0}\" for scheme code \"{1}\" to a decimal", cashback, product.SchemeCode), except);
                }
            }

            // The effective date is mandatory and null throws. A present value replaces the today
            // default that the Product constructor set.
            string effectiveDate = productData[this.products.product.effective_dateColumn.ColumnName, rowVersion] as string;
            if (effectiveDate != null)
            {
                try
                {
                    product.EffectiveDate = Convert.ToDateTime(effectiveDate);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert effective date \"{0}\" for scheme code \"{1}\" to a DateTime", effectiveDate, product.SchemeCode), except);
                }
            }
            else
            {
                throw new ProductException(string.Format("Unable to determine effective date for Scheme Code \"{0}\"", product.SchemeCode));
            }

            string withdrawnDate = productData[this.products.product.withdrawn_dateColumn.ColumnName, rowVersion] as string;
            // Unlike the other columns, an empty string here is treated the same as null, and
            // WithdrawnDate stays unset.
            if (!string.IsNullOrEmpty(withdrawnDate))
            {
                try
                {
                    product.WithdrawnDate = Convert.ToDateTime(withdrawnDate);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert withdrawn date \"{0}\" for scheme code \"{1}\" to a DateTime", withdrawnDate, product.SchemeCode), except);
                }
            }

            string isRMPlus = productData[this.products.product.is_rmplus_productColumn.ColumnName, rowVersion] as string;
            if (isRMPlus != null)
            {
                // Only an exact, case-sensitive "Y" sets the flag. "N", "y" or any other text
                // gives false.
                product.IsRMPlus = isRMPlus.Equals("Y");
            }
            else
            {
                throw new ProductException(string.Format("Unable to determine rm-plus status for Scheme Code \"{0}\"", product.SchemeCode));
            }

            string isFeeFree = productData[this.products.product.is_valuation_fee_refundedColumn.ColumnName, rowVersion] as string;
            if (isFeeFree != null)
            {
                product.IsFeeFree = isFeeFree.Equals("Y");
            }
            else
            {
                throw new ProductException(string.Format("Unable to determine Fee Free status for Scheme Code \"{0}\"", product.SchemeCode));
            }

            string isCustomBuild = productData[this.products.product.is_custom_buildColumn.ColumnName, rowVersion] as string;
            // The custom-build and shared-ownership flags use the same "Y" test, but they are
            // optional: null leaves them false instead of throwing.
            if (isCustomBuild != null)
            {
                product.IsCustomBuild = isCustomBuild.Equals("Y");
            }

            string isSharedOwnership = productData[this.products.product.is_shared_ownershipColumn.ColumnName, rowVersion] as string;
            if (isSharedOwnership != null)
            {
                product.IsSharedOwnership = isSharedOwnership.Equals("Y");
            }

            string isPortfolioLandlord = productData[this.products.product.is_portfolio_landlordColumn.ColumnName, rowVersion] as string;
            // "Y", "O" and "N" map to the enum members, and a null column means NotApplicable. Any
            // other value, such as "y" or "X", throws.
            if (isPortfolioLandlord != null)
            {
                switch (isPortfolioLandlord)
                {
                    case "Y":
                        product.IsPortfolioLandlord = IsPortfolioLandlord.Yes;
                        break;
                    case "O":
                        product.IsPortfolioLandlord = IsPortfolioLandlord.Optional;
                        break;
                    case "N":
                        product.IsPortfolioLandlord = IsPortfolioLandlord.No;
                        break;
                    default:
                        throw new ProductException(string.Format("Unable to determine the Portfolio Landlord applicability of \"{0}\" for Scheme Code \"{1}\"", isPortfolioLandlord, product.SchemeCode));
                }
            }
            else
            {
                product.IsPortfolioLandlord = IsPortfolioLandlord.NotApplicable;
            }

            string incomeMultiplierType = productData[this.products.product.income_multiplier_typeColumn.ColumnName, rowVersion] as string;
            if (incomeMultiplierType != null)
            {
                // IsEMI depends only on the text suffix. For example, "5 YEAR LONG TERM FIXED"
                // gives true and "FIXED" gives false.
                product.IsEMI = incomeMultiplierType.EndsWith("LONG TERM FIXED");
            }
            else
            {
                throw new ProductException(string.Format("Unable to determine EMI status for Scheme Code \"{0}\"", product.SchemeCode));
            }

            // This column is mandatory, and null throws before any conversion is tried.
            string exclusive = productData[this.products.product.exclusiveColumn.ColumnName, rowVersion] as string;
            if (exclusive != null)
            {
                product.IsExclusive = Utilities.StringUtils.StringAs.Bool(exclusive, false);
            }
            else
            {
                throw new ProductException(string.Format("Unable to determine Exclusive status for Scheme Code \"{0}\"", product.SchemeCode));
            }

            string regulatoryFrame = productData[this.products.product.regulatory_frameColumn.ColumnName, rowVersion] as string;
            // Exactly one of IsResidential and IsBtl is set: "Standard" sets IsResidential and
            // "Non-regulated" sets IsBtl. Null or any other text throws, because a C# switch on a
            // null string goes to default.
            switch (regulatoryFrame)
            {
                case "Standard":
                    product.IsResidential = true;
                    break;
                case "Non-regulated":
                    product.IsBtl = true;
                    break;
                default:
                    throw new ProductException(string.Format("Unable to determine Regulatory Frame status for Scheme Code \"{0}\"", product.SchemeCode));
            }

            // Walks up two relations. The parent product_type row supplies TypeName, and that
            // row's own parent product_group row supplies GroupName; both are read at the original
            // version.
            ProductDataSet.product_typeRow productTypeRow = productData.GetParentRow(this.ProductTypeToProductRelationship, rowVersion) as ProductDataSet.product_typeRow;
            product.TypeName = productTypeRow[this.products.product_type.nameColumn.ColumnName, rowVersion] as string;

            // IsHelpToBuy is derived from TypeName, so it must stay after the type lookup. For
            // example, a type name "HTBEQL 5YR" gives true.
            product.IsHelpToBuy = product.TypeName != null && product.TypeName.StartsWith("HTBEQL");

            ProductDataSet.product_groupRow productGroupRow = productTypeRow.GetParentRow(this.ProductGroupToProductTypeRelationship, rowVersion) as ProductDataSet.product_groupRow;
            product.GroupName = productGroupRow[this.products.product_group.group_nameColumn.ColumnName, rowVersion] as string;

            // Range comes from ets_family_indicator when that column is present, compared
            // case-insensitively: "Together" gives Together, "CONNECTION" gives Connection, and
            // anything else gives Other. When the column is null, the group name is searched
            // instead, so a group called "Together Fixed" still yields Together.
            string etsFamilyIndicator = productData[this.products.product.ets_family_indicatorColumn.ColumnName, rowVersion] as string;
            if (etsFamilyIndicator != null)
            {
                switch (etsFamilyIndicator.ToLower())
                {
                    case "together":
                        product.Range = ProductRange.Together;
                        break;
                    case "connection":
                        product.Range = ProductRange.Connection;
                        break;
                    default:
                        product.Range = ProductRange.Other;
                        break;
                }
            }
            else
            {
                if (product.GroupName != null && product.GroupName.ToLower().IndexOf("together") >= 0)
                {
                    product.Range = ProductRange.Together;
                }
                else
                {
                    product.Range = ProductRange.Other;
                }
            }

            // Fees
            ProductFees fees = GetProductFees(product.SchemeCode, productData, rowVersion);
            // Errors from the fees and early repayment charge helpers already include the scheme
            // code, so they pass through as thrown.
            product.Fees = fees;

            // Interest Rates
            try
            {
                // A ProductException from the rate conversion is wrapped once more with the scheme
                // code, and the original is kept as the inner exception.
                var interestRates = GetInterestRates(productData, rowVersion);
                product.InterestRates = interestRates;
            }
            catch (ProductException except)
            {
                throw new ProductException(string.Format("Unable to get interest rates for Scheme Code \"{0}\"", product.SchemeCode), except);
            }

            // Ercs
            product.Erc = GetErcs(product.SchemeCode, productData, rowVersion);

            // Secured
            this.SetSecuredData(product, productData, rowVersion);

            // Availability
            this.SetProductAvailability(product, productData, rowVersion);

            return product;
        }

        /// <summary>
        /// Uses only the first secured_loan child row. A null column keeps the LoanElementDetails
        /// default: maximum LTV 1, minimum LTV 0 and loan amounts 0.
        /// </summary>
        private void SetSecuredData(Product product, ProductDataSet.productRow productData, DataRowVersion rowVersion)
        {
            ProductDataSet.secured_loanRow securedLoan = productData.GetChildRows(this.ProductToSecuredLoanRelationship, rowVersion)[0] as ProductDataSet.secured_loanRow;
            product.SecuredDetails = new LoanElementDetails();

            // The LTV columns hold percentages and are stored as fractions, so "80" becomes 0.80.
            // decimal.Parse is used here, so a malformed value throws FormatException without the
            // scheme-code wrapping used elsewhere.
            string maxLtv = securedLoan[this.products.secured_loan.max_ltvColumn.ColumnName, rowVersion] as string;
            if (maxLtv != null)
            {
                product.SecuredDetails.MaximumLtv = decimal.Parse(maxLtv) / 100;
            }

            string minLtv = securedLoan[this.products.secured_loan.min_ltvColumn.ColumnName, rowVersion] as string;
            if (minLtv != null)
            {
                product.SecuredDetails.MinimumLtv = decimal.Parse(minLtv) / 100;
            }

            string maxLoanAmount = securedLoan[this.products.secured_loan.max_loan_amountColumn.ColumnName, rowVersion] as string;
            if (maxLoanAmount != null)
            {
                product.SecuredDetails.MaximumLoanAmount = decimal.Parse(maxLoanAmount);
            }

            string minLoanAmount = securedLoan[this.products.secured_loan.min_loan_amountColumn.ColumnName, rowVersion] as string;
            if (minLoanAmount != null)
            {
                product.SecuredDetails.MinimumLoanAmount = decimal.Parse(minLoanAmount);
            }
        }

        /// <summary>
        /// Builds the fees from the first fees child row. Each decimal column is optional, and null
        /// leaves the ProductFees default.
        /// </summary>
        private ProductFees GetProductFees(string schemeCode, ProductDataSet.productRow productData, DataRowVersion rowVersion)
        {
            ProductFees fees = new ProductFees(schemeCode);
            ProductDataSet.feesRow feesRow = productData.GetChildRows(this.ProductToFeesRelationship, rowVersion)[0] as ProductDataSet.feesRow;

            string administration = feesRow[this.products.fees.adminColumn.ColumnName, rowVersion] as string;
            if (administration != null)
            {
                try
                {
                    fees.Administration = Convert.ToDecimal(administration);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert administration fee \"{0}\" for scheme code \"{1}\" to a Decimal", administration, schemeCode), except);
                }
            }

            string arrangement = feesRow[this.products.fees.arrangementColumn.ColumnName, rowVersion] as string;
            if (arrangement != null)
            {
                try
                {
                    fees.Arrangement = Convert.ToDecimal(arrangement);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert arrangement fee \"{0}\" for scheme code \"{1}\" to a Decimal", arrangement, schemeCode), except);
                }
            }

            string application = feesRow[this.products.fees.applicationColumn.ColumnName, rowVersion] as string;
            if (application != null)
            {
                try
                {
                    fees.Application = Convert.ToDecimal(application);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert application fee \"{0}\" for scheme code \"{1}\" to a Decimal", application, schemeCode), except);
                }
            }

            string valuationCommission = feesRow[this.products.fees.valuation_commissionColumn.ColumnName, rowVersion] as string;
            if (valuationCommission != null)
            {
                try
                {
                    fees.ValuationCommission = Convert.ToDecimal(valuationCommission);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert valuation commission fee \"{0}\" for scheme code \"{1}\" to a Decimal", valuationCommission, schemeCode), except);
                }
            }

            // fee_percentage is copied into ProductFee unscaled. Unlike the LTV and charge
            // percentages, it is not divided by 100.
            string feePercentage = feesRow[this.products.fees.fee_percentageColumn.ColumnName, rowVersion] as string;
            if (feePercentage != null)
            {
                try
                {
                    fees.ProductFee = Convert.ToDecimal(feePercentage);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert product fee \"{0}\" for scheme code \"{1}\" to a Decimal", feePercentage, schemeCode), except);
                }
            }

            // Only "Y" and "N" are accepted. Null leaves AllowsInsuranceFee at its default, and
            // any other value throws.
            string insurance = feesRow[this.products.fees.insuranceColumn.ColumnName, rowVersion] as string;
            if (insurance != null)
            {
                switch (insurance)
                {
                    case "Y":
                        fees.AllowsInsuranceFee = true;
                        break;
                    case "N":
                        fees.AllowsInsuranceFee = false;
                        break;
                    default:
                        throw new ProductException(string.Format("Failed to convert insurance flag \"{0}\" for scheme code \"{1}\" to a boolean", insurance, schemeCode));
                }
            }

            return fees;
        }

        /// <summary>
        /// Walks from the product to its first interest_rates child, then to all of that row's rate
        /// children. Each rate row is converted by DataSetProductInterestRateReader in the order
        /// GetChildRows returns the rows.
        /// </summary>
        private List<ProductInterestRate> GetInterestRates(ProductDataSet.productRow productData, DataRowVersion rowVersion)
        {
            DataRow[] interestRateRows = productData.GetChildRows(this.ProductToInterestRatesRelationship, rowVersion)[0].GetChildRows(this.InterestRatesToRateRelationship, rowVersion) as ProductDataSet.rateRow[];
            List<ProductInterestRate> rates = new List<ProductInterestRate>();
            foreach (ProductDataSet.rateRow interestRateRow in interestRateRows)
            {
                ProductInterestRate rate = DataSetProductInterestRateReader.GetProductInterestRate(interestRateRow, rowVersion);
                rates.Add(rate);
            }

            return rates;
        }

        /// <summary>
        /// Uses the same two-level walk as GetInterestRates, going through the first
        /// early_repayment_charges child to its charge rows. Each charge row becomes a ProductErc,
        /// and the list keeps their order. The scheme code is passed down only for error messages.
        /// </summary>
        private List<ProductErc> GetErcs(string schemeCode, ProductDataSet.productRow productData, DataRowVersion rowVersion)
        {
            return (productData.GetChildRows(this.ProductToErcsRelationship, rowVersion)[0].GetChildRows(this.ErcsToChargeRelationship, rowVersion) as ProductDataSet.chargeRow[]).Select(chargeRow => this.CreateProductErc(schemeCode, chargeRow, rowVersion)).ToList();
        }

        /// <summary>
        /// Every column is optional, and a null column leaves the ProductErc property at its
        /// default. A non-null value must parse or match a known code, or a ProductException naming
        /// the scheme code is thrown.
        /// </summary>
        private ProductErc CreateProductErc(string schemeCode, ProductDataSet.chargeRow chargeRow, DataRowVersion rowVersion)
        {
            ProductErc erc = new ProductErc();
            string id = chargeRow[this.products.charge.erc_period_idColumn.ColumnName, rowVersion] as string;
            if (id != null)
            {
                try
                {
                    erc.PeriodId = Convert.ToInt32(id);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert erc period id amount \"{0}\" for scheme code \"{1}\" to a integer", id, schemeCode), except);
                }
            }

            string periodEndDate = chargeRow[this.products.charge.period_end_dateColumn.ColumnName, rowVersion] as string;
            if (periodEndDate != null)
            {
                try
                {
                    erc.PeriodEndDate = Convert.ToDateTime(periodEndDate);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert period end date \"{0}\" for scheme code \"{1}\" to a DateTime", periodEndDate, schemeCode), except);
                }
            }

            string percent = chargeRow[this.products.charge.percentage_chargedColumn.ColumnName, rowVersion] as string;
            if (percent != null)
            {
                try
                {
                    // The percentage is stored as a fraction, so "2.5" becomes 0.025.
                    erc.Percentage = Convert.ToDecimal(percent) / 100;
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert erc percentage \"{0}\" for scheme code \"{1}\" to a decimal", percent, schemeCode), except);
                }
            }

            string endDateType = chargeRow[this.products.charge.period_end_date_typeColumn.ColumnName, rowVersion] as string;
            if (endDateType != null)
            {
                // The codes "F", "T" and "V" map to the enum members of the same name. Any other
                // code throws.
                switch (endDateType)
                {
                    case "F":
                        erc.EndDateType = EndDateType.F;
                        break;
                    case "T":
                        erc.EndDateType = EndDateType.T;
                        break;
                    case "V":
                        erc.EndDateType = EndDateType.V;
                        break;
                    default:
                        throw new ProductException(string.Format("Failed to convert erc end date type flag \"{0}\" for scheme code \"{1}\"", endDateType, schemeCode));
                }
            }

            string periodLength = chargeRow[this.products.charge.period_lengthColumn.ColumnName, rowVersion] as string;
            if (periodLength != null)
            {
                try
                {
                    erc.PeriodLength = Convert.ToInt32(periodLength);
                }
                catch (FormatException except)
                {
                    throw new ProductException(string.Format("Failed to convert erc period length amount \"{0}\" for scheme code \"{1}\" to a integer", periodLength, schemeCode), except);
                }
            }

            string periodUnit = chargeRow[this.products.charge.period_unitColumn.ColumnName, rowVersion] as string;
            if (periodUnit != null)
            {
                // "year" is the only accepted unit, and the match is case-sensitive, so "Year" or
                // "month" throws. A null unit leaves PeriodLengthUnit null.
                switch (periodUnit)
                {
                    case "year":
                        erc.PeriodLengthUnit = PeriodUnit.Year;
                        break;
                    default:
                        throw new ProductException(string.Format("Failed to convert erc period unit \"{0}\" for scheme code \"{1}\"", periodUnit, schemeCode));
                }
            }

            string chargeType = chargeRow[this.products.charge.charge_typeColumn.ColumnName, rowVersion] as string;
            if (chargeType != null)
            {
                // Charge codes are matched exactly, including case, against the three stored
                // spellings. Anything else throws.
                switch (chargeType)
                {
                    case "PERCENTOFLOANAMOUNT":
                        erc.ChargeType = ErcChargeType.LoanAmount;
                        break;
                    case "PERCENTOFLOANBALANCE":
                        erc.ChargeType = ErcChargeType.LoanBalance;
                        break;
                    case "PERCENTOFOUTSTANDINGBA":
                        erc.ChargeType = ErcChargeType.OutstandingBalance;
                        break;
                    default:
                        throw new ProductException(string.Format("Failed to convert erc charge type \"{0}\" for scheme code \"{1}\"", chargeType, schemeCode));
                }
            }

            string whenCharged = chargeRow[this.products.charge.when_chargedColumn.ColumnName, rowVersion] as string;
            if (whenCharged != null)
            {
                switch (whenCharged)
                {
                    case "CAPITALREPAYMENT":
                        erc.WhenCharged = ErcChargePoint.CapitalRepayment;
                        break;
                    case "FULLREDEMPTION":
                        erc.WhenCharged = ErcChargePoint.FullRedemption;
                        break;
                    default:
                        throw new ProductException(string.Format("Failed to convert erc charge point \"{0}\" for scheme code \"{1}\"", whenCharged, schemeCode));
                }
            }

            return erc;
        }

        /// <summary>
        /// Both indicators go through the same letter mapping in ProductAvailability.
        /// </summary>
        private void SetProductAvailability(Product product, ProductDataSet.productRow productData, DataRowVersion rowVersion)
        {
            product.Availability = new ProductAvailability();

            string firstTimeBuyer = productData[this.products.product.first_time_buyerColumn.ColumnName, rowVersion] as string;
            product.Availability.FirstTimeBuyer = ProductAvailability(firstTimeBuyer);

            string mortgageReview = productData[this.products.product.mortgage_reviewColumn.ColumnName, rowVersion] as string;
            product.Availability.MortgageReview = ProductAvailability(mortgageReview);
        }

        /// <summary>
        /// "M", "O" and "N" map to Mandatory, Optional and NotApplicable. Unlike the other flag
        /// parsers in this class, null or an unrecognised letter does not throw; it also gives
        /// NotApplicable.
        /// </summary>
        private static AvailabilityType ProductAvailability(string indicator)
        {
            switch (indicator)
            {
                case "M":
                    return AvailabilityType.Mandatory;
                case "O":
                    return AvailabilityType.Optional;
                case "N":
                    return AvailabilityType.NotApplicable;
                default:
                    return AvailabilityType.NotApplicable;
            }
        }

        /// <summary>
        /// Compares <see cref="Product"/> by their scheme codes
        /// </summary>
        private class SchemeCodeEqualityComparer : IEqualityComparer<Product>
        {
            #region IEqualityComparer<Product> Members

            /// <summary>
            /// If either argument is null the result is false, so even two null products compare
            /// unequal. Otherwise the comparison is ordinal, case-sensitive string equality of
            /// SchemeCode.
            /// </summary>
            public bool Equals(Product x, Product y)
            {
                if (x == null || y == null)
                {
                    return false;
                }
                else
                {
                    return x.SchemeCode == y.SchemeCode;
                }
            }

            /// <summary>
            /// Hashes on SchemeCode so that it agrees with Equals, which puts products with the
            /// same code in the same bucket for Distinct. A null product hashes to 0.
            /// </summary>
            public int GetHashCode(Product obj)
            {
                if (obj != null)
                {
                    return obj.SchemeCode.GetHashCode();
                }
                else
                {
                    return 0;
                }
            }

            #endregion
        }
    }
}
