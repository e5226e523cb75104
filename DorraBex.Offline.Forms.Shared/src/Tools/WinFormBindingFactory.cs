using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Reflection;
using System.Collections.ObjectModel;

using Microsoft.CSharp.RuntimeBinder;

using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;
using NumberUtils = DorraBex.Utilities.NumberUtils;
using DorraBex.Client.Utilities;
using DorraBex.Framework.Utility;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Offline.Forms.Shared.Properties;

namespace DorraBex.Offline.Forms.Shared.Tools
{
	public static class WinFormBindingFactory
	{
		/// <summary> 
		/// Sets up a 2-way mvvm pattern linking a windows forms control with a Model. 
		/// </summary>
        public static WinFormBindingProxy<T> Create<T>(System.Windows.Forms.ErrorProvider errorProvider, System.Windows.Forms.Control control, object dataContext, Expression<Func<T>> bindingExpressionPath, params System.Windows.Forms.Control[] relatedControls)
        {
			// Extract the path string & the property info from the bindingExpressionPath linq expression.
			var bindingExpressionPathString = StringUtils.StringFrom.Expr(bindingExpressionPath);
            // A lambda like () => model.Count, where Count is an int, may arrive wrapped in a
            // Convert node, so the member is taken from inside the UnaryExpression.
            var memberExpression = bindingExpressionPath.Body is UnaryExpression ? ((UnaryExpression)bindingExpressionPath.Body).Operand as MemberExpression : bindingExpressionPath.Body as MemberExpression;
			
			// A method call or a constant is not a member access, so no property name can be taken
			// from it.
			if (memberExpression == null)
				throw new NullReferenceException("The bindingExpressionPath '" + bindingExpressionPathString + "' cannot be interpreted.");
			
			var propertyName = memberExpression.Member.Name;
			// This is the type that declares the property, such as the model type in () =>
			// model.Name. It is checked below for a matching "Visible" property.
			Type bindingExpressionType = memberExpression.Expression.Type;
			
			// The proxy is built before the control is touched, so Configure, Update and Bind all
			// read the same resolved source and value.
			WinFormBindingProxy<T> proxy = WinFormBindingProxy<T>.Create(errorProvider, control, relatedControls, propertyName, bindingExpressionType, bindingExpressionPathString, dataContext);
			// Errors are shown at once, so an invalid starting value is flagged before the user
			// edits anything.
			proxy.UpdateErrors();
			
			// The dynamic casts pick the overload for the control's runtime type. If no overload
			// takes that control type, the call fails at runtime, not at compile time.
			try
			{		
				// Decorate the control with information:
				WinFormControlConfigure.Configure((dynamic)control, proxy);
	
				// Set the control to the data contexts current value.
				WinFormControlUpdate.Update(proxy.BindingExpression.ResolvedSource, (dynamic)control, proxy.Value, propertyName);
				
				// Wire up target to source.
				WinFormControlBind.Bind(proxy.BindingExpression.ResolvedSource, (dynamic)control, proxy, propertyName);
			}
			catch (RuntimeBinderException winFormBinderException)
			{
				// The original binder exception is kept as the inner exception so the missing
				// overload can still be traced.
				throw new RuntimeBinderException("Couldn't identify the correct method to call. Has a new control type been added that hasn't been implemented yet?", winFormBinderException);
			}
	
			// If a property exists on the bindingExpressionType named the same as the BindingExpressionName with the suffix Visible. eg InstanceNamePropertyVisible then
			// it is assumed that there is a visibility filter to apply.
			if (bindingExpressionType.GetProperty(propertyName + "Visible") != null)
			{
				// The visibility is applied once here because the OneWay binding below only pushes
				// later changes through the proxy.
				control.Visible = proxy.Visible;

				foreach (System.Windows.Forms.Control ctrl in relatedControls)
					ctrl.Visible = proxy.Visible;

				// The path is the bound path with "Visible" added. For example "Order.Discount"
				// binds to "Order.DiscountVisible".
				System.Windows.Data.BindingOperations.SetBinding(proxy, WinFormBindingProxy<T>.VisibleProperty, new System.Windows.Data.Binding(bindingExpressionPathString + "Visible") { Mode = System.Windows.Data.BindingMode.OneWay });
			}

			return proxy;
        }

