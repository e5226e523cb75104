/*
 * Wraps the data node of a KFI property as its mortgage details; Advice is the member that reads
 * that node.
 */
using System;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.KFI;

public class KfiMortgageDetails : IMortgageDetails
{
    private readonly XmlNode _mortgageData;
    
    public KfiMortgageDetails(XmlNode mortgageData)
    {
        _mortgageData = mortgageData;
        
    }

    public int SecuredLoanAmount => throw new NotImplementedException();

    public int? ExistingMortgageBalance => throw new NotImplementedException();

    public int? TotalLoan => throw new NotImplementedException();

    public int Term => throw new NotImplementedException();

    public MortgageType? TypeOfMortgage => throw new NotImplementedException();

    public RepaymentMethod? RepaymentMethod => throw new NotImplementedException();

    public IProductParameters Loan => throw new NotImplementedException();

    public IFees Fees => throw new NotImplementedException();

    public IProductDataModel Product => throw new NotImplementedException();

    public AdditionalBorrowing AdditionalBorrowing => throw new NotImplementedException();

    /// <summary>
    /// Not cached, so two reads give two separate Advice objects over the same node.
    /// </summary>
    public Advice Advice => new Advice(_mortgageData);
}
