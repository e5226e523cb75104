/*
 * Tests the BTL FAF model wrapper and helpers that work on XML form data. They cover summary
 * address lines, which address an applicant uses, the solicitor answer, clearing product fields
 * when there is no scheme code, and the porting popup's text. Each test builds small XML by hand
 * as field elements, naming grouped controls in the form prefix.field. The wrapper and Property
 * read straight from the nodes they are given.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.BTLFAF;
using DorraBex.Offline.Forms.FAF;
using DorraBex.Offline.Forms.Shared.Model;
using Xunit;

namespace Enterprise.Tests.FormsFaf
{
    public class BtlFafTests
    {
        private static XmlDocument Load(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        private static string Address(string prefix, string houseName, string houseNumber)
        {
            // The flat, district and county are left empty, and the postcode is stored with a
            // hyphen in place of a space.
            return string.Format("<field name='{0}.tbHouseName'>{1}</field><field name='{0}.tbFlatFloorNumber'/>" +
                                 "<field name='{0}.tbHouseNumber'>{2}</field><field name='{0}.tbStreet'>High St</field>" +
                                 "<field name='{0}.tbDistrict'/><field name='{0}.tbTown'>Leeds</field>" +
                                 "<field name='{0}.tbCounty'/><field name='{0}.postcode1'>LS1-1AA</field>", prefix, houseName, houseNumber);
        }

        [Fact]
        public void SummaryAddress_NeedsANameOrNumberStreetTownAndPostcode_AndLaysTheLinesOut()
        {
            // With no house name or number, no address list is made, even though the street, town
            // and postcode are present.
            Assert.Null(BtlFafModelWrapper.MakeAddressList("", "", "", "High St", "", "Leeds", "", "LS1 1AA"));
            // With no postcode, no address list is made either.
            Assert.Null(BtlFafModelWrapper.MakeAddressList("Rose Cottage", "", "", "High St", "", "Leeds", "", ""));

            // When there is a house name, the flat joins it on the first line and the number 12 is
            // dropped. The hyphen in the postcode becomes a space.
            Assert.Equal(new[] { "Flat 2 Rose Cottage", "High St", "Leeds", "LS1 1AA" },
                BtlFafModelWrapper.MakeAddressList("Rose Cottage", "Flat 2", "12", "High St", "", "Leeds", "", "LS1-1AA").Cast<string>());
            // When a house name has no flat, the name stands alone and the number joins the
            // street; a district and county each get their own line.
            Assert.Equal(new[] { "Rose Cottage", "12 High St", "Headingley", "Leeds", "West Yorks", "LS1 1AA" },
                BtlFafModelWrapper.MakeAddressList("Rose Cottage", "", "12", "High St", "Headingley", "Leeds", "West Yorks", "LS1 1AA").Cast<string>());
            // When there is no house name, the flat stands alone and the number joins the street.
            Assert.Equal(new[] { "Flat 2", "12 High St", "Leeds", "LS1 1AA" },
                BtlFafModelWrapper.MakeAddressList("", "Flat 2", "12", "High St", "", "Leeds", "", "LS1 1AA").Cast<string>());
        }

        [Fact]
        public void ApplicantAddress_IsTheOptionalCurrentAddressWhenInScope_OtherwiseTheOneFromTheDip()
        {
            XmlDocument data = Load("<data><applicant_list>" +
                "<applicant><current_address_optional in_scope='1'>" + Address("addressCurrentOptional", "New House", "") + "</current_address_optional>" +
                "<address_from_dip>" + Address("addressCurrent", "", "7") + "</address_from_dip></applicant>" +
                "<applicant><current_address_optional in_scope='0'>" + Address("addressCurrentOptional", "New House", "") + "</current_address_optional>" +
                "<address_from_dip>" + Address("addressCurrent", "", "7") + "</address_from_dip></applicant>" +
                "</applicant_list></data>");
            var wrapper = new BtlFafModelWrapper(data, null);

            // Index 1 is the first applicant, whose optional address is in scope, so New House is
            // used and the number 7 from the DIP address is not.
            Assert.Equal(new[] { "New House", "High St", "Leeds", "LS1 1AA" }, wrapper.GetApplicantCurrentAddress(1).Cast<string>());
            // The second applicant's optional address has in_scope 0, so the DIP address is used,
            // giving "7 High St".
            Assert.Equal(new[] { "7 High St", "Leeds", "LS1 1AA" }, wrapper.GetApplicantCurrentAddress(2).Cast<string>());
            // Index 0 matches no applicant and gives null, so applicant indexes start at 1.
            Assert.Null(wrapper.GetApplicantCurrentAddress(0));
        }

        [Fact]
        public void OnlyTheAnswerTwoMeansTheSolicitorIsNotThePanelSolicitor()
        {
            XmlDocument data = Load("<data><Property_list>" +
                "<Property><field name='yesNoUseNRSolicitor' value='2'/></Property>" +
                "<Property><field name='yesNoUseNRSolicitor' value='1'/></Property>" +
                "<Property><field name='yesNoUseNRSolicitor' value=''/></Property>" +
                "<Property/></Property_list></data>");
            var wrapper = new BtlFafModelWrapper(data, null);

            // Property indexes start at 0 here. Only the value 2 counts; 1, an empty value and a
            // missing field all give false.
            Assert.True(wrapper.PropertyUsesNonNRSolicitor(0));
            Assert.False(wrapper.PropertyUsesNonNRSolicitor(1));
            Assert.False(wrapper.PropertyUsesNonNRSolicitor(2));
            Assert.False(wrapper.PropertyUsesNonNRSolicitor(3));
        }

        [Fact]
        public void NoSchemeCode_ClearsEveryProductField()
        {
            // Each product field appears both as a plain field and, where there is one, as its
            // groupScheme combo, so clearing must reach both.
            XmlDocument data = Load("<Property>" +
                "<field name='schemeCode'>BTL1</field><field name='groupScheme.cboProduct' value='BTL1'/>" +
                "<field name='productType'>Fixed</field><field name='groupScheme.cboProductType' value='Fixed'/>" +
                "<field name='productGroup'>BTL</field><field name='groupScheme.cboProductGroup' value='BTL'/>" +
                "<field name='productName'>Two year fixed</field><field name='productDescription'>2y</field>" +
                "<field name='productEffectiveDate'>01/01/2020</field><field name='productHWCAmount'>500</field></Property>");
            var property = new Property(data.DocumentElement);

            // An empty scheme code is passed to trigger the clearing.
            DorraBex.Offline.Forms.BTLFAF.ModelUtils.UpdateProductFromSchemeCode(property, string.Empty);

            IProductDataModel product = property.MortgageDetails.Product;
            Assert.Equal(string.Empty, product.SchemeCode);
            Assert.Equal(string.Empty, product.TypeName);
            Assert.Equal(string.Empty, product.GroupName);
            Assert.Equal(string.Empty, product.Name);
            Assert.Equal(string.Empty, product.Description);
            // The effective date is read straight from the XML field.
            Assert.Equal(string.Empty, data.SelectSingleNode("//field[@name='productEffectiveDate']").InnerText);
            // The HWC amount of 500 becomes 0.
            Assert.Equal(0m, product.HWCAmount);
        }

        [Fact]
        public void PortingPopup_ShowsTheOnePortMessageForTypeTwo_AndNothingForAnUnknownType()
        {
            // The constructor argument chooses the message: 2 gives the one-port text, and 3
            // leaves the popup's single label empty.
            using (var onlyOnePort = new PortingPopup(2))
            using (var unknown = new PortingPopup(3))
            {
                Assert.StartsWith("We only allow a mortgage product from one existing account to be ported", onlyOnePort.Controls.OfType<Label>().Single().Text);
                Assert.Equal(string.Empty, unknown.Controls.OfType<Label>().Single().Text);
            }
        }
    }
}
