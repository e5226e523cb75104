using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// The purposes each additional borrowing purpose entry can choose from: every purpose not
    /// already chosen by another entry, so a purpose is given once. Listeners are told whenever
    /// any entry's purpose changes, since that changes the other entries' choices.
    /// </summary>
    public class AdditionalBorrowingPurposesItemSource
    {
        private readonly ModelCollection<AdditionalBorrowingPurpose> _purposes;

        public AdditionalBorrowingPurposesItemSource(ModelCollection<AdditionalBorrowingPurpose> purposes)
        {
            if (purposes == null)
            {
                throw new ArgumentNullException("purposes");
            }

            _purposes = purposes;
            _purposes.PropertyChanged += (sender, args) =>
            {
                AdditionalBorrowingPurpose purpose = null;
                if (args.PropertyName == StringFrom.Expr(() => purpose.Purpose))
                {
                    OnItemSourceChanged();
                }
            };
        }

        public event EventHandler ItemSourceChanged;

        /// <summary>
        /// Purpose name and description, in the order of the purposes' values.
        /// </summary>
        public List<KeyValuePair<string, string>> GetItemSource(AdditionalBorrowingPurpose entry)
        {
            var takenByOthers = _purposes
                .Where(other => other != entry && other.Purpose.HasValue)
                .Select(other => other.Purpose.Value)
                .ToList();

            return Enum.GetValues(typeof(BorrowingPurpose)).Cast<BorrowingPurpose>()
                .Where(purpose => !takenByOthers.Contains(purpose))
                .Select(purpose => new KeyValuePair<string, string>(purpose.ToString(), Enum<BorrowingPurpose>.Description(purpose)))
                .ToList();
        }

        private void OnItemSourceChanged()
        {
            var handler = ItemSourceChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
