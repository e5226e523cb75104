using System.Xml;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Provides the necessary methods and properties to manage the
	/// interactions between the upgField  and the upgForm's validation
	/// results/messages
	/// </summary>
	public interface IHandleValidationResults
	{
		/// <summary>
		/// Retrieves the off node catagory in the validity.
		/// This is usally called from a Report and is based on the passed
		/// in data change token.
		/// </summary>
		/// <returns>The parent of a the offending field node(s).</returns>
		XmlNodeList getInvalidFieldNodes();

		/// <summary>
		/// Gets the invalid field nodes for the given data change token.
		/// </summary>
		XmlNodeList getInvalidFieldNodes(int dataChangeToken);

		/// <summary>
		/// Informs the object that exectues this method the upgModel path
		/// for the form.
		/// </summary>
		/// <param name="fieldPath">The path for the form</param>
		void setFieldPath(string fieldPath);

		/// <summary>
		/// Retrieves the fieldNode from the xml data based on the field name.
		/// </summary>
		/// <param name="fieldName">The offending field.</param>
		/// <returns></returns>
		XmlNode getFieldNode(string fieldName);

		/// <summary>
		/// Gets the field node for a field that repeats, at the given index.
		/// </summary>
		XmlNode getFieldNode(string fieldName, int index);
	}
}