		/// <summary>
		/// Indentifies the given properties bound list and retrieves a list of key, value pairs where the key is the enum value and the value is the enum description.
		/// </summary>
        internal static IList<KeyValuePair<string, string>> GetBindableList(object dataContext, string boundPropertyName)
        {
			// The property must be reachable from dataContext by this path. A missing path is not
			// checked for here.
			var boundProperty = dataContext.GetPropertyFromPath(boundPropertyName);

			var boundPropertyType = boundProperty.PropertyType;

			// A plain enum property is listed directly. Other non-generic property types return
			// null and not a list. Callers that enumerate the result must handle that null.
			if (boundPropertyType.IsGenericType == false)
                return boundPropertyType.IsEnum ? DorraBex.Utilities.EnumHelpers.GetBindableList(boundPropertyType).ToList() : null;

			// For a Nullable<SomeEnum> property the first generic argument is the enum itself.
			var underlyingGenericType = boundPropertyType.GetGenericArguments()[0];

			if (underlyingGenericType.IsEnum == false)
				return null;

			return DorraBex.Utilities.EnumHelpers.GetBindableList(underlyingGenericType).ToList();
		}
	}

	/// <summary>
	/// Holds one Bind overload per control type. The dynamic call in Create picks among them, so
	/// every supported control needs a matching Bind, Configure and Update.
	/// </summary>
	internal class WinFormControlBind
	{
		internal static void Bind<T>(object dataContext, System.Windows.Forms.TextBox winFormTextBox, WinFormBindingProxy<T> proxy, string propertyName)
		{	
			// Attach the textbox filter responsible for applying validation so as to not permit further keydowns if no new valid input is produced.
			var textBox = new WinFormTextBoxFilter(winFormTextBox, proxy.BindingExpression);

			// If the typeof(T) is not a reference type and its not a nullable value then throw exception.
			var underlyingTType = Nullable.GetUnderlyingType(typeof(T));
			// An int property is rejected, while int? and string are accepted. An empty text box
			// has to map to null, and a non-nullable value type cannot hold null.
			if (typeof(T).IsValueType && underlyingTType == null)
				throw new InvalidOperationException("The binding for property '" + propertyName + "' cannot be set since it must be a reference type or Nullable<>");

			// Normalising happens on Validated, which runs after focus leaves. This keeps the text
			// from being reformatted while the user is still typing.
			winFormTextBox.Validated += new EventHandler((object sender, EventArgs args) =>
			{
				var reflectionProperty = FilteringHelpers.GetPassthroughModelPropertyInfo(proxy.BindingExpression.ResolvedSource, proxy.BindingExpression.ResolvedSourcePropertyName);

				// If its not a passthrough model then that means we don't have a parent model being controlled so we shouldn't be performing validations or filtering. 
				// we simply let the control/view handle that themselves.
				var model = proxy.BindingExpression.ResolvedSource as IPassthroughModelProvider;
				// If this check did not return first, passthroughModel would not exist for the
				// precision and normalisation steps below.
				if (model == null)
					return;

				var passthroughModel = model.GetModelFromPropertyName(proxy.BindingExpression.ResolvedSourcePropertyName);
				var textBoxContent = textBox.Text;

				// a) If we are a decimal then check precision attributes.
				if (reflectionProperty.PropertyType == typeof(decimal?))
					textBoxContent = ExpandDecimalPrecision(reflectionProperty, passthroughModel, textBox.Text);

				// b) Normalise the textbox content based off its property typed value. Eg only permit 1 decimal per type etc.
				textBoxContent = NormaliseTextBoxContent(reflectionProperty.PropertyType, textBoxContent);

				// The write happens only on a real change, because each Text assignment raises
				// TextChanged and pushes the value to the model again.
				if (textBox.Text != textBoxContent)
					textBox.Text = textBoxContent;

			});

			winFormTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler((sender, args) =>
			{
				// Editing and caret keys always pass, even though they add no character that the
				// filter could check.
				var permittedKeystrokes = new List<System.Windows.Forms.Keys>() { System.Windows.Forms.Keys.Back, System.Windows.Forms.Keys.Delete, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Right };
				// Ctrl+A, Ctrl+X, Ctrl+C and Ctrl+V pass so that select-all and the clipboard keep
				// working. A pasted value is still normalised on Validated.
				var permittedControlKeystrokes = new List<System.Windows.Forms.Keys>() { System.Windows.Forms.Keys.A, System.Windows.Forms.Keys.X, System.Windows.Forms.Keys.C, System.Windows.Forms.Keys.V };

				if (permittedKeystrokes.Contains(args.KeyCode) || (args.Control && permittedControlKeystrokes.Contains(args.KeyCode)))
					return;

				// a) Filter keystrokes before processing the event so we don't perform validation.
				args.SuppressKeyPress = FilteringHelpers.NewTextIsInvalid(textBox, FilteringHelpers.KeyCodeToUnicode(args.KeyCode));
			});

			// Each text change is written through the proxy's Value property, so the model follows
			// every keystroke that the filter lets through.
			winFormTextBox.TextChanged += new EventHandler((sender, args) =>
			{
				// "Value"
				var proxyPropertyInfo = proxy.GetType().GetProperty(StringUtils.StringFrom.Expr(() => proxy.Value));
				ValueTransfer.SetModelValue(proxyPropertyInfo, proxy, textBox.Text);
			});
		}

