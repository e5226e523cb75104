using System.Collections.Generic;
using System.Windows.Input;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Tabs
{
    /// <summary>
    /// One page of a main tab. It is shown while it is relevant, and its navigation bar holds the
    /// next and previous step buttons unless a page builds its own.
    /// </summary>
    public abstract class SubTabViewModelBase : ViewModelBase, ITabText
    {
        public const string NextStepButtonText = "_Next Step >>";
        public const string PreviousStepButtonText = "<< _Previous Step";

        private string _id;
        private string _text;
        private bool _selected;
        private ICommand _nextCommand;
        private ICommand _previousCommand;

        protected SubTabViewModelBase()
            : this(null)
        {
        }

        protected SubTabViewModelBase(ModelBase dataModel)
            : base(dataModel)
        {
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "HasRelevance")
                {
                    OnPropertyChanged("IsVisible");
                }
            };
        }

        /// <summary>
        /// The name the legacy forms look the page up by, e.g. "Personal".
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { SetField(ref _id, value, () => Id); }
        }

        public string Text
        {
            get { return _text; }
            set { SetField(ref _text, value, () => Text); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { SetField(ref _selected, value, () => Selected); }
        }

        public bool IsVisible
        {
            get { return HasRelevance; }
        }

        public ICommand NextCommand
        {
            get { return _nextCommand; }
            set { SetField(ref _nextCommand, value, () => NextCommand); }
        }

        public ICommand PreviousCommand
        {
            get { return _previousCommand; }
            set { SetField(ref _previousCommand, value, () => PreviousCommand); }
        }

        public override void InitButtons()
        {
            Buttons = new List<INavigationBarControl>
            {
                new ButtonGroupButton(NextStepButtonText, NextCommand),
                new ButtonGroupButton(PreviousStepButtonText, PreviousCommand)
            };
        }
    }
}
