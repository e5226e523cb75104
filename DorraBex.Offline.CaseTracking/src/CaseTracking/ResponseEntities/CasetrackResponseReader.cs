/*
 * Turns case-tracking XML replies into response objects: LoadByApplication reads a
 * single-application reply and LoadByRoute reads a route-wide list of applications. Both record
 * error details when the TYPE attribute is not SUCCESS, but still read whatever data is present.
 * Every field goes through a small family of XPath helpers that return null for a missing node or
 * unparsable text, so absent data gives null fields rather than an exception. Single-application
 * replies are then pruned of certain business areas and groups, partly based on the form type
 * looked up from the application reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;


namespace DorraBex.Offline.CaseTracking.CaseTracking.ResponseEntities
{
	public class CasetrackResponseReader
	{
		/// <summary>
		/// Only the exact, case-sensitive value SUCCESS counts as success; a missing attribute
		/// gives null, which is treated as failure.
		/// </summary>
		private const string XPathMessageResponseType = "RESPONSE/@TYPE";

		/// <summary>
		/// Only checks that an INTERMEDIARYCASEAPPLICATIONS element exists under RESPONSE; its
		/// contents are not read here.
		/// </summary>
		public static bool IsByRoute(XmlNode responseXml)
		{
			return responseXml.SelectSingleNode("RESPONSE/INTERMEDIARYCASEAPPLICATIONS") != null;
		}

		/// <summary>
		/// An error is attached on failure, yet all remaining fields are still read, so a failed
		/// reply yields an object with Error set and, typically, many null values.
		/// </summary>
		public static CasetrackApplicationResponse LoadByApplication(XmlNode responseXml)
		{
			var response = new CasetrackApplicationResponse();

			var messageType = GetStringValueViaXPath(responseXml, XPathMessageResponseType);
			if (!"SUCCESS".Equals(messageType))
			{
				response.Error = RetreiveErrorDetails(responseXml);
			}

			// The reference comes from the id attribute of the passed node itself, not from under
			// RESPONSE. The node must carry it: a missing attribute makes SelectSingleNode return
			// null and reading Value then throws. FilterBusinessAreas later relies on this value.
			response.ApplicationReference = responseXml.SelectSingleNode("@id").Value;

			ReadSummaryData(responseXml, response);

			response.Term = GetIntValueViaXPath(responseXml, "RESPONSE/TERMYEARS/text()");
			response.ProductInterestRate =
				GetDecimalValueViaXPath(responseXml, "RESPONSE/INTERESTRATE/text()");
			response.RepaymentMethod = GetStringValueViaXPath(responseXml, "RESPONSE/REPAYMENTMETHOD/text()");
			response.ValuationDate = GetDateTimeValueViaXPath(responseXml, "RESPONSE/VALAPPOINTDATE/text()");

			var businessAreasQuery = responseXml.SelectNodes("RESPONSE/BUSINESSAREA");
			if (businessAreasQuery != null)
			{
				ReadBusinessAreaNodes(response, businessAreasQuery);
			}

			var propertyQuery = responseXml.SelectSingleNode("RESPONSE/PROPERTY");
			if (propertyQuery != null)
			{
				ReadPropertyNode(response, propertyQuery);
			}

			// Must run after the business areas are read and the reference is set, since it looks
			// up the form from the reference and removes entries from the filled list.
			FilterBusinessAreas(response);
			return response;
		}

		/// <summary>
		/// Builds one summary per APPLICATION element under RESPONSE, with no business-area
		/// filtering; as in LoadByApplication, an error does not stop the applications being read.
		/// </summary>
		public static CasetrackRouteResponse LoadByRoute(XmlNode responseXml)
		{
			var response = new CasetrackRouteResponse();

			var messageType = GetStringValueViaXPath(responseXml, XPathMessageResponseType);
			if (!"SUCCESS".Equals(messageType))
			{
				response.Error = RetreiveErrorDetails(responseXml);
			}

			var applicationsQuery = responseXml.SelectNodes("RESPONSE/APPLICATION");
			if (applicationsQuery != null)
			{
				ReadApplicationNodes(response, applicationsQuery);
			}

			return response;
		}

		/// <summary>
		/// Reads NUMBER, DESCRIPTION and SOURCE under RESPONSE/ERROR; a missing element leaves its
		/// field null, and a non-numeric NUMBER also gives null.
		/// </summary>
		private static CasetrackError RetreiveErrorDetails(XmlNode responseXml)
		{
			return new CasetrackError
				{
					Number = GetIntValueViaXPath(responseXml, "RESPONSE/ERROR/NUMBER/text()"),
					Description = GetStringValueViaXPath(responseXml, "RESPONSE/ERROR/DESCRIPTION/text()"),
					Source = GetStringValueViaXPath(responseXml, "RESPONSE/ERROR/SOURCE/text()")
				};
		}

		/// <summary>
		/// Returns the Value of the first matching node, or null when nothing matches. The paths
		/// used here end in text() or an attribute, whose Value is the text itself; a path to an
		/// element node would give null.
		/// </summary>
		private static string GetStringValueViaXPath(XmlNode xml, string xPath)
		{
			var node = xml.SelectSingleNode(xPath);
			if (node != null)
				return node.Value;
			return null;
		}

		/// <summary>
		/// Null for a missing node or for text int.TryParse rejects under the current culture; for
		/// example 150000 gives 150000, while 150000.00 or 1,500 give null.
		/// </summary>
		private static int? GetIntValueViaXPath(XmlNode xml, string xPath)
		{
			var strValue = GetStringValueViaXPath(xml, xPath);
			if (strValue == null)
				return null;
			else
			{
				int intValue;
				if (!int.TryParse(strValue, out intValue))
					return null;

				return intValue;
			}
		}

		/// <summary>
		/// Same null rules as the int helper; decimal.TryParse accepts a decimal point and group
		/// separators as the current culture defines them, so the result depends on the machine's
		/// settings.
		/// </summary>
		private static decimal? GetDecimalValueViaXPath(XmlNode xml, string xPath)
		{
			var strValue = GetStringValueViaXPath(xml, xPath);
			if (strValue == null)
				return null;
			else
			{
				decimal decimalValue;
				if (!decimal.TryParse(strValue, out decimalValue))
					return null;

				return decimalValue;
			}
		}

		/// <summary>
		/// Parsed with DateTime.TryParse in the current culture, so the accepted day and month
		/// order follows the machine's settings; unparsable text yields null.
		/// </summary>
		private static DateTime? GetDateTimeValueViaXPath(XmlNode xml, string xPath)
		{
			var strValue = GetStringValueViaXPath(xml, xPath);
			if (strValue == null)
				return null;
			else
			{
				DateTime dateTimeValue;
				if (!DateTime.TryParse(strValue, out dateTimeValue))
					return null;

				return dateTimeValue;
			}
		}

		/// <summary>
		/// Fills the amount, product, decision and cancellation fields found directly under
		/// RESPONSE; amounts are whole numbers, so a value with a fractional part becomes null.
		/// </summary>
		private static void ReadSummaryData(XmlNode responseXml, CasetrackApplicationResponse response)
		{
			response.SecuredAmount = GetIntValueViaXPath(responseXml, "RESPONSE/SECUREDAMOUNTREQUESTED/text()");
			response.UnsecuredAmount = GetIntValueViaXPath(responseXml, "RESPONSE/UNSECUREDAMOUNTREQUESTED/text()");
			response.ProductName = GetStringValueViaXPath(responseXml, "RESPONSE/PRODUCTNAME/text()");
			response.Decision = GetStringValueViaXPath(responseXml, "RESPONSE/DECISION/text()");
			response.CancellationDate = GetDateTimeValueViaXPath(responseXml, "RESPONSE/DATECANCELLED/text()");
		}

		/// <summary>
		/// Appends one BusinessArea per BUSINESSAREA element in document order, with name and
		/// status taken from attributes and groups from child GROUP elements; entries already in
		/// the list are kept.
		/// </summary>
		private static void ReadBusinessAreaNodes(CasetrackApplicationResponse response,
		                                          XmlNodeList businessAreasNodes)
		{
			foreach (XmlNode businessAreaNode in businessAreasNodes)
			{
				var response1 = new BusinessArea();
				response1.Name = GetStringValueViaXPath(businessAreaNode, "@NAME");
				response1.Status = GetStringValueViaXPath(businessAreaNode, "@STATUS");

				var groupNodes = businessAreaNode.SelectNodes("GROUP");
				if (groupNodes != null)
				{
					ReadBusinessAreaGroupNodes(groupNodes, response1);
				}

				response.BusinessAreas.Add(response1);
			}
		}

		/// <summary>
		/// Unlike business areas, group fields come from child elements rather than attributes, and
		/// the TEXT element feeds Description.
		/// </summary>
		private static void ReadBusinessAreaGroupNodes(XmlNodeList groupNodes, BusinessArea businessArea)
		{
			foreach (XmlNode groupNode in groupNodes)
			{
				var response = new BusinessAreaGroup();
				response.Status = GetStringValueViaXPath(groupNode, "STATUS/text()");
				response.Name = GetStringValueViaXPath(groupNode, "NAME/text()");
				response.Description = GetStringValueViaXPath(groupNode, "TEXT/text()");
				response.CompletionDate = GetDateTimeValueViaXPath(groupNode, "COMPLETIONDATE/text()");

				businessArea.Groups.Add(response);
			}
		}

		/// <summary>
		/// Replaces any existing Property with one built from the PROPERTY element; a missing child
		/// leaves its field null, and the valuation, rent and cost figures are read as whole
		/// numbers.
		/// </summary>
		private static void ReadPropertyNode(CasetrackApplicationResponse response, XmlNode propertyNode)
		{
			var property = new CasetrackProperty();
			property.Type = GetStringValueViaXPath(propertyNode, "TYPE/text()");
			property.Style = GetStringValueViaXPath(propertyNode, "STYLE/text()");
			property.YearBuilt = GetIntValueViaXPath(propertyNode, "YEARBUILT/text()");
			property.Accommodation = GetStringValueViaXPath(propertyNode, "ACCOMMODATION/text()");
			property.LivingRoomCount = GetIntValueViaXPath(propertyNode, "NOOFLIVINGROOMS/text()");
			property.BedroomCount = GetIntValueViaXPath(propertyNode, "NOOFBEDROOMS/text()");
			property.Tenure = GetStringValueViaXPath(propertyNode, "TENURE/text()");
			property.GroundRent = GetIntValueViaXPath(propertyNode, "GROUNDRENT/text()");
			property.UnexpiredTerm = GetIntValueViaXPath(propertyNode, "UNEXPIREDTERM/text()");
			property.CurrentValuation = GetIntValueViaXPath(propertyNode, "PRESENTVAL/text()");
			property.PostworksValuation = GetIntValueViaXPath(propertyNode, "POSTWORKVALUATION/text()");
			property.RetentionAmount = GetIntValueViaXPath(propertyNode, "RETENTIONAMOUNT/text()");
			property.ReinstatementCost = GetIntValueViaXPath(propertyNode, "REINSTATEMENTCOST/text()");

			response.Property = property;
		}

		/// <summary>
		/// Each APPLICATION element becomes one summary appended in document order; the CLUB
		/// element supplies RouteName.
		/// </summary>
		private static void ReadApplicationNodes(CasetrackRouteResponse response, XmlNodeList applicationNodes)
		{
			foreach (XmlNode applicationNode in applicationNodes)
			{
				var response1 = new CasetrackApplicationSummary();

				response1.ApplicationReference = GetStringValueViaXPath(
					applicationNode, "APPLICATIONNUMBER/text()");
				response1.FirstApplicantName = GetStringValueViaXPath(applicationNode, "FIRSTAPPNAME/text()");
				response1.SecondApplicantName = GetStringValueViaXPath(applicationNode, "SECONDAPPNAME/text()");
				response1.CommencementDate = GetDateTimeValueViaXPath(
					applicationNode, "DATEAPPLICATIONCOMMENCED/text()");
				response1.SecuredAmount = GetIntValueViaXPath(applicationNode,
				                                              "SECUREDAMOUNTREQUESTED/text()");
				response1.UnsecuredAmount = GetIntValueViaXPath(applicationNode,
				                                                "UNSECUREDAMOUNTREQUESTED/text()");
				response1.ProductName = GetStringValueViaXPath(applicationNode, "PRODUCTNAME/text()");
				response1.Decision = GetStringValueViaXPath(applicationNode, "DECISION/text()");
				response1.CancellationDate = GetDateTimeValueViaXPath(applicationNode, "DATECANCELLED/text()");
				response1.CompletedDate = GetDateTimeValueViaXPath(applicationNode, "DATECOMPLETED/text()");
				response1.RouteName = GetStringValueViaXPath(applicationNode, "CLUB/text()");

				response.Applications.Add(response1);
			}
		}

		/// <summary>
		/// A form id is derived from the application reference and its form info looked up; only
		/// when that info exists and is a DIP type is the Income Check area dropped. The remaining
		/// removals happen whatever the form type, including when no form info is found.
		/// </summary>
		private static void FilterBusinessAreas(CasetrackApplicationResponse response)
		{
			var formInfo = FormServices.FormInfoManager.GetFormInfo(CaseManager.GetFormIdFromRefNum(response.ApplicationReference));

			if (formInfo != null && CaseManager.IsTypeDIP(formInfo.FormType))
			{
				RemoveBusinessArea(response.BusinessAreas, "Income Check");
			}

			RemoveStagesForReducedTriggers(response);
		}

		/// <summary>
		/// Drops the Processing and Underwriting areas outright, but from Valuation only the
		/// Valuation Instructed and Valuation Assessed groups, so the Valuation area and its other
		/// groups stay. Each removal is independent, so a missing area or group is simply skipped.
		/// </summary>
		private static void RemoveStagesForReducedTriggers(CasetrackApplicationResponse response)
		{
			RemoveBusinessArea(response.BusinessAreas, "Processing");
			RemoveBusinessArea(response.BusinessAreas, "Underwriting");
			RemoveBusinessAreaGroup(response.BusinessAreas, "Valuation", "Valuation Instructed");
			RemoveBusinessAreaGroup(response.BusinessAreas, "Valuation", "Valuation Assessed");
		}

		/// <summary>
		/// Names match ignoring case, and only the first match is removed, so a second area with
		/// the same name would remain; no match leaves the list unchanged.
		/// </summary>
		private static void RemoveBusinessArea(IList<BusinessArea> businessAreas, string businessAreaName)
		{
			var businessArea = businessAreas.FirstOrDefault(ba => ba.Name.Equals(businessAreaName, StringComparison.OrdinalIgnoreCase));
			if (businessArea != null)
			{
				businessAreas.Remove(businessArea);
			}
		}

		/// <summary>
		/// Searches only the first area with the given name, and removes the first group in it
		/// whose name matches ignoring case.
		/// </summary>
		private static void RemoveBusinessAreaGroup(IList<BusinessArea> businessAreas, string businessAreaName, string groupName)
		{
			var businessArea = businessAreas.FirstOrDefault(ba => ba.Name.Equals(businessAreaName, StringComparison.OrdinalIgnoreCase));
			if (businessArea != null)
			{
				var group = businessArea.Groups.FirstOrDefault(grp => grp.Name.Equals(groupName, StringComparison.OrdinalIgnoreCase));
				if (group != null)
				{
					businessArea.Groups.Remove(group);
				}
			}
		}
	}
}