		internal static void Bind<T>(object dataContext, System.Windows.Forms.Label label, WinFormBindingProxy<T> proxy, string propertyName)
		{

		}

		internal static void Bind<T>(object dataContext, YesNo yesNo, WinFormBindingProxy<T> proxy, string propertyName)
		{
            yesNo.YesClicked += new YesNo.Clicked(() =>
            {
                // This cast succeeds only when T is bool or bool?. Binding a YesNo to any other
                // type throws here at click time.
                T yes = (T)((object)true);
                // The value is set only on a change, to avoid a needless write back to the model.
                // When proxy.Value is null, this Equals call throws.
                if (!proxy.Value.Equals(yes))
                    proxy.Value = yes;
            });

            yesNo.NoClicked += new YesNo.Clicked(() =>
            {
                T no = (T)((object)false);
                if (!proxy.Value.Equals(no))
                    proxy.Value = no;
            });
        }

		internal static void Bind<T>(object dataContext, System.Windows.Forms.FlowLayoutPanel flowLayoutPanel, WinFormBindingProxy<T> proxy, string propertyName)
		{
            // For each of the panels controls apply an event handler to the control (in this case a radio button) that updates its value to the proxy
            // should the panels radio button be selected.
            var bindableList = WinFormBindingFactory.GetBindableList(dataContext, propertyName);

			foreach (var bind in bindableList)
			{
				var enumName = bind.Key;
				// Each radio button is found by the enum key it was named after in
				// CreateRadioButtons.
				var ctrls = flowLayoutPanel.Controls.Find(enumName, true);
				var radioButton = (System.Windows.Forms.RadioButton)ctrls[0];

				radioButton.Click += new EventHandler((sender, args) =>
				{
                    // For a Nullable<SomeEnum> property, Enum.Parse needs the enum type itself and
                    // not the Nullable wrapper.
                    var nullableUnderlyingType = typeof(T).IsNullableEnum() ? typeof(T).GetGenericArguments()[0] : typeof(T);
                    var enumValue = Enum.Parse(nullableUnderlyingType, enumName);
                    if (!proxy.Value.Equals(enumValue))
                        proxy.Value = (T)enumValue;
				});
			}
		}

