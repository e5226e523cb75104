using System;
using System.Xml;

namespace DorraBex.Offline.XmlManager.Extensions
{
    /// <summary>
    /// Generic ICollaborationEvaluator implementation to return the value 
    /// at a given DataPath in the XmlDocument associated with the context.
    /// </summary>
    public class XmlDocDataPathEvaluator : ICollaborationEvaluator
    {
        private string mName;
        private string mDataPath;
        private xmlDataManager mXmlDataManager;

        /// <summary>
        /// External dll implemented method for evaluation of a "value".
        /// </summary>
        /// <returns>value at DataPath</returns>
        public string Evaluate()
        {
            string result = string.Empty;
            if (mXmlDataManager != null && mDataPath != null && mDataPath.Length > 0)
            {
                try
                {
                    XmlDocument xmlDoc = this.mXmlDataManager.getNode(".").OwnerDocument;
                    if (xmlDoc != null)
                    {
                        // An absolute DataPath is resolved from the document root.
                        XmlNode xmlNode = xmlDoc.SelectSingleNode(this.mDataPath);
                        if (xmlNode != null)
                        {
                            result = xmlNode.InnerText;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                throw new NullReferenceException("ICollaborationEvaluator implemented properties have not been set.");
            }

            return result;
        }

        /// <summary>
        /// The name to be assigned to the rule.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { if (value.Length > 0) { mName = value; } }
        }

        /// <summary>
        /// The data path to where the document may be found within searching the context document.
        /// </summary>
        public string DataPath
        {
            get { return mDataPath; }
            set { if (value.Length > 0) { mDataPath = value; } }
        }

        /// <summary>
        /// xmlDataManager instance from the CollaboratorManager if used within an collaboration rule.
        /// </summary>
        public xmlDataManager XmlDataManager
        {
            get { return mXmlDataManager; }
            set { if (value != null) { mXmlDataManager = value; } }
        }
    }
}
