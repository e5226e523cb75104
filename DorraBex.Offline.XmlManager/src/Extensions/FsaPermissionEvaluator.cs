using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager.Extensions
{
    /// <summary>
    /// Calls an implemented helper method which returns the current selected 
    /// impir attribute of the "imps" or "mgrimps" branches of the xml path 
    /// configured in the form configuration. The method is to return data for 
    /// validating FSA Permission Levels in the offline system.
    /// <para>Implemented using the XML declared as:</para>
    /// <para>&lt;rule name=&quot;IsFsaPermissionRuleMet&quot; extern=&quot;DorraBex.Offline.XmlManager.Extensions.FsaPermissionEvaluator&quot;&gt;&#xD;
    /// &lt;nodelist&gt;&lt;searchPath&gt;imps/impii/protections/client/impir/fibdrs/fibdr/acaa&lt;/searchPath&gt;&lt;/nodelist&gt;&#xD;
    /// &lt;/rule&gt;
    /// </para>
    /// </summary>
    public class FsaPermissionEvaluator : ICollaborationEvaluator
    {
        private string mName;
        private string mDataPath;
        private xmlDataManager mXmlDataManager;

        /// <summary>
        /// External dll implemented method for evaluation of a "value".
        /// </summary>
        /// <returns>integer "value" as string</returns>
        public string Evaluate()
        {
            // The current user is read before the guard below, so a missing user fails even when
            // properties are unset.
            var userData = UserManager.ObsoleteCurrentUser;
            var impiRoutes = userData.ImpiRoutes;
            var currentPermissionLevel = FsaPermissionLevel.Unknown;
            var result = string.Empty;
            if (mXmlDataManager != null && mDataPath != null && mDataPath.Length > 0)
            {
                try
                {
                    // The value at the data path is taken as an impir route id.
                    result = mXmlDataManager.getValue(mDataPath);
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
            else 
            {
                // Name, DataPath and XmlDataManager must be set first; setters ignore empty
                // strings and null, so they cannot be cleared.
                throw new System.NullReferenceException("ICollaborationEvaluator implemented properties have not been set.");
            }
            if (!xmlData.IsNullOrEmpty(result))
            {
                // An id with no matching route leaves the level at Unknown.
                var impirIndex = Utils.ConvertToInt(result);
                var impiRoute = impiRoutes.GetImpiRouteById(impirIndex);
                if (impiRoute != null)
                {
                    currentPermissionLevel = impiRoute.FsaPermissionLevel;
                }
            }

            // Returns the numeric value of the enum as a string, e.g. Unknown becomes "-1".
            return ((int)currentPermissionLevel).ToString();
        }

        /// <summary>
        /// The name to be assigned to the rule.
        /// </summary>
        public string Name
        {
            get { return mName; }
            // An empty value is ignored and the old name kept; null throws.
            set { if (value.Length > 0) { mName = value; } }
        }

        /// <summary>
        /// The data path, should point to the "xx_fsa" node for the case.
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
