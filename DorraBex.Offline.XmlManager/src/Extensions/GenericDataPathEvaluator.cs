using System;

namespace DorraBex.Offline.XmlManager.Extensions
{
    /// <summary>
    /// Generic ICollaborationEvaluator implementation to return the value at a given DataPath.
    /// </summary>
    public class GenericDataPathEvaluator : ICollaborationEvaluator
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
            string result;
            if (mXmlDataManager != null && mDataPath != null && mDataPath.Length > 0)
            {
                try
                {
                    result = mXmlDataManager.getValue(mDataPath);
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
            // Empty values are ignored here and in the other setters, and null strings throw.
            set { if (value.Length > 0) { mName = value; } }
        }

        /// <summary>
        /// The data path of the value to return.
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
