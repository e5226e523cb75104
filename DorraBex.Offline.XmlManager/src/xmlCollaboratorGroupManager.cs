/*
 * Builds one collaborator group from a config fragment and registers its managers. The fragment is
 * read node by node. A collaborators element loads the shared reference-data list and the group's
 * manager name, and each collaborator element creates a list, radio-button or yes/no manager for
 * its control, matched on the control's type name, optionally registered under its own mgr_name.
 * After reading, the last manager created gets a search path built from the list and value paths.
 * An XmlCollaboratorManager is then created to tie the data at dataXPath to that manager and is
 * registered under the group name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.XmlManager
{
    public static class xmlCollaboratorGroupManager
    {
        public static void XmlCollaboratorGroupManager(IXMLSubscribe xmlServer, String dataXPath, String collabConfig, xmlDictionaryHandler getControl, validationCoordinator validationMgr)
        {
            StringReader r = new StringReader(collabConfig);
            XmlTextReader xCollaborators = new XmlTextReader(r);
            // A null resolver stops the reader from fetching external DTDs or entities named in
            // the fragment.
            xCollaborators.XmlResolver = null;
            // start of collab group
            string collaboratorList = "";
            string collabGroupManager = "";
            string listXPath = "";
            string valueXpath = "";
            // read what we've been given

            // First create the collaborators
            xmlDataManager collaboratorManager = null;
            while (xCollaborators.Read())
            {
                if (xCollaborators.IsStartElement())
                {
                    string nodeName = xCollaborators.LocalName;
                    switch (nodeName)
                    {
                        case "collaborators":
                            String refData = xCollaborators.GetAttribute("ref_data");
                            // ref_data is required; its list of values is the source data for
                            // every collaborator manager in the group.
                            if (refData == null)
                                throw new XmlException("data_provider attributes are no longer supported in config. New product filter is now used instead.");
                            ReferenceDataManager xr = ReferenceDataManager.GetReferenceDataManager();
                            collaboratorList = xr.getReferenceData(refData);
                            collabGroupManager = xCollaborators.GetAttribute("collab_mgr");
                            break;
                        case "collaborator":
                            listXPath = xCollaborators.GetAttribute("selector_path");
                            String displayXpath = xCollaborators.GetAttribute("display_path");
                            valueXpath = xCollaborators.GetAttribute("value_path");
                            String contextFilter = xCollaborators.GetAttribute("filter");
                            String selectorMgr = xCollaborators.GetAttribute("mgr_name");
                            String ctlId = xCollaborators.GetAttribute("control");
                            Control ctl = getControl(ctlId);
                            if (ctl == null) throw new Exception(String.Format("Control not found ({0})", ctlId));

                            // select correct manager for control
                            switch (ctl.GetType().Name)
                            {
                                case "ListBox":
                                case "ComboBox":
                                    collaboratorManager = new xmlFilteredListManager(collaboratorList, listXPath, (ListControl)ctl, displayXpath, valueXpath);
                                    // The context filter is given the reader positioned on this
                                    // collaborator element and xmlServer cast to xmlDataManager.
                                    if (contextFilter != null) { ((xmlFilteredListManager)collaboratorManager).SetContextFilter(contextFilter, xCollaborators, (xmlDataManager)xmlServer); }
                                    break;
                                case "RentalIncomeStatus":
                                case "PaymentMethod":
                                case "ConvertedOrPurposeBuilt":
                                case "NewLoanOrRemortgage":
                                case "FaceToFaceOrNot":
                                case "DischargedOrCurrent":
                                case "EstateAgentOrVendor":
                                case "transferBuy":
                                case "Panel":
                                case "GroupBox":
                                case "Gender":
                                case "CardholderQuestion":
                                    collaboratorManager = new XmlRadioButtonManager(collaboratorList, listXPath, ctl, displayXpath, valueXpath);
                                    break;
                                case "YesNo":
                                    collaboratorManager = new XmlYesNoManager(collaboratorList, listXPath, (YesNo)ctl, displayXpath);
                                    break;
                            }
                            // A collaborator is registered in the shared dictionary only when it
                            // has a mgr_name.
                            if (selectorMgr != null)
                            {
                                xmlManagerDictionary cxMgrSelectCxDictionary = xmlManagerDictionary.getXmlManagerDictionary();
                                cxMgrSelectCxDictionary.addManager(selectorMgr, collaboratorManager);
                            }
                            break;
                    }
                }
            }

            // Example: value_path "@code" and selector_path "item" give the search path
            // "item[@code = $value]".
            string valXPath = valueXpath + " = " + "$value";
            // Throws when no collaborator element produced a manager for a recognised control
            // type.
            if (collaboratorManager == null)
            { throw new IndexOutOfRangeException("No xmlCollaborator was found. If you are adding a new control you will need to include it in the switch statement in xmlCollaboratorGroupManager.cs ('createCollaborators' method)"); }
            ((ICollaborate)collaboratorManager).SetValueSearchPath(listXPath + "[" + valXPath + "]");
            // now the manager
            XmlCollaboratorManager xGroupManager = new XmlCollaboratorManager(xmlServer, dataXPath,
                                                                                   collaboratorManager, valueXpath, validationMgr);
            // GetAttribute returns null when collab_mgr is missing, so the group manager is then
            // not registered.
            if (collabGroupManager != null)
            {
                xmlManagerDictionary cxMgrSelectCxDictionary = xmlManagerDictionary.getXmlManagerDictionary();
                cxMgrSelectCxDictionary.addManager(collabGroupManager, xGroupManager);
            }
            // end of collab group
            xCollaborators.Close();
        }
    }
}
