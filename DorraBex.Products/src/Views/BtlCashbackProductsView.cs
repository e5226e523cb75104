/*
 * Lists non-regulated products whose cashback is not '0', taken from the original row versions of
 * the product table.
 */
using System.Collections;
using System.Collections.Generic;


namespace DorraBex.Products.Views
{
    /// <summary>
    /// BTL Products with cashback
    /// </summary>
    class BtlCashbackProductsView : ProductView
    {
        public BtlCashbackProductsView(DorraBex.Products.Resources.ProductDataSet dataSet)
        {
            LoadDataView(dataSet);
        }

        internal override ICollection GetView()
        {
            List<IProductFilter> filters = new List<IProductFilter>();
            filters.Add(new BtlProductFilter());
            filters.Add(new CashbackProductFilter());

            // The result is one DataView whose RowFilter reads "(regulatory_frame =
            // 'Non-regulated') And (cashback <> '0')".
            return ApplyFilters(filters);
        }
    }
}
