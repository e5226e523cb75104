/*
 * Tests that a saved DIP form's XML fills the new-loan model when it is handed to the legacy
 * adaptor. Load builds an empty model with the given form type and a residential illustration,
 * parses the saved form, and passes its /form/data node to the adaptor. The adaptor does its work
 * while being constructed, and the test then reads the model's properties.
 */
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using Xunit;

namespace Enterprise.Tests.DataModel
{
    /// <summary>
    /// A saved DIP's data, bound to the new-loan model the way the DIP (AIPForm) binds it, comes
    /// into the model field by field. The field names and places are those the form's code and the
    /// storage migrations use.
    /// </summary>
    public class LegacyMappingLoadTests
    {
        private static NewLoanDataModel Load(FormType formType, string savedForm)
        {
            var model = new NewLoanDataModel();
            // The metadata is set before the adaptor is built and is passed to it along with the
            // model.
            model.Metadata.FormType = formType;
            model.Metadata.IllustrationType = IllustrationType.Residential;
            var saved = new XmlDocument { InnerXml = savedForm };
            // The adaptor instance is not kept, because the loading happens in its constructor;
            // the last argument is a callback that ignores the node it is given.
            new LegacyFrameworkAdaptor(model, model.Metadata, saved.SelectSingleNode("/form/data"), node => { });
            return model;
        }

        [Fact]
        public void SavedDipLoadsIntoTheModel()
        {
            // Fields sit inside nested applicant, address, employment, property and staged payment
            // lists, so the test covers each level of nesting.
            var model = Load(FormType.Dip,
                "<form><data>" +
                "<applicant_list><applicant>" +
                "<field name='tbSurname2'>Smith</field>" +
                "<field name='cmbCountryOfNationality1' value='826'>United Kingdom</field>" +
                "<current_address><field name='tbHouseName2'>Rose Cottage</field><field name='tbResidentialStatusDetail'>with parents</field></current_address>" +
                "<employment_list><employment><field name='cmbEmploymentStatus2' value='9'>Self-employed</field><field name='tbEmployerName2'>Smith Joinery</field></employment>" +
                "<employment><field name='cmbEmploymentStatus2' value='3'>Retired</field><field name='tbEmployerName2'>Mill Ltd</field></employment></employment_list>" +
                "</applicant></applicant_list>" +
                "<Property_list><Property>" +
                "<field name='tbHouseNameProp'>The Barn</field><field name='tbTermOfLoan'>25</field><field name='tbSecuredLoanAmount'>150000</field>" +
                "<StagedPayment_list><StagedPayment><field name='tbStagedPaymentAmount' value='40000'>40000</field></StagedPayment></StagedPayment_list>" +
                "</Property></Property_list>" +
                "</data></form>");

            var applicant = model.Applicants[0];
            Assert.Equal("Smith", applicant.Surname);
            // The nationality combo carries both a value and display text; the model ends up with
            // the enum member.
            Assert.Equal(Country.UnitedKingdom, applicant.CountryAssociations.CountryOfNationality1);
            Assert.Equal("Rose Cottage", applicant.Residence.Address.BuildingName);
            Assert.Equal("with parents", applicant.Residence.ResidentialStatusDetail);
            // The two employment elements become two employments in document order: status value 9
            // loads as SelfEmployed on the first, and Mill Ltd is the second's employer.
            Assert.Equal(2, applicant.Employments.Count);
            Assert.Equal(EmploymentStatus.SelfEmployed, applicant.Employments[0].EmploymentStatus);
            Assert.Equal("Mill Ltd", applicant.Employments[1].EmployerName);
            var mortgage = model.Mortgages[0];
            Assert.Equal("The Barn", mortgage.Property.Address.BuildingName);
            Assert.Equal(25, mortgage.TermInYears);
            // tbSecuredLoanAmount of 150000 becomes the first loan element's decimal amount.
            Assert.Equal(150000m, mortgage.LoanElements[0].Amount);
            // The staged payment comes from the list nested inside the property.
            Assert.Equal(40000, mortgage.StagedPayments[0].Amount);
        }
    }
}
