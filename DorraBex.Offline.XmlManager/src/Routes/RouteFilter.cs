/*
 * Fills Windows Forms combo boxes with the intermediaries and routes open to the registered user,
 * and answers flag questions about a single route. Both list methods start with a blank item. They
 * keep only entries with a route whose FSA permission level reaches the minimum for the chosen
 * form and illustration type. Routes are looked up through the AdministratorInfo returned by the
 * registration service. If the user is not an AdministratorInfo, or an id does not parse as an
 * unsigned integer, the lists hold only the blank item and the flag checks return false.
 */
namespace DorraBex.Offline.XmlManager.Routes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Registration;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.Storage.FormIllustration;
    using DorraBex.Registration.Core;
    using DorraBex.Client.Utilities;
    using DorraBex.Shared.Utilities;
    using Enums = DorraBex.DataModel.Enums;

    public class RouteFilter
    {
        /// <summary>
        /// Set while a combo box is being bound. Any call to a list method during that time returns
        /// at once without changing the control.
        /// </summary>
        bool m_IsBinding;
        ReferenceDataManager m_RefMgr;
        IRegistrationService registration;

        public bool IsBinding
        {
            get { return m_IsBinding; }
        }

        public RouteFilter()
        {
            // Both services are fetched once here and reused on every call.
            m_RefMgr = ReferenceDataManager.GetReferenceDataManager();
            registration = DorraBex.Offline.Registration.RegistrationManager.RegistrationService;
        }

        public void GetIntermediaries(ComboBox control, Enums.FormType formType, Enums.IllustrationType illustrationType)
        {
            if (m_IsBinding)
            {
                return;
            }

            m_IsBinding = true;

            ArrayList items = new ArrayList();
            // The blank entry comes first so the control can show no selection.
            items.Add(new ListItem("", ""));

            AdministratorInfo adminInfo = registration.GetUserInformation() as AdministratorInfo;
            if (adminInfo != null)
            {
                // The user is listed as an intermediary only when their information object is an
                // IntermediaryInfo and at least one of their own routes qualifies.
                if (typeof(IntermediaryInfo).IsAssignableFrom(adminInfo.GetType()))
                {
                    IntermediaryInfo intermediaryInfo = adminInfo as IntermediaryInfo;
                    IEnumerable<Route> intermediaryInfoRoutes = intermediaryInfo.GetRoutes(intermediaryInfo.RegistrationID);
                    if (IntermediaryShouldBeIncluded(intermediaryInfoRoutes, formType, illustrationType))
                    {
                        items.Add(new ListItem(string.Format("{0} {1}", intermediaryInfo.Forename, intermediaryInfo.Surname), Convert.ToString(intermediaryInfo.RegistrationID)));
                    }
                }

                // Each superior is listed by name, with its registration id as the item value,
                // only when at least one of its routes qualifies.
                foreach (SuperiorUser user in adminInfo.Superiors)
                {
                    IEnumerable<Route> routes = adminInfo.GetRoutes(user.RegistrationID);
                    if (IntermediaryShouldBeIncluded(routes, formType, illustrationType))
                    {
                    items.Add(new ListItem(string.Format("{0} {1}", user.Forename, user.Surname), Convert.ToString(user.RegistrationID)));
                    }
                }
            }

            FormUtils.BindArrayListToComboBox(control, items);
            m_IsBinding = false;
        }

        public void GetRoutes(ComboBox control, Enums.FormType formType, Enums.IllustrationType illustrationType, string intermediaryId)
        {
            if (m_IsBinding)
            {
                return;
            }

            m_IsBinding = true;

            ArrayList items = new ArrayList();
            items.Add(new ListItem("", ""));

            uint iId = 0;

            AdministratorInfo adminInfo = registration.GetUserInformation() as AdministratorInfo;
            // An id that is empty, negative or not a number fails TryParse, leaving only the blank
            // item.
            if (adminInfo != null && uint.TryParse(intermediaryId, out iId))
            {
                IEnumerable<Route> routes = adminInfo.GetRoutes(iId);
                foreach (Route route in routes)
                {
                    if (RouteShouldBeIncluded(route, formType, illustrationType))
                    {
                        items.Add(new ListItem(route.Name, Convert.ToString(route.ID)));
                    }
                }
            }

            FormUtils.BindArrayListToComboBox(control, items);
            m_IsBinding = false;
        }
        
        /// <summary>
        /// Returns true at the first qualifying route. An empty route list gives false, so an
        /// intermediary with no routes is left out.
        /// </summary>
        private bool IntermediaryShouldBeIncluded(IEnumerable<Route> routes, Enums.FormType formType, Enums.IllustrationType illustrationType)
        {
            foreach (Route route in routes)
            {
                if (RouteShouldBeIncluded(route, formType, illustrationType))
                {
                    return true;
                }
            }

            return false;
        }
        
        private bool RouteShouldBeIncluded(Route route, Enums.FormType formType, Enums.IllustrationType illustrationType)
        {
            // The form illustration is looked up again for every route checked.
            IFormIllustration formIllustration = FormIllustrationFactory.GetFormIllustration(formType, illustrationType);
            if (route.FsaPermissionLevel >= formIllustration.MinimumFsaPermissionLevel)
            {
                return true;
            }

            return false;
        }

        public bool RouteHasInsuranceFlag(string routeId)
        {
            uint iId = 0;
            AdministratorInfo adminInfo = registration.GetUserInformation() as AdministratorInfo;
            if (adminInfo != null && uint.TryParse(routeId, out iId))
            {
                Route route = adminInfo.GetRoute(iId);
                if (route != null)
                {
                    // Insurance is flagged by "S" or "I". Calling Equals on the literal means a
                    // null InsuranceFlag simply gives false.
                    return ("S".Equals(route.InsuranceFlag) || "I".Equals(route.InsuranceFlag));
                }
            }

            return false;
        }

        public bool RouteHasSelfCertFlag(string routeId)
        {
            uint iId = 0;
            AdministratorInfo adminInfo = registration.GetUserInformation() as AdministratorInfo;
            if (adminInfo != null && uint.TryParse(routeId, out iId))
            {
                Route route = adminInfo.GetRoute(iId);
                if(route != null)
                {
                    // Self-certification is read from the route's permission set rather than from
                    // a flag string.
                    return route.HasPermission(RoutePermission.SelfCertification);
                }
            }

            return false;
        }
    }
}
