/*
 * Checks three pieces of fee logic. The first is FeesModel's arrangement fee: the product fee
 * percentage is floored and added, plus an extra fee on a remortgage. The second is Fees reading
 * amounts and payment methods from form data and writing changes back into the same document. The
 * third is the valuation report fee, taken from the banded table row that holds the price.
 * ProductFees and BaseValuationFees are built by reflection through their non-public constructors.
 */
using System;
using System.Reflection;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;
using DorraBex.Products;
using Xunit;

namespace Enterprise.Tests.FormsShared
{
    public class FeesTests
    {
        /// <summary>
        /// Uses reflection because ProductFees has no public constructor and its properties are set
        /// only here.
        /// </summary>
        private static ProductFees ProductFees(decimal arrangement, decimal productFeePercent)
        {
            var fees = (ProductFees)Activator.CreateInstance(typeof(ProductFees), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "SCHEME" }, null);
            typeof(ProductFees).GetProperty("Arrangement").SetValue(fees, arrangement);
            typeof(ProductFees).GetProperty("ProductFee").SetValue(fees, productFeePercent);
            return fees;
        }

        [Fact]
        public void ArrangementFee_AddsTheFlooredProductFee_AndOnARemortgageTheExtraFeeOnlyAboveTheMargin()
        {
            // 999 + floor(1.5% of 200,500 = 3007.5) = 999 + 3007 = 4006, and adding the 250 extra
            // fee gives 4256.
            ProductFees fees = ProductFees(999m, 1.5m);

            // 1.5% of 200,500 is 3007.5, of which 3007 is added.
            Assert.Equal(4006, FeesModel.ProcessArrangementFees(fees, false, 0, 200500, 0, 0, 0));
            // 200,500 - 150,000 raised is more than the 25,000 margin: the 250 fee is added.
            Assert.Equal(4256, FeesModel.ProcessArrangementFees(fees, true, 0, 200500, 150000, 25000, 250));
            // 200,500 - 180,000 is within the margin.
            Assert.Equal(4006, FeesModel.ProcessArrangementFees(fees, true, 0, 200500, 180000, 25000, 250));
            // No fee at all: nothing extra either.
            Assert.Equal(0, FeesModel.ProcessArrangementFees(ProductFees(0m, 0m), true, 0, 200500, 0, 25000, 250));
        }

        [Fact]
        public void Fees_ReadsAmountsAndPaymentMethodsFromTheFormData_AndWritesThemBack()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<data>" +
                        "<field name='grpPaymentMethod.txtArrangementFee'>999</field>" +
                        "<field name='grpPaymentMethod.txtValuationFee'></field>" +
                        "<field name='grpPaymentMethod.txtApplicationFee'>125.5</field>" +
                        "<field name='grpPaymentMethod.paymentMethod_arrange' value='4'/>" +
                        "<field name='grpPaymentMethod.paymentMethod_valuation' value='2'/>" +
                        "<field name='grpPaymentMethod.paymentMethod_application' value='9'/>" +
                        "</data>");
            // Fees reads from and writes to the field nodes of this one document.
            var fees = new Fees(doc.DocumentElement);

            Assert.Equal(999, fees.ArrangementFee);
            // The valuation fee field has empty text, which reads as 0.
            Assert.Equal(0, fees.ValuationFee);
            Assert.Equal(125.5, fees.ApplicationFee);
            // Value 4 reads as AddToLoan, 2 as PaySeparately and 9 as NoChoiceMade.
            Assert.Equal(FeePaymentMethod.AddToLoan, fees.ArrangementFeeMethod);
            Assert.Equal(FeePaymentMethod.PaySeparately, fees.ValuationFeeMethod);
            Assert.Equal(FeePaymentMethod.NoChoiceMade, fees.ApplicationFeeMethod);

            // Setting these properties rewrites the value attributes in the document, as the
            // asserts below show.
            fees.ValuationFeeMethod = FeePaymentMethod.NotApplicable;
            fees.ArrangementFeeMethod = FeePaymentMethod.NoChoiceMade;
            fees.ValuationFee = 350;

            // NotApplicable is stored as "1".
            Assert.Equal("1", doc.SelectSingleNode("//field[@name='grpPaymentMethod.paymentMethod_valuation']/@value").Value);
            // NoChoiceMade is stored as an empty value.
            Assert.Equal("", doc.SelectSingleNode("//field[@name='grpPaymentMethod.paymentMethod_arrange']/@value").Value);
            Assert.Equal(350, fees.ValuationFee);
        }

        [Fact]
        public void ValuationReportFee_IsTheFeeOfTheBandHoldingThePrice_WithAnOpenTopBand()
        {
            var table = new XmlDocument();
            // In each row, column 1 is the band's lower price, column 2 its upper price and column
            // 3 the fee. The last band has no upper price.
            table.LoadXml("<table>" +
                          "<row><column id='1' value='0'/><column id='2' value='100000'/><column id='3' value='250'/></row>" +
                          "<row><column id='1' value='100001'/><column id='2' value='500000'/><column id='3' value='400'/></row>" +
                          "<row><column id='1' value='500001'/><column id='2' value=''/><column id='3' value='900'/></row>" +
                          "</table>");
            var fees = (BaseValuationFees)Activator.CreateInstance(typeof(BaseValuationFees), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { table }, null);

            // 100,000 is the first band's upper bound and still falls inside it, so the fee is
            // 250.
            Assert.Equal(250, fees.GetValuationReportFee(100000));
            Assert.Equal(400, fees.GetValuationReportFee(100001));
            // 2,000,000 falls in the open top band, so the fee is 900.
            Assert.Equal(900, fees.GetValuationReportFee(2000000));
            // A negative price fits no band and throws ArgumentException.
            Assert.Throws<ArgumentException>(() => fees.GetValuationReportFee(-1));
        }
    }
}
