/*
 * Gives the product catalogue a fixed in-memory shape, so that XML loaded into it lands in typed
 * tables linked by nesting. The constructor builds the tables from the top down through AddTable.
 * AddTable gives every table a hidden auto-numbered key and its element columns. Below the root it
 * also adds a hidden parent key and a nested relation to the table above. The readonly fields keep
 * the tables, so the typed properties hand out the instances held in Tables. Each typed table
 * makes the DataSet create its own row class.
 */
using System.Data;

namespace DorraBex.Products.Resources
{
    /// <summary>
    /// Typed data set over the product catalogue XML: mortgage_product holds product_group, which
    /// holds product_type, which holds product; each product holds fees, secured_loan,
    /// interest_rates/rate and early_repayment_charges/charge. Every value is a string element, and
    /// the nested relations are named parent_child (for example "product_type_product").
    /// </summary>
    public class ProductDataSet : DataSet
    {
        /// <summary>
        /// Set once by the constructor and returned by the typed properties; these are the same
        /// instances the DataSet holds in Tables.
        /// </summary>
        private readonly product_groupDataTable tableProductGroup;
        private readonly product_typeDataTable tableProductType;
        private readonly productDataTable tableProduct;
        private readonly feesDataTable tableFees;
        private readonly secured_loanDataTable tableSecuredLoan;
        private readonly rateDataTable tableRate;
        private readonly chargeDataTable tableCharge;

        /// <summary>
        /// Tables must be added parent before child, because AddTable looks up the parent's key
        /// column by name, and that column exists only after the parent's own AddTable call. The
        /// three untyped tables (mortgage_product, interest_rates, early_repayment_charges) get no
        /// columns of their own and serve only as nesting wrappers.
        /// </summary>
        public ProductDataSet()
        {
            // DataSetName is the root element name when the set is written as XML.
            this.DataSetName = "ProductDataSet";
            // The order gives Tables[1] product_group, Tables[2] product_type and Tables[3] product.
            DataTable mortgageProduct = AddTable(new DataTable("mortgage_product"), null);
            tableProductGroup = AddTable(new product_groupDataTable(), mortgageProduct, "group_name");
            tableProductType = AddTable(new product_typeDataTable(), tableProductGroup, "name");
            // The product table's parent key is product_type_Id, which does not clash with its own
            // string column product_type.
            tableProduct = AddTable(new productDataTable(), tableProductType,
                "scheme_code", "name", "product_full_desc", "hwc_amount", "scot_hwc_amount", "cashback", "effective_date",
                "withdrawn_date", "is_rmplus_product", "is_valuation_fee_refunded", "is_custom_build", "is_shared_ownership",
                "is_portfolio_landlord", "income_multiplier_type", "exclusive", "regulatory_frame", "ets_family_indicator",
                "first_time_buyer", "mortgage_review", "remortgage", "no_of_applicants", "min_property_value",
                "min_age_applicant1", "max_age_applicant1", "min_age_other_applicants", "max_age_other_applicants",
                "sub_prime_cat", "product_type", "combined_ltv", "restricted_guarantor");
            // The children of product follow in this order: fees is Tables[4], secured_loan [5],
            // interest_rates [6], rate [7], early_repayment_charges [8] and charge [9].
            tableFees = AddTable(new feesDataTable(), tableProduct,
                "admin", "arrangement", "application", "valuation_commission", "fee_percentage", "insurance");
            tableSecuredLoan = AddTable(new secured_loanDataTable(), tableProduct,
                "min_ltv", "max_ltv", "min_loan_amount", "max_loan_amount", "repayment_basis", "loan_term_min", "loan_term_max");
            // Rate rows reach their product only through the wrapper row: rate.interest_rates_Id
            // leads to interest_rates, then interest_rates.product_Id leads to product.
            DataTable interestRates = AddTable(new DataTable("interest_rates"), tableProduct);
            tableRate = AddTable(new rateDataTable(), interestRates,
                "interest_rate_period_id", "interest_rate_type", "fixed_rate", "base_rate", "end_date_type", "fixed_end_date");
            // Same wrapper pattern as interest_rates: charge links to early_repayment_charges_Id,
            // which links to product_Id.
            DataTable ercs = AddTable(new DataTable("early_repayment_charges"), tableProduct);
            tableCharge = AddTable(new chargeDataTable(), ercs,
                "erc_period_id", "period_end_date", "period_end_date_type", "percentage_charged", "period_length", "period_unit",
                "charge_type", "when_charged");
        }

        /// <summary>
        /// The properties return the readonly fields, so they give the same table objects before
        /// and after rows are loaded.
        /// </summary>
        public product_groupDataTable product_group { get { return tableProductGroup; } }

        public product_typeDataTable product_type { get { return tableProductType; } }

