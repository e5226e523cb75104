/*
 * Enums for product rule sets, product types and comparison operators. BuyToLet is explicitly 2,
 * and the CompareType values run from 0 to 4.
 */
using System.Xml.XPath;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Products;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.XmlManager.Products
{
	public enum ProductRuleSet
	{
		Residential = 0,
		BuyToLet = 2
	}

    public enum ProductType 
    {
        Unknown = 0,
        Together = 1,
        Other = 2
    }

    public enum CompareType
    {
        LessThan = 0,
        LessThanOrEqual,
        Equal,
        MoreThan,
        MoreThanOrEqual
    }
}
