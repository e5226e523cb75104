/*
 * Builds an XML list of the current user's intermediaries and their product routes from the
 * registration service, and stores it as user reference data under the key "referencedata".
 * PerformExecute gets the ReferenceDataManager, builds the document with GetIntermediaryData and
 * passes it, with the current user, to ObsoleteAddUserRefData. GetIntermediaryData chooses the
 * document's shape from the runtime type of the returned UserInfo. CreateIntermediary and
 * CreateRoute create elements with every attribute already present, so the callers can set values
 * through the attribute indexer.
 */
using System;
using System.Xml;
using com.ixveLor.Tasks;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Security;

namespace DorraBex.Offline.Application
{
	/// <summary>
	/// Task run through TaskBase, which calls PerformExecute; the task keeps no fields, so each run
	/// builds its document afresh.
	/// </summary>
	public class LoadRefDataTask : TaskBase
	{

        /// <summary>
        /// Fixed text the task reports as its description.
        /// </summary>
        public override string Description
		{
			get{ return "Updating Club/Network information"; }
		}

        /// <summary>
        /// The document is built completely before anything is stored, so a failure while building
        /// it stops the task before ObsoleteAddUserRefData is called.
        /// </summary>
        protected override void PerformExecute()
		{
            ReferenceDataManager rdm = ReferenceDataManager.GetReferenceDataManager();

            XmlDocument intermediaryData = GetIntermediaryData();

            bool success = rdm.ObsoleteAddUserRefData(UserManager.ObsoleteCurrentUser, "referencedata", intermediaryData);

            // A false result from the manager becomes an exception, so the task ends in failure
            // rather than returning normally.
            if (!success)
            {
                throw new Exception("Unable to load ref data from credentials file.");
            }
        }