		internal static void Bind<T>(object dataContext, System.Windows.Forms.ComboBox comboBox, WinFormBindingProxy<T> proxy, string propertyName)
		{
			comboBox.SelectedIndexChanged += (sender, args) =>
			{
				// This lets the proxy fill or reset the list without the change echoing back into
				// the model.
				if (proxy.SuppressControlEvents)
					return;
                
				// if the selected value is null but the proxies value isn't set the proxy value to null
				if (comboBox.SelectedValue == null && proxy.Value != null)
				{
					proxy.Value = default(T);
					return;
				}

				// For Nullable<int> this gives int, so Convert.ChangeType targets the inner type.
				var proxyType = typeof(T).IsGenericType ? typeof(T).GetGenericArguments()[0] : typeof(T);

				var castValue = comboBox.SelectedValue == null ? null :
								proxyType.IsEnum ? Enum.Parse(proxyType, comboBox.SelectedValue.ToString()) :
								(T)Convert.ChangeType(comboBox.SelectedValue, proxyType);

				// Else if value is not equal set it.
				if (!object.Equals(proxy.Value, castValue))
					proxy.Value = (T)castValue;
			};
		}

		internal static void Bind<T>(object dataContext, DateFields dateFields, WinFormBindingProxy<T> proxy, string propertyName)
		{
			dateFields.DateChanged += (() =>
			{
				object newDateTimeValue = dateFields.GetDate();

				if (!object.Equals(proxy.Value, newDateTimeValue))
					proxy.Value = (T)newDateTimeValue;
			});
		}

		/// <summary>
		/// A decimal?, int? or uint? property has its text re-rendered through its parsed value,
		/// which drops stray characters. Text for any other type is returned unchanged.
		/// </summary>
		static string NormaliseTextBoxContent(Type contentType, string textContent)
		{
			var content = textContent;

			if (contentType == typeof(decimal?))
				content = StringUtils.StringAs.Decimal(textContent).ToString();
			else if (contentType == typeof(int?))
				content = StringUtils.StringAs.Int(textContent).ToString();
			else if (contentType == typeof(uint?))
				content = StringUtils.StringAs.Uint(textContent).ToString();

			return content;
		}

		static string ExpandDecimalPrecision(PropertyInfo property, object model, string value)
		{
			if (String.IsNullOrEmpty(value))
				return value;

			var precisionAttribute = property.GetCustomAttribute<DecimalPrecisionAttribute>();

			// Zeros are padded only when the text has no '.' yet. With a precision of 2, the text
			// "5" becomes "5.00".
			if (precisionAttribute != null && precisionAttribute.Precision > 0 && value.Contains('.') == false)
			{
				var modelValue = (decimal?)property.GetValue(model);
				// When the model value already has full precision, it is first reset to the parsed
				// whole number, so the padded text and the model start from the same value.
				if (modelValue != null && NumberUtils.DecimalExtensions.Precision(modelValue) == precisionAttribute.Precision)
					property.SetValue(model, StringUtils.StringAs.Decimal(value));

				value += "." + new string('0', precisionAttribute.Precision);
			}

			return value;
		}
	}

	/// <summary>
	/// Configure runs before Update and Bind, so a combo box list or a radio group exists before
	/// any value is selected in it.
	/// </summary>
	internal class WinFormControlConfigure
	{
		// Configure TextBox.
		internal static void Configure<T>(System.Windows.Forms.TextBox winFormTextBox, WinFormBindingProxy<T> proxy)
		{
		}

		// Configure Label.
		internal static void Configure<T>(System.Windows.Forms.Label label, WinFormBindingProxy<T> proxy)
		{

		}

		// Configure YesNo.
		internal static void Configure<T>(YesNo yesNo, WinFormBindingProxy<T> proxy)
		{

		}

		// Configure DateFields.
		internal static void Configure<T>(DateFields dateFields, WinFormBindingProxy<T> proxy)
		{

		}

		// Create FlowLayoutPanel children. eg a RadioButton group. 
		internal static void Configure<T>(System.Windows.Forms.FlowLayoutPanel flowLayoutPanel, WinFormBindingProxy<T> proxy)
		{
			CreateRadioButtons<T>(flowLayoutPanel, proxy);
		}