        public productDataTable product { get { return tableProduct; } }

        public feesDataTable fees { get { return tableFees; } }

        public secured_loanDataTable secured_loan { get { return tableSecuredLoan; } }

        public rateDataTable rate { get { return tableRate; } }

        public chargeDataTable charge { get { return tableCharge; } }

        /// <summary>
        /// Adds the table with a hidden key, its string columns, and a nested relation to its
        /// parent through a hidden parent key.
        /// </summary>
        private T AddTable<T>(T table, DataTable parent, params string[] columns) where T : DataTable
        {
            // The key is named after the table, for example product_Id. AutoIncrement numbers new
            // rows 0, 1, 2 by default, and Hidden keeps the key out of the XML elements and
            // attributes.
            DataColumn key = table.Columns.Add(table.TableName + "_Id", typeof(int));
            key.AutoIncrement = true;
            key.ColumnMapping = MappingType.Hidden;
            // Every listed column is a string written as a child element, so numbers, dates and
            // flags stay text; an element absent from the XML leaves DBNull.
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string)).ColumnMapping = MappingType.Element;
            }
            // The table joins the DataSet before its relation is built, since a relation needs
            // both tables in the same DataSet; the parent was added by an earlier call.
            this.Tables.Add(table);
            // A null parent makes a root table such as mortgage_product, with no parent key and no
            // relation.
            if (parent != null)
            {
                // Example: for table rate with parent interest_rates, this adds hidden column
                // interest_rates_Id to rate and names the relation interest_rates_rate, from
                // interest_rates.interest_rates_Id to rate.interest_rates_Id.
                DataColumn parentKey = table.Columns.Add(parent.TableName + "_Id", typeof(int));
                parentKey.ColumnMapping = MappingType.Hidden;
                // Nested makes child rows be written and read as elements inside the parent's
                // element, so on reading the link comes from the enclosing element rather than
                // from any key value in the XML.
                this.Relations.Add(parent.TableName + "_" + table.TableName, parent.Columns[parent.TableName + "_Id"], parentKey).Nested = true;
            }
            // Returns the instance it was given, so the constructor can keep it in a typed field.
            return table;
        }

        /// <summary>
        /// Each typed table fixes its own name through the base constructor, and AddTable builds
        /// the key and relation names from it; the row-type overrides make its rows
        /// product_groupRow instances.
        /// </summary>
        public class product_groupDataTable : DataTable
        {
            public product_groupDataTable() : base("product_group") { }
            /// <summary>
            /// Column accessors look the column up by name on each call; the name must match the
            /// one passed to AddTable.
            /// </summary>
            public DataColumn group_nameColumn { get { return Columns["group_name"]; } }
            protected override System.Type GetRowType() { return typeof(product_groupRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new product_groupRow(builder); }
        }

        public class product_typeDataTable : DataTable
        {
            public product_typeDataTable() : base("product_type") { }
            public DataColumn nameColumn { get { return Columns["name"]; } }
            protected override System.Type GetRowType() { return typeof(product_typeRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new product_typeRow(builder); }
        }

        /// <summary>
        /// The properties cover the first 19 of the 30 product columns; remortgage through
        /// restricted_guarantor are reached by name, for example row["combined_ltv"].
        /// </summary>
        public class productDataTable : DataTable
        {
            public productDataTable() : base("product") { }
            public DataColumn scheme_codeColumn { get { return Columns["scheme_code"]; } }
            public DataColumn nameColumn { get { return Columns["name"]; } }
            public DataColumn product_full_descColumn { get { return Columns["product_full_desc"]; } }
            public DataColumn hwc_amountColumn { get { return Columns["hwc_amount"]; } }
            public DataColumn scot_hwc_amountColumn { get { return Columns["scot_hwc_amount"]; } }
            public DataColumn cashbackColumn { get { return Columns["cashback"]; } }
            public DataColumn effective_dateColumn { get { return Columns["effective_date"]; } }
            public DataColumn withdrawn_dateColumn { get { return Columns["withdrawn_date"]; } }
            public DataColumn is_rmplus_productColumn { get { return Columns["is_rmplus_product"]; } }
            public DataColumn is_valuation_fee_refundedColumn { get { return Columns["is_valuation_fee_refunded"]; } }
            public DataColumn is_custom_buildColumn { get { return Columns["is_custom_build"]; } }
            public DataColumn is_shared_ownershipColumn { get { return Columns["is_shared_ownership"]; } }
            public DataColumn is_portfolio_landlordColumn { get { return Columns["is_portfolio_landlord"]; } }
            public DataColumn income_multiplier_typeColumn { get { return Columns["income_multiplier_type"]; } }
            public DataColumn exclusiveColumn { get { return Columns["exclusive"]; } }
            public DataColumn regulatory_frameColumn { get { return Columns["regulatory_frame"]; } }
            public DataColumn ets_family_indicatorColumn { get { return Columns["ets_family_indicator"]; } }
            public DataColumn first_time_buyerColumn { get { return Columns["first_time_buyer"]; } }
            public DataColumn mortgage_reviewColumn { get { return Columns["mortgage_review"]; } }
            /// <summary>
            /// GetRowType and NewRowFromBuilder must name the same class, so that rows created by
            /// NewRow and rows loaded from XML are both productRow.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(productRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new productRow(builder); }
        }

        public class feesDataTable : DataTable
        {
            public feesDataTable() : base("fees") { }
            public DataColumn adminColumn { get { return Columns["admin"]; } }
            public DataColumn arrangementColumn { get { return Columns["arrangement"]; } }
            public DataColumn applicationColumn { get { return Columns["application"]; } }
            public DataColumn valuation_commissionColumn { get { return Columns["valuation_commission"]; } }
            public DataColumn fee_percentageColumn { get { return Columns["fee_percentage"]; } }
            public DataColumn insuranceColumn { get { return Columns["insurance"]; } }
            protected override System.Type GetRowType() { return typeof(feesRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new feesRow(builder); }
        }

        /// <summary>
        /// The properties cover min_ltv to max_loan_amount; repayment_basis, loan_term_min and
        /// loan_term_max are read by name.
        /// </summary>
        public class secured_loanDataTable : DataTable
        {
            public secured_loanDataTable() : base("secured_loan") { }
            public DataColumn min_ltvColumn { get { return Columns["min_ltv"]; } }
            public DataColumn max_ltvColumn { get { return Columns["max_ltv"]; } }
            public DataColumn min_loan_amountColumn { get { return Columns["min_loan_amount"]; } }
            public DataColumn max_loan_amountColumn { get { return Columns["max_loan_amount"]; } }
            protected override System.Type GetRowType() { return typeof(secured_loanRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new secured_loanRow(builder); }
        }

        /// <summary>
        /// The rate and charge tables expose every column they were built with.
        /// </summary>
        public class rateDataTable : DataTable
        {
            public rateDataTable() : base("rate") { }
            public DataColumn interest_rate_period_idColumn { get { return Columns["interest_rate_period_id"]; } }
            public DataColumn interest_rate_typeColumn { get { return Columns["interest_rate_type"]; } }
            public DataColumn fixed_rateColumn { get { return Columns["fixed_rate"]; } }
            public DataColumn base_rateColumn { get { return Columns["base_rate"]; } }
            public DataColumn end_date_typeColumn { get { return Columns["end_date_type"]; } }
            public DataColumn fixed_end_dateColumn { get { return Columns["fixed_end_date"]; } }
            protected override System.Type GetRowType() { return typeof(rateRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new rateRow(builder); }
        }

        public class chargeDataTable : DataTable
        {
            public chargeDataTable() : base("charge") { }
            public DataColumn erc_period_idColumn { get { return Columns["erc_period_id"]; } }
            public DataColumn period_end_dateColumn { get { return Columns["period_end_date"]; } }
            public DataColumn period_end_date_typeColumn { get { return Columns["period_end_date_type"]; } }
            public DataColumn percentage_chargedColumn { get { return Columns["percentage_charged"]; } }
            public DataColumn period_lengthColumn { get { return Columns["period_length"]; } }
            public DataColumn period_unitColumn { get { return Columns["period_unit"]; } }
            public DataColumn charge_typeColumn { get { return Columns["charge_type"]; } }
            public DataColumn when_chargedColumn { get { return Columns["when_charged"]; } }
            protected override System.Type GetRowType() { return typeof(chargeRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new chargeRow(builder); }
        }

        /// <summary>
        /// The row classes add nothing to DataRow; their internal constructors leave the typed
        /// tables to create them, and values are read by column name as strings or DBNull.
        /// </summary>
        public class product_groupRow : DataRow { internal product_groupRow(DataRowBuilder builder) : base(builder) { } }

        public class product_typeRow : DataRow { internal product_typeRow(DataRowBuilder builder) : base(builder) { } }

        public class productRow : DataRow { internal productRow(DataRowBuilder builder) : base(builder) { } }

        public class feesRow : DataRow { internal feesRow(DataRowBuilder builder) : base(builder) { } }

        public class secured_loanRow : DataRow { internal secured_loanRow(DataRowBuilder builder) : base(builder) { } }

        public class rateRow : DataRow { internal rateRow(DataRowBuilder builder) : base(builder) { } }

        public class chargeRow : DataRow { internal chargeRow(DataRowBuilder builder) : base(builder) { } }
    }
}
