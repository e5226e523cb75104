/*
 * Internal contract returning display text for a named field, given a form illustration and its
 * XML data.
 */
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking
{
	internal interface IDisplayDataProvider
	{
		string GetDisplayData(IFormIllustration formType, string fieldName, XmlNode formData);
	}
}