        /// <summary>
        /// Retrieves the intermediary data from the registration service and decorates an XML document with the data.
        /// Uses a carefully structured document to preserve the format of the data.
        /// It is not necessary to include the parent element with id attribute because this is only one of many such
        /// elements that will appear in the refdata table.
        /// </summary>
        /// <returns>The Intermediary Data as an XML document.</returns>
        private static XmlDocument GetIntermediaryData()
        {
            // If GetUserInformation returns null, this document is returned with no root element
            // at all and is stored as it is.
            XmlDocument intermediaryData = new XmlDocument();

            IRegistrationService registrationService = RegistrationManager.RegistrationService;
            DorraBex.Registration.Core.UserInfo info = registrationService.GetUserInformation();
            if (info != null)
            {
                // BDMInfo is tested first, so a BDM user takes this branch even if the type also
                // matches the checks below. The entry uses the current username as ixvelor_id and
                // one Route whose id, name and flag are empty.
                if (typeof(DorraBex.Registration.Core.BDMInfo).IsAssignableFrom(info.GetType()))
                {
                    #region populate XML

                    // Unlike CreateRoute's output, this Route carries only three attributes, and
                    // the ixvelor_id is the username rather than a numeric registration id.
                    string intermediaryDataText = string.Format("<intermediaries><intermediary intermediary=\"{0}\" ixvelor_id=\"{1}\"><ProductRoutes><Route id=\"\" route_name=\"\" insurance_flag=\"\" /></ProductRoutes></intermediary></intermediaries>", info.Forename + " " + info.Surname, UserContext.CurrentUsername);
                    intermediaryData.LoadXml(intermediaryDataText);

                    #endregion
                }
                else
                {

                    // The root is added before the type checks, so a user that is neither an
                    // IntermediaryInfo nor an AdministratorInfo still yields an empty
                    // intermediaries element.
                    XmlElement root = intermediaryData.CreateElement("intermediaries");
                    intermediaryData.AppendChild(root);

                    // This check and the AdministratorInfo check below are separate ifs, not
                    // else-if, so a type matching both gives its own entry followed by one entry
                    // per superior.
                    if (typeof(DorraBex.Registration.Core.IntermediaryInfo).IsAssignableFrom(info.GetType()))
                    {
                        DorraBex.Registration.Core.IntermediaryInfo adminUser = info as DorraBex.Registration.Core.IntermediaryInfo;

                        // A RegistrationID of zero or below adds no entry, which leaves the root
                        // empty unless the administrator branch adds some.
                        if (adminUser.RegistrationID > 0)
                        {
                            XmlElement intermediary = CreateIntermediary(intermediaryData);
                            // The attribute indexer returns null for an absent attribute. Setting
                            // Value here relies on CreateIntermediary having already added
                            // ixvelor_id and intermediary.
                            intermediary.Attributes["ixvelor_id"].Value = Convert.ToString(adminUser.RegistrationID);
                            // Forename and Surname are joined with one space, for example "Jo" and
                            // "Lee" give "Jo Lee".
                            intermediary.Attributes["intermediary"].Value = string.Format("{0} {1}", adminUser.Forename, adminUser.Surname);

                            XmlElement routesNode = intermediaryData.CreateElement("ProductRoutes");
                            intermediary.AppendChild(routesNode);
                            // Routes are fetched with the user's own RegistrationID, for example
                            // 1234, which is also the value written to ixvelor_id above.
                            foreach (DorraBex.Registration.Core.Route route in adminUser.GetRoutes(adminUser.RegistrationID))
                            {
                                XmlElement r = CreateRoute(intermediaryData);
                                r.Attributes["id"].Value = Convert.ToString(route.ID);
                                r.Attributes["insurance_flag"].Value = route.InsuranceFlag;
                                r.Attributes["route_name"].Value = route.Name;
                                // The format gives twelve digits: four-digit year, month, day,
                                // 24-hour hour and minute, with no separators.
                                r.Attributes["start_date"].Value = route.StartDate.ToString("yyyyMMddHHmm");
                                // The enum is cast to int, so its numeric value is stored rather
                                // than its name; direct_valuation below works the same way.
                                r.Attributes["route_authorisation"].Value = Convert.ToString((int)route.FsaPermissionLevel);
                                r.Attributes["direct_valuation"].Value = Convert.ToString((int)route.DirectValPermission); 
                                // Only the SelfCertification permission is tested, and the result
                                // is stored as "Y" or "N".
                                r.Attributes["self_cert_allowd"].Value = route.HasPermission(DorraBex.Registration.Core.RoutePermission.SelfCertification) ? "Y" : "N";

                                routesNode.AppendChild(r);
                            }

                            // The entry is attached to the root only after all of its routes have
                            // been added beneath it.
                            root.AppendChild(intermediary);
                        }
                    }

                    if (typeof(DorraBex.Registration.Core.AdministratorInfo).IsAssignableFrom(info.GetType()))
                    {
                        DorraBex.Registration.Core.AdministratorInfo adminUser = info as DorraBex.Registration.Core.AdministratorInfo;

                        // One intermediary element is produced per superior, in enumeration order;
                        // an empty Superiors collection adds none.
                        foreach (DorraBex.Registration.Core.SuperiorUser user in adminUser.Superiors)
                        {
                            XmlElement intermediary = CreateIntermediary(intermediaryData);
                            intermediary.Attributes["ixvelor_id"].Value = Convert.ToString(user.RegistrationID);
                            intermediary.Attributes["intermediary"].Value = string.Format("{0} {1}", user.Forename, user.Surname);

                            XmlElement routesNode = intermediaryData.CreateElement("ProductRoutes");
                            intermediary.AppendChild(routesNode);
                            // Routes come from the administrator object but are keyed by the
                            // superior's RegistrationID, so each superior gets its own route list.
                            foreach (DorraBex.Registration.Core.Route route in adminUser.GetRoutes(user.RegistrationID))
                            {
                                XmlElement r = CreateRoute(intermediaryData);
                                r.Attributes["id"].Value = Convert.ToString(route.ID);
                                r.Attributes["insurance_flag"].Value = route.InsuranceFlag;
                                r.Attributes["route_name"].Value = route.Name;
                                r.Attributes["start_date"].Value = route.StartDate.ToString("yyyyMMddHHmm");
                                r.Attributes["route_authorisation"].Value = Convert.ToString((int)route.FsaPermissionLevel);
                                r.Attributes["direct_valuation"].Value = Convert.ToString((int)route.DirectValPermission);
                                r.Attributes["self_cert_allowd"].Value = route.HasPermission(DorraBex.Registration.Core.RoutePermission.SelfCertification) ? "Y" : "N";

                                routesNode.AppendChild(r);
                            }

                            root.AppendChild(intermediary);
                        }
                    }
                }
            }

            // The caller receives one of three shapes: no root element, an empty root, or a root
            // holding one or more intermediary elements.
            return intermediaryData;
        }

        /// <summary>
        /// Creates an intermediary element with empty ixvelor_id and intermediary attributes, which
        /// callers then fill in by indexer.
        /// </summary>
        private static XmlElement CreateIntermediary(XmlDocument owner)
        {
            // CreateElement gives a node owned by this document but not yet attached; callers
            // attach it with AppendChild.
            XmlElement intermediary = owner.CreateElement("intermediary");
            intermediary.Attributes.Append(owner.CreateAttribute("ixvelor_id"));
            intermediary.Attributes.Append(owner.CreateAttribute("intermediary"));

            return intermediary;
        }

        /// <summary>
        /// <Route id="460" insurance_flag="Y" route_name="Appointed Rep" />
        /// </summary>
        private static XmlElement CreateRoute(XmlDocument owner)
        {
            // The attributes serialize in the order they are appended here, because setting Value
            // through the indexer does not reorder them.
            XmlElement route = owner.CreateElement("Route");
            route.Attributes.Append(owner.CreateAttribute("id"));
            route.Attributes.Append(owner.CreateAttribute("insurance_flag"));
            route.Attributes.Append(owner.CreateAttribute("route_name"));
            route.Attributes.Append(owner.CreateAttribute("start_date"));
            route.Attributes.Append(owner.CreateAttribute("route_authorisation"));
            route.Attributes.Append(owner.CreateAttribute("direct_valuation"));
            route.Attributes.Append(owner.CreateAttribute("sub_prime_allowd"));
            route.Attributes.Append(owner.CreateAttribute("self_cert_allowd"));

            return route;
        }
	}
}
