/*
 * Edits a postcode in two text boxes and exposes it as one string Value, with the parts joined by
 * a hyphen and bound two-way by default. Setting PartOne or PartTwo rebuilds Value through
 * SetValue. A Value set from outside is split on the hyphen back into the parts by
 * PropertyChangedCallback. The _settingValue flag marks a rebuild, so clearing both boxes doesn't
 * reset the parts to null.
 */
using DorraBex.Framework.Validation.Attributes;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DorraBex.Utilities;

namespace DorraBex.Views.CustomControls
{
  /// <summary>
  /// Interaction logic for PostCode.xaml
  /// </summary>
  public partial class PostCode : INotifyPropertyChanged
  {
    private string _partOne;
    private string _partTwo;
    /// <summary>
    /// True only while SetValue assigns Value, so the callback can tell a rebuild from the parts
    /// apart from an outside change.
    /// </summary>
    private bool _settingValue;

    internal static class RegEx
    {
      internal static class PostCode
      {
        internal const string AllowedChars = @"[a-zA-Z0-9\-]+";

        internal const string PartOne = @"([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)";

        internal const string PartTwo = @"\d{1}[^CIKMOV0-9]{2}";

        internal const string FullValidation = @"^([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)-\d{1}[^CIKMOV0-9]{2}$";
      }
    }

    public PostCode()
    {
      InitializeComponent();

      this.LayoutRoot.DataContext = this;

      this.Loaded += OnLoaded;

      this.Focusable = true;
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
      "Value", typeof(string), typeof(PostCode), new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PropertyChangedCallback));

    private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      var postCode = dependencyObject as PostCode;

      if (postCode == null)
      {
        throw new InvalidOperationException("Control is not a PostCode");
      }

      var newValue = dependencyPropertyChangedEventArgs.NewValue as string;

      // An empty value from outside clears both parts; during a rebuild this is skipped, so the
      // boxes keep whatever blank text the user left.
      if (string.IsNullOrEmpty(newValue))
      {
        if (!postCode._settingValue)
        {
          postCode._partOne = null;
          postCode._partTwo = null;
        }
      }
      else
      {
        var postCodeParts = newValue.Split('-');

        // "SW1A-1AA" gives the parts "SW1A" and "1AA". A value with no hyphen, or with more than
        // one, leaves the stored parts unchanged, but both notifications still fire.
        if (postCodeParts.Length == 2)
        {
          postCode._partOne = postCodeParts[0];
          postCode._partTwo = postCodeParts[1];
        }
      }

      postCode.OnPropertyChanged("PartOne");
      postCode.OnPropertyChanged("PartTwo");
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

    [Length(4)]
    [CapitaliseAllLetters]
    [RegEx(RegEx.PostCode.AllowedChars, RegEx.PostCode.PartOne, "The PostCode is invalid")]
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

    [Length(3)]
    [CapitaliseAllLetters]
    [RegEx(RegEx.PostCode.AllowedChars, RegEx.PostCode.PartTwo, "The PostCode is invalid")]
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

      // Value becomes null only when both parts are blank; one blank part still gives a hyphenated
      // value such as "SW1A-".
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

    /// <summary>
    /// The handler is copied to a local first, so a subscriber removed between the null check and
    /// the call can't leave it null.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      var handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion

    private void PartOne_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
    {
      // Moves on to the second box once the first holds four characters, the same 4 used in its
      // Length attribute.
      if (PartOne != null && PartOne.Length == 4)
      {
        PartTwoTextBox.Focus();
      }
    }
  }
}
