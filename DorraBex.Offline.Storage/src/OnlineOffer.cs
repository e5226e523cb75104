/*
 * Holds one online offer for an application: its document reference, KFI number, timestamp and an
 * optional local PDF path. It can be built from explicit values or from an index XML entry with
 * DocRef, KfiRef, TimeStamp and optional PdfLocation children. Only the number after the dash in a
 * KFI reference is kept, and the full reference is rebuilt from the application number on read.
 */
using System;
using System.Globalization;
using System.Xml;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Storage
{
    public class OnlineOffer : IPresentableOnlineOffer
    {
        /// <summary>
        /// Fixes day-before-month order when parsing timestamp strings in the first constructor.
        /// </summary>
        private static readonly CultureInfo GbCulture = CultureInfo.CreateSpecificCulture("en-GB");

        private readonly int _ApplicationNumber;
        private readonly long _DocumentReference;
        private string _OfferPdfFilePath;
        private readonly DateTime _TimeStamp;
        private int _KfiNumber;

        public OnlineOffer(int applicationNumber, long documentReference, string kfiRef, string timeStamp)
        {
            _ApplicationNumber = applicationNumber;
            _DocumentReference = documentReference;
            // Keeps only the part after the first dash, so "000000000123-007" gives 7. A reference
            // with no dash throws IndexOutOfRangeException, and non-numeric text throws
            // FormatException.
            _KfiNumber = Int32.Parse(kfiRef.Split("-".ToCharArray())[1]);
            
            // Unlike the XML constructor, an unparseable timestamp throws here.
            _TimeStamp = DateTime.Parse(timeStamp, GbCulture);
            
        }

        public OnlineOffer(int applicationNumber, XmlNode onlineOfferIndexEntry)
        {
            _ApplicationNumber = applicationNumber;

            try
            {
                // Only XmlException is caught below. A missing child node surfaces as
                // NullReferenceException, and a non-numeric DocRef surfaces as FormatException.
                _DocumentReference = Int64.Parse(onlineOfferIndexEntry.SelectSingleNode("DocRef").InnerText);
                // The setter keeps only the number after the dash. The application part of the
                // stored reference is discarded and rebuilt from ApplicationNumber.
                KfiReference = onlineOfferIndexEntry.SelectSingleNode("KfiRef").InnerText;


                // This parse uses the current culture, not en-GB, and falls back to a fixed
                // constant instead of throwing.
                if (!DateTime.TryParse(onlineOfferIndexEntry.SelectSingleNode("TimeStamp").InnerText,
                                       out _TimeStamp))
                {
                    _TimeStamp = new DateTime(1970, 1, 1);
                }

                // Without a PdfLocation node the path stays null, so Downloaded reports false.
                if (onlineOfferIndexEntry.SelectSingleNode("PdfLocation") != null)
                {
                    _OfferPdfFilePath = onlineOfferIndexEntry.SelectSingleNode("PdfLocation").InnerText;
                }
            }
            catch (XmlException ex)
            {
                // The application number is assigned before the try block, so it is available for
                // the log message.
                Logging.Log.Info("Malformed Online offer Xml found for application " + ApplicationNumerAsString);
                if (onlineOfferIndexEntry != null)
                {
                    Logging.Log.Info(onlineOfferIndexEntry.OuterXml);
                }
                throw new XmlException("Malformed Online offer Xml found for application " + ApplicationNumerAsString,
                                       ex);
            }
        }

        public long DocumentReference
        {
            get { return _DocumentReference; }
        }

        public string OfferPdfFilePath
        {
            get { return _OfferPdfFilePath; }
            set { _OfferPdfFilePath = value; }
        }

        public int ApplicationNumber
        {
            get { return _ApplicationNumber; }
        }

        public bool Downloaded
        {
            // Reports only that a path is recorded. It does not check that the file exists.
            get { return !String.IsNullOrEmpty(_OfferPdfFilePath); }
        }

        public string KfiReference
        {
            // Application 123 with KFI number 7 gives "000000000123-007".
            get { return String.Format("{0}{1}{2}", ApplicationNumber.ToString().PadLeft(12, '0'), "-", _KfiNumber.ToString().PadLeft(3, '0')); }
            set { _KfiNumber = Int32.Parse(value.Split("-".ToCharArray())[1]); }
        }

        public int KfiNumber
        {
            get { return _KfiNumber; }
        }

        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
        }

        public string ApplicationNumerAsString
        {
            // Pads to 8 digits, so 123 gives "00000123", unlike the 12-digit pad in KfiReference.
            get { return ApplicationNumber.ToString().PadLeft(8, '0'); }
        }
    }
}
