/*
 * Collects a fee or charge payment by opening a modal web form on the WorldPay payment site. The
 * model-based overload turns applicant and payer data into PrimaryRecipientDetails and
 * CardholderDetails, then delegates to the second overload. That overload validates its input and
 * reads the installation id, live and test URLs, payment email and test flag from system
 * parameters. It wraps the details in WorldPayPayerDetails, builds the request parameters in order
 * and encodes them as a query string for WebPaymentCollectionForm, returning whether that form
 * reports a payment. It also exposes postcode standardisation, which the CardholderDetails model
 * constructor uses.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
    /// <summary>
    /// Provides functionality for collecting payments through WorldPay.
    /// </summary>
    public class WorldPayPaymentCollector
    {
        /// <summary>
        /// Fixed culture so the amount is always written with a '.' decimal separator, whatever the
        /// user's regional settings are.
        /// </summary>
        private static readonly CultureInfo GbCulture = new CultureInfo("en-GB");

        /// <summary>
        /// The class only has static members, so the private constructor prevents instances.
        /// </summary>
        private WorldPayPaymentCollector()
        {
        }

        /// <summary>
        /// Collects a payment modally.
        /// </summary>
        /// <param name="paymentCategory">The payment category.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="routeId">The route Id.</param>
        /// <param name="paymentAmount">The payment amount.</param>
        /// <param name="mortgagedProperty">The mortgaged property.</param>
        /// <param name="payerPersonalDetails">The payer personal details.</param>
        /// <param name="payerAddressInfo">The payer address info.</param>
        /// <param name="applicant1PersonalDetails">The applicant1 personal details.</param>
        /// <returns><c>true</c> if the payment is successful, otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentException">
        /// Thrown if a valid applicationNumber is not given.
        /// </exception>
        public static bool CollectPaymentModally(
            PaymentCategory paymentCategory,
            string applicationNumber,
            string routeId,
            decimal paymentAmount,
            IProperty mortgagedProperty,
            IPersonalDetails payerPersonalDetails,
            IApplicantAddressInfo payerAddressInfo,
            IPersonalDetails applicant1PersonalDetails)
        {
            // Both stay null unless built below. If applicant1PersonalDetails is null,
            // primaryRecipientDetails stays null and the delegated call always throws
            // ArgumentNullException.
            PrimaryRecipientDetails primaryRecipientDetails = null;
            CardholderDetails cardholderDetails = null;

            if (applicant1PersonalDetails != null)
            {
                primaryRecipientDetails = new PrimaryRecipientDetails(applicant1PersonalDetails, mortgagedProperty);
            }

            // A cardholder is built if either part is present. With only an address, the name
            // fields stay null and AllowAddressEditing ends false; with only personal details it
            // stays true.
            if (payerPersonalDetails != null || payerAddressInfo != null)
            {
                cardholderDetails = new CardholderDetails(payerPersonalDetails, payerAddressInfo);
            }

            return CollectPaymentModally(paymentCategory, applicationNumber, routeId, paymentAmount, primaryRecipientDetails, cardholderDetails);
        }

        /// <summary>
        /// Collects a payment modally.
        /// </summary>
        /// <param name="paymentCategory">The payment category.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="routeId">The route Id.</param>
        /// <param name="paymentAmount">The payment amount.</param>
        /// <param name="primaryRecipientDetails">The primary recipient details.</param>
        /// <param name="cardholderDetails">The cardholder details.</param>
        /// <returns><c>true</c> if the payment is successful, otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentException">
        /// Thrown if a valid applicationNumber is not given.
        /// </exception>
        public static bool CollectPaymentModally(
            PaymentCategory paymentCategory,
            string applicationNumber,
            string routeId,
            decimal paymentAmount,
            PrimaryRecipientDetails primaryRecipientDetails,
            CardholderDetails cardholderDetails)
        {
            bool paymentMade = false;

            // Both values are required even though the message mentions either one; a null or
            // empty routeId throws just as an empty application number does. routeId is later sent
            // as M_userId.
            if (string.IsNullOrEmpty(applicationNumber) || string.IsNullOrEmpty(routeId))
            {
                throw new ArgumentException("There must be a valid application number or route ID");
            }

            if (primaryRecipientDetails == null)
            {
                throw new ArgumentNullException("primaryRecipientDetails");
            }

            // System parameters are read again on every call, so configuration changes take effect
            // on the next payment without a restart.
            string worldpayInstallationId = ReferenceDataManager.ObsoleteGetSystemParameter("WORLDPAY_INST_ID");
            string worldpaySiteUrl = ReferenceDataManager.ObsoleteGetSystemParameter("FEE_PMT_URL");
            string worldpayTestSiteUrl = ReferenceDataManager.ObsoleteGetSystemParameter("FEE_PMT_TEST_URL");
            string worldpayPaymentEmail = ReferenceDataManager.ObsoleteGetSystemParameter("WORLDPAY_PAYMENT_EMAIL");
            bool worldpayUseTestmode = ReferenceDataManager.ObsoleteGetSystemParameterAsBool("FEE_PMT_USE_TEST_SITE");
            // The test flag selects the URL here and also adds testMode to the parameters, so the
            // site and the request's mode always match.
            string siteUrl = worldpayUseTestmode ? worldpayTestSiteUrl : worldpaySiteUrl;

            WorldPayPayerDetails worldPayPayerDetails = new WorldPayPayerDetails(cardholderDetails, worldpayPaymentEmail, primaryRecipientDetails);

            NameValueCollection parameters = ConstructWorldPayParameterList(paymentCategory, worldpayInstallationId, applicationNumber, routeId, paymentAmount, worldPayPayerDetails, worldpayUseTestmode);
            string parameterString = ConstructHttpParameterString(parameters);

            // ShowDialog blocks until the user closes the form, and the using block disposes it
            // afterwards. The dialog result itself is ignored: only PaymentMade decides the return
            // value, so cancelling or closing the form yields false.
            using (WebPaymentCollectionForm webPaymentCollectionForm = new WebPaymentCollectionForm())
            {
                webPaymentCollectionForm.SiteUrl = siteUrl;
                webPaymentCollectionForm.ParameterString = parameterString;
                webPaymentCollectionForm.ShowDialog();
                if (webPaymentCollectionForm.PaymentMade)
                {
                    paymentMade = webPaymentCollectionForm.PaymentMade;
                }
            }

            return paymentMade;
        }

        /// <summary>
        /// fafPnumber receives the caller's routeId. Parameters are added in a fixed order, and
        /// ConstructHttpParameterString walks them by index, so this order becomes the order in the
        /// query string. Each key here is a distinct literal, so no key collects more than one
        /// value.
        /// </summary>
        private static NameValueCollection ConstructWorldPayParameterList(
            PaymentCategory paymentCategory,
            string worldpayInstallationId,
            string applicationNumber,
            string fafPnumber,
            decimal paymentAmount,
            WorldPayPayerDetails payerDetails,
            bool useTestMode)
        {
            if (string.IsNullOrEmpty(applicationNumber))
            {
                throw new ArgumentException("There must be a valid application number");
            }

            if (payerDetails == null)
            {
                throw new ArgumentNullException("payerDetails");
            }

            // CreateCartId throws ArgumentException for any category other than Fees or Charges,
            // so an unsupported category fails before any parameter is built.
            string cartId = CreateCartId(paymentCategory, applicationNumber);

            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("instId", worldpayInstallationId.Trim());
            parameters.Add("cartId", cartId);
            // F2 always gives two decimals with the en-GB culture; for example 12.5m becomes
            // "12.50".
            parameters.Add("amount", paymentAmount.ToString("F2", GbCulture));
            parameters.Add("currency", "GBP");
            parameters.Add("accId1", "DORRABEXM1");
            parameters.Add("M_accId1", "DORRABEXM1");
            parameters.Add("hideCurrency", "hideCurrency");

            PopulateShopperAdditionalParameterList(parameters, applicationNumber, payerDetails);

            parameters.Add("M_application_no", applicationNumber);
            parameters.Add("M_channel", "BRITERIO");
            parameters.Add("M_userId", fafPnumber);
            parameters.Add("M_transType", "B");
            parameters.Add("M_transCode", "G");
            parameters.Add("M_thisAccountOnly", "N");

            if (useTestMode)
            {
                // testMode is added only in test mode; in live mode the key is absent rather than
                // present with another value.
                parameters.Add("testMode", "100");
            }

            // fixContact is sent only when the payer details say the contact data is read-only,
            // and otherwise left out entirely.
            if (payerDetails.ReadOnlyContactDetails)
            {
                parameters.Add("fixContact", "true");
            }

            // Each optional contact field is added only when it is non-empty, so blank fields are
            // left out of the request instead of being sent as empty values.
            if (!string.IsNullOrEmpty(payerDetails.Name))
            {
                parameters.Add("name", payerDetails.Name);
            }

            if (!string.IsNullOrEmpty(payerDetails.Address1))
            {
                parameters.Add("address1", payerDetails.Address1);
            }

            if (!string.IsNullOrEmpty(payerDetails.Address2))
            {
                parameters.Add("address2", payerDetails.Address2);
            }

            if (!string.IsNullOrEmpty(payerDetails.Address3))
            {
                parameters.Add("address3", payerDetails.Address3);
            }

            if (!string.IsNullOrEmpty(payerDetails.TownOrCity))
            {
                parameters.Add("town", payerDetails.TownOrCity);
            }

            if (!string.IsNullOrEmpty(payerDetails.Region))
            {
                parameters.Add("region", payerDetails.Region);
            }

            if (!string.IsNullOrEmpty(payerDetails.Postcode))
            {
                parameters.Add("postcode", payerDetails.Postcode);
            }

            if (!string.IsNullOrEmpty(payerDetails.Country))
            {
                parameters.Add("country", payerDetails.Country);
            }

            if (!string.IsNullOrEmpty(payerDetails.Email))
            {
                parameters.Add("email", payerDetails.Email);
            }

            return parameters;
        }

        /// <summary>
        /// Populates the shopper additional parameter list.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="payerDetails">The payer details.</param>
        private static void PopulateShopperAdditionalParameterList(NameValueCollection parameters, string applicationNumber, WorldPayPayerDetails payerDetails)
        {
            // The three primary recipient values come from WorldPayPayerDetails; any that are null
            // or empty are simply omitted below.
            string lastName = payerDetails.PrimaryRecipientLastName;
            string dateOfBirth = payerDetails.PrimaryRecipientDateOfBirth;
            string postcode = payerDetails.PrimaryRecipientPostCode;

            // The caller has already rejected an empty application number, so on that path the
            // account number is always added.
            if (!string.IsNullOrEmpty(applicationNumber))
            {
                parameters.Add("shopperAdditionalAccountNumber", applicationNumber);
            }

            if (!string.IsNullOrEmpty(lastName))
            {
                parameters.Add("shopperAdditionalLastName", lastName);
            }

            if (!string.IsNullOrEmpty(dateOfBirth))
            {
                parameters.Add("shopperAdditionalBirthDate", dateOfBirth);
            }

            if (!string.IsNullOrEmpty(postcode))
            {
                parameters.Add("shopperAdditionalPostalCode", postcode);
            }
        }

        /// <summary>
        /// Builds "name=value" pairs joined by '&amp;'. Only values are percent-escaped, because
        /// names are fixed literals. For example, name "J Smith" and amount "12.50" become
        /// "...&amp;name=J%20Smith..." and "amount=12.50".
        /// </summary>
        private static string ConstructHttpParameterString(NameValueCollection parameters)
        {
            StringBuilder parameterString = new StringBuilder();

            for (int i = 0; i < parameters.Count; i++)
            {
                // The separator goes only before the second and later pairs, so the string never
                // starts or ends with '&'.
                if (parameterString.Length > 0)
                {
                    parameterString.Append("&");
                }

                string name = parameters.GetKey(i);
                string value = parameters.Get(i);

                // Uri.EscapeDataString throws on null. Every value added by
                // ConstructWorldPayParameterList is non-null, because each optional value is
                // checked and the required ones are validated first.
                string escapedValue = Uri.EscapeDataString(value);

                parameterString.Append(name);
                parameterString.Append("=");
                parameterString.Append(escapedValue);
            }

            return parameterString.ToString();
        }

        /// <summary>
        /// Create a valid cartId by which we can refer to individual payments
        /// </summary>
        /// <param name="paymentCategory">set to fees or charges</param>
        /// <param name="applicationNumber">applicationNumber:e.g. 9999999</param>
        /// <returns>cart Id or throws</returns>
        private static string CreateCartId(PaymentCategory paymentCategory, string applicationNumber)
        {
            // Repeats the caller's check so the method also holds up on its own.
            if (string.IsNullOrEmpty(applicationNumber))
            {
                throw new ArgumentException("There must be a valid application number");
            }

            // The ten-digit postfix is the only part that distinguishes the two categories for the
            // same application number.
            string postFix;
            switch (paymentCategory)
            {
                case PaymentCategory.Fees:
                    postFix = "0000000000";
                    break;

                case PaymentCategory.Charges:
                    postFix = "0000000001";
                    break;

                default:
                    throw new ArgumentException("Unsupported payment category");
            }

            // For Fees and application 1234567 this gives "BRITERIO_1234567_0000000000"; Charges ends
            // in "0000000001", so the two categories never share a cart id.
            return string.Format("BRITERIO_{0}_{1}", applicationNumber, postFix);
        }

        /// <summary>
        /// Returns the standardised version of the Forms Shared Model IPersonal address postcodes
        /// </summary>
        /// <param name="postcode">Passed in Postcode value contained in the IPersonalAddress</param>
        /// <returns>Standardised Postcode or Empty String if invalid.</returns>
        public static String StandardiseFormsSharedModelPostcode(String postcode)
        {
            // Null, empty and rejected postcodes all give an empty string, never null.
            // CardholderDetails therefore stores an empty Postcode when the supplied one does not
            // validate.
            string standardisedPostcode = string.Empty;

            if (!string.IsNullOrEmpty(postcode))
            {
                if (StringIs.PostCode(postcode))
                {
                    // Valid postcodes have any hyphens replaced with spaces before use.
                    standardisedPostcode = WorldPayPayerDetails.ReplaceHyphenWithSpace(postcode);
                }
            }

            return standardisedPostcode;
        }
    }
}
