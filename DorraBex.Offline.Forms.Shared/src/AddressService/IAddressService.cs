using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace DorraBex.Offline.Forms.Shared.AddressService
{
    public interface IAddressService
    {
        string VerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode);
        string VerifyAddressAndReturnMatches(string addressLine1, string street, string district, string town, string county, string postCode, ref string[] addressResult, ref string[] pickList);
        string GetBankAccountDetails(string locale, string[] encryptedAccountDetails);
        string TestVerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode);
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void VerifyAddressCompletedEventHandler(object sender, VerifyAddressCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void VerifyAddressAndReturnMatchesCompletedEventHandler(object sender, VerifyAddressAndReturnMatchesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetBankAccountDetailsCompletedEventHandler(object sender, GetBankAccountDetailsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void TestVerifyAddressCompletedEventHandler(object sender, TestVerifyAddressCompletedEventArgs e);
}
