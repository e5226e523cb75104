using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.Framework.Interfaces;

namespace DorraBex.ViewModels.Shared
{
    /// <summary>
    /// A button of a sub tab's navigation bar. Its text (with "_" before the access key) is its
    /// key. A button given a validator shows whether the validator has errors, and lists them.
    /// </summary>
    public class ButtonGroupButton : INavigationBarControl, INotifyPropertyChanged
    {
        private readonly INotifyDataErrorInfo _validator;
        private bool _visible = true;

        public ButtonGroupButton(string text, ICommand command)
            : this(text, command, Dock.Right)
        {
        }

        public ButtonGroupButton(string text, ICommand command, Dock dock)
            : this(text, command, null, null, dock)
        {
        }

        /// <summary>
        /// The command is executed with commandParameter.
        /// </summary>
        public ButtonGroupButton(string text, ICommand command, INotifyDataErrorInfo validator, object commandParameter, Dock dock)
        {
            Text = text;
            Command = command;
            CommandParameter = commandParameter;
            Dock = dock;
            _validator = validator;

            if (_validator != null)
            {
                _validator.ErrorsChanged += (sender, args) =>
                {
                    OnPropertyChanged("IsValid");
                    OnPropertyChanged("ValidationErrors");
                };
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Key
        {
            get { return Text; }
        }

        public string Text { get; private set; }

        public ICommand Command { get; private set; }

        public object CommandParameter { get; private set; }

        public Dock Dock { get; private set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                {
                    return;
                }

                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Null for a button without a validator.
        /// </summary>
        public bool? IsValid
        {
            get { return _validator == null ? (bool?)null : !_validator.HasErrors; }
        }

        /// <summary>
        /// Every error the validator holds; empty without a validator.
        /// </summary>
        public IEnumerable ValidationErrors
        {
            get { return _validator == null ? new string[0] : _validator.GetErrors(null).Cast<object>().ToList(); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
