using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using DorraBex.Client.ClientViewModels.Screens.Shared;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Events;
using DorraBex.ViewModels.AttachedProperties;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    ///     A form field for use when building up forms - it consists of a label and a control (bound to the field) - it
    ///     ensures the label and fields line up
    /// </summary>
    public class FormField : Panel, IDisposable
    {
        private Style _defaultLabelStyle;
        private Style _defaultControlAlignmentStyle;
        private SubscriptionToken _locationToken;
        private Popup _popup;

        /// <summary>
        ///     Default constructor
        /// </summary>
        public FormField()
        {
            ControlBehaviour.InitialiseApplication();

            // The popup is added first so it is already a child when CreateLabel looks for it on
            // load; GetChildControls skips it, so it never counts as the field's control.
            Children.Add(new Popup());
            Loaded += OnLoaded;
            // Unloading detaches the popup handlers and clears _popup, so a later location event
            // does nothing for this field.
            Unloaded += (sender, args) => Unsubscribe();
        }

        ~FormField()
        {
            Unsubscribe();
        }

        /// <summary>
        ///     Detaches the popup event handlers when the control is unloaded
        /// </summary>
        private void Unsubscribe()
        {
            if (_popup != null)
            {
                _popup.Opened -= PopupOnOpened;
                _popup.Closed -= PopupOnClosed;
                _popup = null;
            }
        }

        /// <summary>
        ///     Dynamically creates the autolabel element once the control is loaded (because it's binding to the label magically
        ///     appears).
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            CreateLabel();
        }

        /// <summary>
        ///     The default style used for labels
        /// </summary>
        private Style DefaultLabelStyle => _defaultLabelStyle ??
                                           (_defaultLabelStyle = Application.Current.FindResource("AutoLabelStyle") as Style);

        private Style DefaultControlAlignmentStyle => _defaultControlAlignmentStyle ??
                                                      (_defaultControlAlignmentStyle =
                                                          Application.Current.FindResource("DefaultControlAlignmentStyle") as Style);

        /// <summary>
        ///     Constructs and attaches label to the supplied textbox
        /// </summary>
        private void CreateLabel()
        {
            FrameworkElement label;
            FrameworkElement child;

            GetChildControls(out label, out child);

            if (label == null)
            {
                // Create label and bind to the 'Label' property of the field
                label = new TextBlock
                {
                    Name = "AutoLabel",
                    Style = DefaultLabelStyle
                };
                var binding = new Binding
                {
                    Source = this,
                    Path = new PropertyPath("Label")
                };

                label.SetBinding(TextBlock.TextProperty, binding);
                Children.Add(label);
            }

            // Bind the label's 'Visible' to that of the textboxes
            if (child != null)
            {
                var binding = new Binding
                {
                    Source = child,
                    Path = new PropertyPath("Visibility"),
                    Mode = BindingMode.OneWay
                };
                SetBinding(VisibilityProperty, binding);

                //Only add the CI type control at runtime. This is essential becuase at design time any errors in
                //The popup will cause control to fail to open in Kaxaml, Visaul Studio etc.
                //Not know why, but adding it only at runtime as opposed to design time stops this happening.
                if (ControlBehaviour.IsDesignMode())
                {
                    return;
                }

                var ciTextBinding = new MultiBinding
                {
                    Converter = new Converters.FormFieldControlToCITextConverter(),
                    Mode = BindingMode.OneWay
                };
                ciTextBinding.Bindings.Add(new Binding
                {
                    Source = child,
                    Path = new PropertyPath(ContextualInformation.IdProperty)
                });
                ciTextBinding.Bindings.Add(new Binding
                {
                    Source = child,
                    Path = new PropertyPath(ContextualInformation.FormTypeProperty)
                });
                ciTextBinding.Bindings.Add(new Binding
                {
                    Source = child,
                    Path = new PropertyPath(ContextualInformation.IllustrationTypeProperty)
                });

                var screenText = new ScreenText
                {
                    Name = "ScreenText"
                };
                screenText.SetBinding(ScreenText.RtfProperty, ciTextBinding);

                // Only the popup added in the constructor is expected here; if none is found, the
                // label and visibility bindings still apply but no contextual help is shown.
                _popup = Children.OfType<Popup>().FirstOrDefault();
                if (_popup != null)
                {
                    var isOpenBinding = new MultiBinding
                    {
                        Converter = new Converters.CIPopupIsOpenConverter(),
                        Mode = BindingMode.OneWay
                    };
                    isOpenBinding.Bindings.Add(new Binding
                    {
                        Source = child,
                        Path = new PropertyPath("IsKeyboardFocusWithin"),
                        Mode = BindingMode.OneWay
                    });
                    isOpenBinding.Bindings.Add(new Binding
                    {
                        Source = screenText,
                        Path = new PropertyPath("Rtf"),
                        Mode = BindingMode.OneWay
                    });

                    _popup.PlacementTarget = child;
                    // Combo boxes open a drop-down below themselves, so their help popup is placed
                    // at the mouse point rather than below the control.
                    _popup.Placement = (child is ComboBox) ? PlacementMode.MousePoint : PlacementMode.Bottom;
                    _popup.AllowsTransparency = true;
                    _popup.Child = new CIPopup(screenText);
                    // The converter decides from the child's keyboard focus and the resolved RTF
                    // text whether the popup is open, so focus moving in or out of the child opens
                    // or closes it.
                    _popup.SetBinding(Popup.IsOpenProperty, isOpenBinding);
                    _popup.Opened += PopupOnOpened;
                    _popup.Closed += PopupOnClosed;
                }
            }
        }

        /// <summary>
        ///     Where there is a populated CI type, this establishes the basis on which we can subscribe to window location change
        ///     requests
        /// </summary>
        private void PopupOnOpened(object sender, EventArgs eventArgs)
        {
            // This enables us to change the xy of the window to force a screen redraw - 
            // there are ways of doing this automatically when the position is changed in the ViewModel
            // but these conflict with the current setup for the child window positioning
            _locationToken = SystemOptions.ApplicationEvents.Subscribe<WindowLocationChangedEvent>(WindowLocationChanged);
        }

        /// <summary>
        ///     Unsubscribes form "window moved" events as there no long any need for redraw (see window above)
        /// </summary>
        private void PopupOnClosed(object sender, EventArgs eventArgs)
        {
            // Each open subscribes and each close releases that token, so at most one window-move
            // subscription is held while the popup shows.
            SystemOptions.ApplicationEvents.Unsubscribe(_locationToken);
        }

        /// <summary>
        ///     Handles the change the window is moving - see the note above
        /// </summary>
        private void WindowLocationChanged(WindowLocationChangedEvent locationChangedEvent)
        {
            if (_popup == null)
            {
                return;
            }

            // Nudging the offset by one pixel and back leaves the position unchanged but makes the
            // popup re-place itself next to the moved window.
            _popup.HorizontalOffset = _popup.HorizontalOffset + 1;
            _popup.HorizontalOffset = _popup.HorizontalOffset - 1;
        }

        #region Dependency properties

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(FormField));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public static readonly DependencyProperty LabelMarginProperty =
            DependencyProperty.Register("LabelMargin", typeof(double), typeof(FormField), new PropertyMetadata(0.0));

        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double LabelMargin
        {
            get { return (double)GetValue(LabelMarginProperty); }
            set { SetValue(LabelMarginProperty, value); }
        }

        #endregion

        #region Measure and Arrange Methods

        /// <summary>
        ///     Measures the size requirements of the components
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            FrameworkElement label;
            FrameworkElement child;

            GetChildControls(out label, out child);

            // If we're in autosize mode (as opposed to filling a space) we need the control to grow and not overlap other
            // fields  - what we do here is measure the field with an 'unbounded' space to see how big it would like to be
            // We still don't want children to grow in the vertical dimension quite yet.
            if (double.IsPositiveInfinity(constraint.Width))
            {
                // An infinite width would give an infinite desired width, so the width from the
                // previous layout pass is used instead.
                constraint.Width = DesiredSize.Width; // Grab an estimate from the parent before going unbounded (!)
            }

            // DesiredSize includes the margin, so the margin is removed to get the height of the
            // content alone, never below zero.
            var height = Math.Max(0, DesiredSize.Height - Margin.Top - Margin.Bottom);

            var desiredSize = new Size(constraint.Width, height);

            // Where there's a child, measure it's desired width in an unbounded space, but still with a fixed height
            if (child != null)
            {
                // The child gets the width to the right of the label column and unlimited height,
                // so the field grows to fit it.
                var childSize = new Size(Math.Max(0, constraint.Width - LabelMargin), double.PositiveInfinity);
                child.Measure(childSize);


                desiredSize.Height = Math.Max(height, child.DesiredSize.Height);
            }

            if (label != null)
            {
                // Without a child the label may use the full width; otherwise it gets the label
                // column less the child's left margin, e.g. LabelMargin 120 with a left margin of
                // 10 leaves 110, then 106 after the gap below.
                var labelSpace = child == null ? constraint.Width : LabelMargin - child.Margin.Left;
                if (labelSpace >= 4)
                {
                    // A 4-unit gap is kept between label and control, unless the space is already
                    // smaller than that.
                    labelSpace -= 4;
                }

                var labelSize = new Size(labelSpace, double.PositiveInfinity);
                label.Measure(labelSize);

                // Only allow the labels to expand the height of the control if there is no child control - this would mean that there was going to be
                // no space for anything else
                if (child == null)
                {
                    desiredSize.Height = Math.Max(height, label.DesiredSize.Height);
                }
            }

            return desiredSize;
        }

        /// <summary>
        ///     Arranges the children into position - this is tricky because we need to position labels and in many cases only 1/2
        ///     of the label's height (plus some fudge factor) is appropriate for arrangement.
        /// </summary>
        /// <param name="arrangeBounds"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            FrameworkElement label;
            FrameworkElement child;

            GetChildControls(out label, out child);

            if (child != null)
            {
                // The child starts at the label column minus its own left margin, so with that
                // margin added back its content lines up at LabelMargin in every field.
                var childSize = new Rect(LabelMargin - child.Margin.Left,
                    0,
                    arrangeBounds.Width - (LabelMargin - child.Margin.Left),
                    child.DesiredSize.Height);

                // A stretched child with an explicit Width narrower than the space takes the
                // shared alignment from DefaultControlAlignmentStyle, so fixed-width inputs line
                // up alike across forms.
                if (child.Width < arrangeBounds.Width - LabelMargin &&
                    child.HorizontalAlignment == HorizontalAlignment.Stretch)
                {
                    var possibleHorizontalAlignment =
                        DefaultControlAlignmentStyle.Setters.OfType<Setter>()
                            .First(x => x.Property == HorizontalAlignmentProperty);
                    if (possibleHorizontalAlignment != null)
                    {
                        child.HorizontalAlignment = (HorizontalAlignment)possibleHorizontalAlignment.Value;
                    }
                }

                child.Arrange(childSize);
            }

            if (label != null)
            {
                var mustMatchHeight = ((child == null) ? label.ActualHeight : child.ActualHeight);
                // The label is moved by half of its height difference with the child, so their
                // centres line up; e.g. label 20 high and child 30 high gives an offset of +5.
                var offset = (child == null) ? 0 : -(label.DesiredSize.Height - mustMatchHeight) / 2;

                var labelSize = new Rect(0,
                    offset,
                    label.DesiredSize.Width,
                    label.DesiredSize.Height);

                label.Arrange(labelSize);
            }

            return arrangeBounds;
        }

        #endregion

        /// <summary>
        ///     A convenience method to extract child controls from the child's collection
        /// </summary>
        /// <param name="label"></param>
        /// <param name="child"></param>
        private void GetChildControls(out FrameworkElement label, out FrameworkElement child)
        {
            label = null;
            child = null;

            // The named AutoLabel is taken as the label, popups are skipped, and the last other
            // child wins, so a field is meant to hold a single control.
            foreach (FrameworkElement o in Children)
            {
                if (o.Name == "AutoLabel")
                {
                    label = o;
                    continue;
                }
                if (o is Popup)
                {
                    continue;
                }

                child = o;
            }
        }

        /// <summary>
        ///     Detaches the popup event handlers
        /// </summary>
        public void Dispose()
        {
            Unsubscribe();
        }
    }
}
