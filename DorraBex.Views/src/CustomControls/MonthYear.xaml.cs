/*
 * Lets a user type a month and a year into two text boxes and exposes them as one nullable
 * DateTime Value, bound two-way by default. Editing MonthPart or YearPart rebuilds Value through
 * CombineUserInputDateParts. A Value set from outside is split back into the parts by
 * PropertyChangedCallback, and _preventLocalValuePropertyChangeEvent keeps the two paths from
 * feeding each other. Value is null when both parts are blank, InvalidDate when they don't form a
 * real month, and otherwise the first day of that month.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;

namespace DorraBex.Views.CustomControls
{
  public partial class MonthYear : INotifyPropertyChanged
  {
    /// <summary>
    /// Marks parts that were entered but don't make a valid month and year, as distinct from null,
    /// which means nothing was entered.
    /// </summary>
    public static readonly DateTime InvalidDate = DateTime.MinValue;

    /// <summary>
    /// True only inside CombineUserInputDateParts, so the callback leaves the user's partial text
    /// alone instead of rewriting it from the value just built.
    /// </summary>
    private bool _preventLocalValuePropertyChangeEvent;
    private string _monthPart;
    private string _yearPart;

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
      "Value", typeof(DateTime?), typeof(MonthYear), new FrameworkPropertyMetadata(
        default(DateTime?),
        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
        PropertyChangedCallback));

    public MonthYear()
    {
      InitializeComponent();

      LayoutRoot.DataContext = this;

      Loaded += OnLoaded;

      Focusable = true;
      // Only focus given to the control itself, not to one of its text boxes, is passed on to the
      // month box.
      GotFocus += (sender, args) =>
                  {
                    if (Equals(args.OriginalSource, this))
                    {
                      Keyboard.Focus(MonthTextBox);
                    }
                  };
    }

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      if (ControlBehaviour.IsDesignMode())
      {
        return;
      }

      ControlBehaviour.ApplyConventions(this, ValueProperty);
    }

    /// <summary>
    /// An outside value of 15 March 2021 sets the parts to "03" and "2021". InvalidDate sets both
    /// parts to null, and a null value sets both to empty strings.
    /// </summary>
    private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs )
    {
      var monthYear = dependencyObject as MonthYear;

      if (monthYear._preventLocalValuePropertyChangeEvent)
      {
        return;
      }

      var newValue = dependencyPropertyChangedEventArgs.NewValue as DateTime?;

      if (newValue.HasValue)
      {
        if (newValue.Value == InvalidDate)
        {
          monthYear._monthPart = null;
          monthYear._yearPart = null;
        }
        else
        {
          monthYear._monthPart = newValue.Value.Month.ToString("D2");
          monthYear._yearPart = newValue.Value.Year.ToString();
        }
      }
      else
      {
        monthYear._monthPart = string.Empty;
        monthYear._yearPart = string.Empty;
      }

      monthYear.OnPropertyChanged("MonthPart");
      monthYear.OnPropertyChanged("YearPart");
    }

    public DateTime? Value
    {
      get { return (DateTime?)GetValue(ValueProperty); }
      set
      {
        if (Value == value)
        {
          return;
        }

        SetValue(ValueProperty, value);
      }
    }

    [RegEx(@"(\d){1,2}", "Incorrect format")]
    public string MonthPart
    {
      get { return _monthPart; }
      set
      {
        if(_monthPart == value)
        {
          return;
        }

        _monthPart = value;

        CombineUserInputDateParts();

        OnPropertyChanged("MonthPart");
      }
    }

    [RegEx(@"(\d){1,4}", "Incorrect format")]
    public string YearPart
    {
      get { return _yearPart; }
      set
      {
        if (_yearPart == value)
        {
          return;
        }

        _yearPart = value;

        CombineUserInputDateParts();

        OnPropertyChanged("YearPart");
      }
    }

    private void CombineUserInputDateParts()
    {
      // Set before Value is assigned, because the assignment runs the callback at once; without
      // it, typing "1" would turn into "01" and an invalid entry would wipe both boxes.
      _preventLocalValuePropertyChangeEvent = true;

      if (string.IsNullOrWhiteSpace(_monthPart) && string.IsNullOrWhiteSpace(_yearPart))
      {
        Value = null;
      }
      else if(IsValidDate(_yearPart, _monthPart, "01"))
      {
        // The day is fixed at 1, so month "3" and year "2021" give 1 March 2021; IsValidDate has
        // already confirmed both numbers parse and are in range.
        Value = new DateTime(Convert.ToInt32(_yearPart), Convert.ToInt32(_monthPart), 1);
      }
      else
      {
        Value = InvalidDate;
      }

      _preventLocalValuePropertyChangeEvent = false;
    }

    public bool IsValidDate(string yearText, string monthText, string dayText)
    {
      int year, month, day;

      if (!int.TryParse(yearText, out year) || !int.TryParse(monthText, out month) || !int.TryParse(dayText, out day))
      {
        return false;
      }

      // Keeps the year within what DateTime accepts, so DaysInMonth below receives arguments it
      // can handle.
      if (year < 1 || year > 9999)
      {
        return false;
      }

      if (month < 1 || month > 12)
      {
        return  false;
      }

      if (day < 1 || day > DateTime.DaysInMonth(year, month))
      {
        return false;
      }

      return true;
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      var handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion

    private void MonthTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
    {
      if (MonthTextBox.Text.Length == 2)
      {
        YearTextBox.Focus();
      }
    }

    private void MonthTextBox_OnLostFocus(object sender, RoutedEventArgs e)
    {
      short month;
      // On leaving the box, a number is padded to two digits ("3" becomes "03"), empty text stays
      // empty, and text that isn't a number is kept as typed.
      MonthPart = string.IsNullOrEmpty(MonthPart) ? string.Empty : short.TryParse(MonthPart, out month) ? month.ToString("D2") : MonthPart;
    }
  }
}
