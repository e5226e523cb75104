using System;

namespace DorraBex.Offline.XmlManager.Extensions
{
    /// <summary>
    /// Implementation of ICollaborationEvaluator which returns the Position of an xmlDataManager query
    /// </summary>
    public class PositionEvaluator : ICollaborationEvaluator
    {
        string _name;
        string _dataPath;
        xmlDataManager _xmlDataManager;

        /// <summary>
        /// Calculates the position of the child of a list based on whether any are inactive or not
        /// </summary>
        public string Evaluate()
        {
            if (_xmlDataManager != null && _dataPath != null && _dataPath.Length > 0)
            {
                // DataPath is spliced into the expression as is and must select the list child.
                return _xmlDataManager.evaluateXPath(string.Format("count({0}/preceding-sibling::*)+1", this._dataPath));
            }
            else
            {
                throw new NullReferenceException("ICollaborationEvaluator implemented properties have not been set.");
            }
        }

        /// <summary>
        /// The name to be assigned to the rule.
        /// </summary>
        public string Name
        {
            get { return _name; }
            // Empty values are ignored and null throws, as in the other evaluators.
            set { if (value.Length > 0) { _name = value; } }
        }

        /// <summary>
        /// The data path, should point to a list child
        /// </summary>
        public string DataPath
        {
            get { return _dataPath; }
            set { if (value.Length > 0) { _dataPath = value; } }
        }

        /// <summary>
        /// xmlDataManager instance from the CollaboratorManager if used within an collaboration rule.
        /// </summary>
        public xmlDataManager XmlDataManager
        {
            get { return _xmlDataManager; }
            set { if (value != null) { _xmlDataManager = value; } }
        }
    }
}
