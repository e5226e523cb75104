/*
 * Copies a product's descriptive fields, looked up by scheme code, onto a property's mortgage
 * product. When the code is empty or unknown, it blanks those fields instead.
 */
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Products;

namespace DorraBex.Offline.Forms.BTLFAF
{
    public class ModelUtils
    {
        /// <summary>
        /// property.MortgageDetails.Product must be non-null. A null or empty code and a
        /// ProductNotFoundException both clear the fields, and any other exception propagates.
        /// </summary>
        public static void UpdateProductFromSchemeCode(IProperty property, string schemeCode)
        {
            try
            {
                if (string.IsNullOrEmpty(schemeCode))
                {
                    ClearProductFields(property);
                }
                else
                {
                    // The lookup runs before any assignment, so a not-found code never leaves a
                    // mix of old and new values.
                    DorraBex.Products.Product product = DorraBex.Products.ProductManager.Instance.GetProduct(schemeCode);

                    property.MortgageDetails.Product.SchemeCode = product.SchemeCode;
                    property.MortgageDetails.Product.GroupName = product.GroupName;
                    property.MortgageDetails.Product.TypeName = product.TypeName;
                    property.MortgageDetails.Product.Name = product.Name;
                    property.MortgageDetails.Product.Description = product.Description;
                    property.MortgageDetails.Product.EffectiveDate = product.EffectiveDate;
                    property.MortgageDetails.Product.HWCAmount = product.HWCAmount;
                }
            }
            catch (ProductNotFoundException)
            {
                ClearProductFields(property);
            }
        }

        /// <summary>
        /// Resets the same seven fields the copy sets: strings to empty, the date to null and the
        /// amount to 0.
        /// </summary>
        private static void ClearProductFields(IProperty property)
        {
            property.MortgageDetails.Product.SchemeCode = string.Empty;
            property.MortgageDetails.Product.GroupName = string.Empty;
            property.MortgageDetails.Product.TypeName = string.Empty;
            property.MortgageDetails.Product.Name = string.Empty;
            property.MortgageDetails.Product.Description = string.Empty;
            property.MortgageDetails.Product.EffectiveDate = null;
            property.MortgageDetails.Product.HWCAmount = 0;
        }
    }
}
