/*
 * Builds a lazily created singleton that holds bands read from the XML rows of the LTV band
 * component. Each row's first and last child supply a band's two values. After the rows are read,
 * the list is padded at both ends so that every value from zero up to int.MaxValue falls in some
 * band. The band list is static and outlives the instance, which a logout discards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Components.Core;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities.Events;

namespace DorraBex.Components
{
    public class LTVBandHelper : ILTVBandHelper
    {
        private static LTVBandHelper _instance;
        private static List<LTVBand> _ltvBands;

        private LTVBandHelper()
        {
            LoadControlInformationFromComponentCache();
            SystemOptions.ApplicationEvents.Subscribe<UserLoggedOut>(HandleUserLoggedOut);
        }

        private static void HandleUserLoggedOut(UserLoggedOut obj)
        {
            _instance = null;
        }

        public static LTVBandHelper Instance
        {
            get { return _instance ?? (_instance = new LTVBandHelper()); }
        }

        private static void LoadControlInformationFromComponentCache()
        {
            // A list that is already loaded, or one assigned through LTVBands, ends loading here,
            // so only a null list causes a read.
            if (_ltvBands != null)
            {
                return;
            }

            Component ltvBandsComponent = ComponentCache.GetComponent(ComponentName.LTVBand);

            if (ltvBandsComponent == null)
            {
                throw new System.NullReferenceException("Attempted to fetch ComponentName.LTVBand but the component returned is null.");
            }

            if (!ltvBandsComponent.IsValid())
            {
                throw new ComponentValidityException(string.Format("Could not load ComponentName.LTVBand since the component '{0}' is invalid.", ComponentName.LTVBand));
            }

            XmlDocument doc = new XmlDocument();

            using (var ms = ltvBandsComponent.Load())
                doc.Load(ms);

            _ltvBands = new List<LTVBand>();

            var bandRows = doc.SelectNodes("//row");

            if (bandRows == null)
            {
                return;
            }

            foreach (XmlNode row in bandRows)
            {
                // The first child's value attribute becomes the first argument and the last
                // child's becomes the second. A row with one child gives the same value for both,
                // and a non-numeric value makes Convert.ToInt32 throw FormatException.
                _ltvBands.Add(new LTVBand(
                    Convert.ToInt32(row.FirstChild.Attributes["value"].Value),
                    Convert.ToInt32(row.LastChild.Attributes["value"].Value)));
            }

            // For rows 50–60 and 60–80, this adds 0–50 and the next line adds 80–int.MaxValue;
            // with no rows, Min throws InvalidOperationException.
            _ltvBands.Add(new LTVBand(0, _ltvBands.Min(b => b.LowerValue)));
            _ltvBands.Add(new LTVBand(_ltvBands.Max(b => b.UpperValue), int.MaxValue)); // max atatainable value.
        }

        public List<LTVBand> LTVBands
        {
            get { return _ltvBands; }
            // Assigning null makes the next newly created instance reload the bands from the
            // component.
            set { _ltvBands = value; }
        }
    }
}
