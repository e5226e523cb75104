using System;
using System.Collections;
using System.Xml;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.TabControl;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Defines specific properties and methods that are required by all forms.
    /// </summary>
    public interface INROForm
    {
        #region Interface Events

        /// <summary>
        /// FormClosing is an event here, not an override of the Windows Forms member.
        /// </summary>
        event EventHandler FormClosing;
        /// <summary>
        /// Raised with the changed data node.
        /// </summary>
        event Changed DataChanged;

        #endregion

        #region Interface Methods

        /// <summary>
        /// Returns core Tab Control Object
        /// </summary>
        /// <returns></returns>
        BriterioTabControl getTabControl();

        /// <summary>
        /// Interface method - Gets the GUI Input Dictionary.
        /// </summary>
        /// <returns></returns>
        Hashtable GetControlDictionary();

        /// <summary>
        /// Method to fire when user saves the data.
        /// </summary>
        /// <param name="notifyUser">Indicates whether the user should be notified when he/she saves the data.</param>
        new void Save(bool notifyUser);

        /// <summary>
        /// Returns object, so callers must cast to the tab manager type.
        /// </summary>
        new object GetTabManager();

        #endregion

        #region Interface Properties

        /// <summary>
        /// Identifies the form type; the same pair is used to load the form configuration.
        /// </summary>
        IllustrationType IllustrationType { get; }
        FormType FormType { get; }

        /// <summary>
        /// Returns the FormID of the form
        /// </summary>
        String FormID { get; }

        /// <summary>
        /// The form data as an XML document; getNode reads from the form data by XPath.
        /// </summary>
        XmlDocument FormData { get; }

        #endregion

        /// <summary>
        /// Returns a single node for the given XPath.
        /// </summary>
        XmlNode getNode(string xPath);

        /// <summary>
        /// The model, view model, rule engine and context info for the form.
        /// </summary>
        ModelBase Model { get; }
        IViewModel ViewModel { get; }

        RuleEngine RuleEngine { get; }

        ContextualInfo ContextualInfo { get; }
    }
}