		// Create ComboBox ItemSource.
		internal static void Configure<T>(System.Windows.Forms.ComboBox comboBox, WinFormBindingProxy<T> proxy)
		{
			AssignItemSource<T>(comboBox, proxy);
		}

		private static void AssignItemSource<T>(System.Windows.Forms.ComboBox control, WinFormBindingProxy<T> proxy)
		{
			// Each object in the a combobox DataSource collection must have properties DisplayMember, ValueMember, to successfully bind a assigned collection and display the values.
			control.DisplayMember = "Value";
			control.ValueMember = "Key";

			// A leading entry with a null key and empty text lets the combo box show and select
			// "no value".
			var comboBoxSource = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>(null, "") };
			
			var resolvedSource = proxy.BindingExpression.ResolvedSource;
			// A property named after the bound one with the suffix "ItemSource" supplies the
			// options in place of the enum values. For example "Region" uses "RegionItemSource".
			var listProperty = resolvedSource.GetPropertyFromPath(proxy.PropertyName + "ItemSource");

			if (listProperty != null)
			{
				// An observable source is assigned directly, with no blank first entry, so any "no
				// value" entry has to come from the collection itself.
				if (typeof(ObservableCollection<KeyValuePair<string, string>>).IsAssignableFrom(listProperty.PropertyType))
				{
					var dynamicItems = (ObservableCollection<KeyValuePair<string, string>>)listProperty.GetValue(resolvedSource);

					UpdateItemSource(control, proxy, dynamicItems);

					return;
				}

				comboBoxSource.AddRange((IEnumerable<KeyValuePair<string, string>>)listProperty.GetValue(resolvedSource));
				control.DataSource = comboBoxSource;
			}
			else
			{
				comboBoxSource.AddRange(WinFormBindingFactory.GetBindableList(resolvedSource, proxy.PropertyName));
				control.DataSource = comboBoxSource;
			}
		}

		private static void UpdateItemSource<T>(System.Windows.Forms.ComboBox control, WinFormBindingProxy<T> proxy, ObservableCollection<KeyValuePair<string, string>> itemListCollection)
		{
			// Clearing DataSource first makes the combo box rebind even when the same collection
			// instance is assigned again.
			control.DataSource = null;
			control.DataSource = itemListCollection;
			control.DisplayMember = "Value";
			control.ValueMember = "Key";

			var dataPropertyInfo = proxy.BindingExpression.ResolvedSource.GetPropertyFromPath(proxy.PropertyName);
			var dataValue = dataPropertyInfo.GetValue(proxy.BindingExpression.ResolvedSource);
			var selectedKey = dataValue?.ToString();

			if (itemListCollection.Any(i => i.Key == selectedKey))
			{
				control.SelectedItem = itemListCollection.FirstOrDefault(i => i.Key == dataValue?.ToString());
			}
			else
			{
				// If the current model value is not among the options, both the selection and the
				// model are cleared, so the model never holds a value the list cannot show.
				control.SelectedItem = null;
				dataPropertyInfo.SetValue(proxy.BindingExpression.ResolvedSource, null);
			}
		}

