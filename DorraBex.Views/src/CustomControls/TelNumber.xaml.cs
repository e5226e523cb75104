/*
 * Edits a telephone number as two parts and exposes it as one string Value, with the parts joined
 * by a hyphen and bound two-way by default. Changing PartOne or PartTwo rebuilds Value through
 * SetValue. A Value set from outside is split on the hyphen by PropertyChangedCallback and pushed
 * back into the parts. _settingValue is raised during a rebuild, so the callback doesn't null the
 * parts when both are cleared.
 */
using DorraBex.Framework.Validation.Attributes;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.Utilities;

namespace DorraBex.Views.CustomControls
{
  /// <summary>
  /// Interaction logic for TelNumber.xaml
  /// </summary>
  public partial class TelNumber : INotifyPropertyChanged
  {
    private string _partOne;
    private string _partTwo;
    /// <summary>
    /// Set only for the duration of SetValue, telling the callback that the new value came from the
    /// parts themselves.
    /// </summary>
    private bool _settingValue;

    internal static class RegEx
    {
      internal static class TelephoneNumber
      {
        internal const string AllowedChars = @"\d+";

        internal const string PartOne = @"^[0-9]{1,10}\s?$";

        internal const string PartTwo = @"^?[0-9]{1,8}$";

        internal const string FullValidation = @"^[0-9]{1,10}\s?-?[0-9]{1,8}$";
      }
    }

    public TelNumber()
    {
      InitializeComponent();

      this.LayoutRoot.DataContext = this;

      this.Loaded += OnLoaded;

      this.Focusable = true;
      // Focus given to the control itself is forwarded to the first box; focus that arrives at an
      // inner box is left where it is.
      this.GotFocus += (sender, args) =>
      {
        if (Equals(args.OriginalSource, this))
        {
          Keyboard.Focus(this.PartOneTextBox);
        }
      };
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      if (ControlBehaviour.IsDesignMode())
      {
        return;
      }

      ControlBehaviour.ApplyConventions(this, ValueProperty);
    }

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
      "Value", typeof (string), typeof (TelNumber), new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PropertyChangedCallback));

    private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      var telNumber = dependencyObject as TelNumber;

      if (telNumber == null)
      {
        throw new InvalidOperationException("Control is not a TelephoneNumber");
      }

      var newValue = dependencyPropertyChangedEventArgs.NewValue as string;

      if (string.IsNullOrEmpty(newValue))
      {
        if (!telNumber._settingValue)
        {
          telNumber._partOne = null;
          telNumber._partTwo = null;
        }
      }
      else
      {
        // "01234-567890" gives the parts "01234" and "567890"; without exactly one hyphen, the
        // parts keep their old text.
        var numberParts = newValue.Split('-');

        if (numberParts.Length == 2)
        {
          telNumber._partOne = numberParts[0];
          telNumber._partTwo = numberParts[1];
        }
      }

      telNumber.OnPropertyChanged("PartOne");
      telNumber.OnPropertyChanged("PartTwo");
    }

    public string Value
    {
      get { return (string)GetValue(ValueProperty); }
      set
      {
        if (Value == value)
        {
          return;
        }

        SetValue(ValueProperty, value);
      }
    }

    [Length(10)]
    [RegEx(RegEx.TelephoneNumber.AllowedChars, RegEx.TelephoneNumber.PartOne, "Telephone number is not valid")]
    public string PartOne
    {
      get { return _partOne; }
      set
      {
        if (_partOne == value)
        {
          return;
        }

        _partOne = value;

        SetValue();

        OnPropertyChanged("PartOne");
      }
    }

    [Length(8)]
    [RegEx(RegEx.TelephoneNumber.AllowedChars, RegEx.TelephoneNumber.PartOne, "Telephone number is not valid")]
    public string PartTwo
    {
      get { return _partTwo; }
      set
      {
        if (_partTwo == value)
        {
          return;
        }

        _partTwo = value;

        SetValue();

        OnPropertyChanged("PartTwo");
      }
    }

    private void SetValue()
    {
      _settingValue = true;

      // Both parts must be blank for Value to be null; otherwise each part is written as it
      // stands, so PartOne "01234" with an empty PartTwo gives "01234-".
      if (string.IsNullOrEmpty(_partOne) && string.IsNullOrEmpty(_partTwo))
      {
        Value = null;
      }
      else
      {
        Value = string.Format("{0}-{1}", _partOne, _partTwo);
      }

      _settingValue = false;
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      // Copying the handler to a local means a subscriber removed after the null check can't cause
      // a call on null.
      var handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion
  }
}
