/*
 * Attaches contextual help popups to a form's controls. The constructor deserialises the list of
 * help items from the component cache and creates one popup that all controls share. Attach
 * creates one binder per matched control, attaches them all and hooks the popup to the form's MDI
 * parent. Detach reverses this and discards the binders, so a later Attach builds them again.
 * Items that match the form but name neither a control on it nor a valid view-model property path
 * are collected in MissingContextualInfoControls and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Framework;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.MarkupConverter;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Forms.Shared.Popup
{
    public class ContextualInfo : IDisposable
    {
        /// <summary>
        /// A static cache shared by every instance. It is built lazily on first use from the types
        /// in IViewModel's assembly that are assignable to IViewModel, keyed by simple type name.
        /// Two such types with the same simple name would make ToDictionary throw.
        /// </summary>
        private static IReadOnlyDictionary<string, Type> _viewModelNamespaces;

        private readonly IList<ContextualInfoBinder> _binders = new List<ContextualInfoBinder>();
        private readonly ContextualInfoPopup _ciPopup;
        private readonly INROForm             _form;
        /// <summary>
        /// Filled once by the constructor and filtered per form in AddMessages.
        /// </summary>
        private IList<ContextualInfoItem>     _controlInformations;
        private bool                          _isAttached;
        /// <summary>
        /// Cleared and refilled on each AddMessages run.
        /// </summary>
        private readonly IList<ContextualInfoItem> _missingContextualInfoControls;

        public ContextualInfo(INROForm form)
        {
            _ciPopup = new ContextualInfoPopup(SystemOptions.ShowControlNamesInContextualInformation);
            _form = form;
            _missingContextualInfoControls = new List<ContextualInfoItem>(0);

            LoadControlInformationFromComponentCache();
        }

        public IEnumerable<ContextualInfoItem> MissingContextualInfoControls
        {
            get { return _missingContextualInfoControls; }
        }

        private IReadOnlyDictionary<string, Type> ViewModelNamespaces
        {
            get
            {
                return _viewModelNamespaces ?? (_viewModelNamespaces = typeof(IViewModel).Assembly.GetTypes()
                    .Where(type => typeof(IViewModel).IsAssignableFrom(type))
                    .ToDictionary(type => type.Name, type => type));
            }
        }

        /// <summary>
        /// A second call while attached returns early, so binders and parent handlers are never
        /// added twice. The form must be a Form, or the cast throws. SetParent creates the popup's
        /// content control that its Text property uses, so it must have run before any bound
        /// control gains focus.
        /// </summary>
        public void Attach()
        {
            if (_isAttached)
                return;

            if (SystemOptions.ShowControlNamesInContextualInformation)
                AddControlNames(_form);
            else
                AddMessages(_form);

            foreach (var binder in _binders)
                binder.Attach();

            _ciPopup.SetParent(((Form)_form).MdiParent);
            _isAttached = true;
        }

        /// <summary>
        /// The binders are cleared after detaching so the next Attach builds a new set rather than
        /// doubling the event handlers. RemoveParent also disposes the popup's content control.
        /// </summary>
        public void Detach()
        {
            if (!_isAttached)
                return;

            foreach (var binder in _binders)
                binder.Detach();

            _binders.Clear();
            _ciPopup.RemoveParent(((Form)_form).MdiParent);
            _isAttached = false;
        }

        /// <summary>
        /// Labels and container controls get no popup. Every other control's popup shows its own
        /// dictionary key inside a fixed RTF document.
        /// </summary>
        private void AddControlNames(INROForm raldaroForm)
        {
            var controlDictionary = raldaroForm.GetControlDictionary();
            foreach (string key in controlDictionary.Keys)
            {
                var control = (Control)controlDictionary[key];
                if (!(control is Label) && !(control is IContainerControl))
                {
                    string popupText = @"{\rtf1\ansi\ansicpg1252\deff0\nouicompat\deflang2057{\fonttbl{\f0\fnil\fcharset0 Microsoft Sans Serif;}}{\*\generator Riched20 6.2.9200}\viewkind4\uc1 \pard\sa200\sl276\slmult1\f0\fs17\lang9 " + key + @"\par}";
                    _binders.Add(new ContextualInfoBinder(_ciPopup, control, popupText));
                }
            }
        }

        /// <summary>
        /// Only items whose FormType and IllustrationType both equal the form's own are considered.
        /// </summary>
        private void AddMessages(INROForm raldaroForm)
        {
            var controlDictionary = raldaroForm.GetControlDictionary();
            _missingContextualInfoControls.Clear();

            var matchingContextualInformation = from ci in _controlInformations
                                                where ci.FormType == raldaroForm.FormType && ci.IllustrationType == raldaroForm.IllustrationType
                                                select ci;

            foreach (var item in matchingContextualInformation)
            {
                if (controlDictionary.Contains(item.Control))
                {
                    var control = controlDictionary[item.Control] as Control;

                    var popupRtf = item.Rtf;
                    
                    var popupRtfForRendering = HtmlToRtfConverter.ConvertHtmlToBriterioRtf(popupRtf);
                    // Removes every \ltrch control word, along with one following space if
                    // present, from the converted RTF.
                    popupRtfForRendering = Regex.Replace(popupRtfForRendering, @"\\ltrch ?", string.Empty);

                    _binders.Add(new ContextualInfoBinder(_ciPopup, control, popupRtfForRendering));
                }
                else
                {
                    // A name that is not a control on the form is reported only if it is also not
                    // a valid view-model property path, so entries aimed at view-model properties
                    // are not logged as missing.
                    if (!CheckIfValidViewModelExpression(item.Control))
                    {
                        _missingContextualInfoControls.Add(item);
                        DorraBex.Utilities.Logging.Logging.Log.Info(@"Missing Contextual Information Control : " + item.Control);
                    }
                }
            }
        }

        /// <summary>
        /// Checks a dotted path such as "SomeViewModel.Applicant.Surname". The first segment must
        /// be a known view-model type name, and each later segment must be a public property of the
        /// type reached so far. A path with only one segment is rejected.
        /// </summary>
        private bool CheckIfValidViewModelExpression(string expression)
        {
            var typesAndProperties = expression.Split('.');

            if (typesAndProperties.Length == 1)
                return false;

            var viewModelName = typesAndProperties[0];
            if (!ViewModelNamespaces.ContainsKey(viewModelName))
                return false;

            return CheckIfValidViewModelProperty(ViewModelNamespaces[viewModelName], typesAndProperties, 1);
        }

        /// <summary>
        /// Recurses with the property's type and the next index until the last segment has been
        /// found. Any missing property returns false.
        /// </summary>
        private bool CheckIfValidViewModelProperty(Type viewModelType, string[] typesAndProperties, int index)
        {
            var property = viewModelType.GetProperty(typesAndProperties[index]);
            if (property == null)
                return false;

            if (index != (typesAndProperties.Length - 1))
                return CheckIfValidViewModelProperty(property.PropertyType, typesAndProperties, ++index);

            return true;
        }

        /// <summary>
        /// Throws NullReferenceException when the component is absent and
        /// ComponentValidityException when it is invalid, so the ContextualInfo constructor fails.
        /// The stream is disposed once deserialisation finishes.
        /// </summary>
        private void LoadControlInformationFromComponentCache()
        {
            if (_controlInformations != null)
                return;

            var component = ComponentCache.GetComponent(ComponentName.ContextInformation);
            if (ReferenceEquals(component, null))
                throw new NullReferenceException(
                    "Attempted to fetch ComponentName.ContextInformation but the component returned is null.");

            if (!component.IsValid())
                throw new ComponentValidityException(
                    string.Format("Could not load ContextualInformation since the component '{0}' is invalid.",
                        ComponentName.ContextInformation));

            using (var componentStream = component.Load())
            {
                var serializer = new XmlSerializer(typeof (List<ContextualInfoItem>));
                _controlInformations = (List<ContextualInfoItem>) serializer.Deserialize(componentStream);
            }
        }

        /// <summary>
        /// Only disposes the popup. It does not unhook the binders or the MDI parent handlers, so
        /// call Detach first.
        /// </summary>
        public void Dispose()
        {
            if (_ciPopup != null)
                _ciPopup.Dispose();
        }
    }
}