		private static void CreateRadioButtons<T>(System.Windows.Forms.FlowLayoutPanel container, WinFormBindingProxy<T> proxy)
		{ 
			// An empty panel gets one radio button per enum value. A panel laid out in the
			// designer is only checked, not rebuilt.
			if (container.Controls.Count == 0)
			{
				var availableEnumKeyValues = WinFormBindingFactory.GetBindableList(proxy.BindingExpression.ResolvedSource, proxy.PropertyName);

				foreach (var item in availableEnumKeyValues)
				{
					var uniqueName = item.Key;

					// The button name is the enum key. Bind and Update later find each button by
					// that name.
					System.Windows.Forms.RadioButton ctrl = new System.Windows.Forms.RadioButton()
					{
						Margin = new System.Windows.Forms.Padding(0),
						AutoSize = true,
						Text = item.Value,
						Name = uniqueName
					};

					container.Controls.Add(ctrl);
				}
			}
		    else
			{
				// Perform validation that the names in the container exist in the bindable list.
				var availableEnumKeyValues = WinFormBindingFactory.GetBindableList(proxy.BindingExpression.ResolvedSource, proxy.PropertyName);

				foreach (var item in availableEnumKeyValues)
				{
					var uniqueName = item.Key;
					// Assumption: If a layout panel already has controls, then we're expecting a subset, maybe all of the available controls, this code
			        // ignores any controls created outside of these auto generated all which euqals the 'available controls' and merely checks that they exist.
			        var ctrls = container.Controls.Find(uniqueName, true);
					// Each enum key must match exactly one control, and that control must be a
					// RadioButton. Otherwise the casts in Bind and Update would fail later.
					if (ctrls.Length != 1 || ctrls[0] is System.Windows.Forms.RadioButton == false)
						throw new System.InvalidOperationException("Tried looking for a RadioButton with name '" + uniqueName + "' in the FlowLayoutPanel container but either couldn't find one, there was more than 1 match or the matching control was not a RadioButton.");
				}
			}
		}
	}

	internal static class WinFormControlUpdate
	{
		internal static void Update(object dataContext, System.Windows.Forms.TextBox textBox, object newValue, string propertyName)
		{
			// Don't update the textBox while it has the focus
			if (textBox.Focused)
				return;

			// A null model value clears the box, so the text never shows a null rendered as text.
			if (newValue == null)
			{
				if (String.IsNullOrEmpty(textBox.Text) == false)
					textBox.Text = String.Empty;
			}
			else if (textBox.Text != newValue.ToString())
			{
				textBox.Text = newValue.ToString();
			}	
		}

		internal static void Update(object dataContext, YesNo yesNo, object newValue, string propertyName)
		{
			if (newValue == null)
			{
				yesNo.YesChecked = false;
				yesNo.NoChecked = false;
				return;
			}

			// Only the side matching the value is set. The other side is left for the YesNo
			// control to clear.
			if ((bool)newValue == true)
				yesNo.YesChecked = true;
			else
				yesNo.NoChecked = true;
		}

		internal static void Update(object dataContext, System.Windows.Forms.FlowLayoutPanel panel, object enumName, string propertyName)
		{
            if (enumName == null)
			{
				var bindableList = WinFormBindingFactory.GetBindableList(dataContext, propertyName);
				foreach (var bind in bindableList)
				{
					var radioButtons = panel.Controls.Find(bind.Key, true);
					var radio = (System.Windows.Forms.RadioButton)radioButtons[0];
					radio.Checked = false;
				}

				return;
			}

			var control = panel.Controls.Find(enumName.ToString(), true);
			// Select on a RadioButton also checks it, which unchecks the others in the same panel.
			control[0].Select();
		}

		internal static void Update(object dataContext, System.Windows.Forms.ComboBox comboBox, object enumName, string propertyName)
		{
			if (enumName == null)
			{
				// An index of -1 clears the selection, which then raises SelectedIndexChanged with
				// a null SelectedValue.
				comboBox.SelectedIndex = -1;
				return;
			}

			if ((string)comboBox.SelectedValue != enumName.ToString())
				comboBox.SelectedValue = enumName.ToString();
		}

		internal static void Update(object dataContext, System.Windows.Forms.Label label, object newValue, string propertyName)
		{
			// A label accepts only string values. Any other type of value throws on this cast.
			if (label.Text != (string)newValue)
				label.Text = (string)newValue;
		}

		internal static void Update(object dataContext, DateFields dateFields, object newValue, string propertyName)
		{
			// We make this a value type vs a reference type to protect against the null value.
			var nullProtectedDateTime = newValue == null ? DateTime.MinValue : (DateTime)newValue;
			// DateTime.MinValue stands for "no date", so a null value and a cleared date field
			// count as equal.
			if (nullProtectedDateTime != dateFields.GetDate())
			{
				dateFields.SetDate(nullProtectedDateTime);
			}
		}
	}
}
