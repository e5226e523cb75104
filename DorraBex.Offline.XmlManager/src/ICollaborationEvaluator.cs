namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Defines a class with a method which can have an xmlDataManager invoke a method
    /// to determine a value.
    /// Implements the Collaboration Evaluator.
    /// The implemented interface class Evaluate method returns a string based on external rules
    /// or logic, such as an external called dll, and returns the result of the method as a string.
    /// For Spec normalized dll, DorraBex.Offline.XmlManager.Extensions is used.
    /// <para>
    /// Name: the inline rule name
    /// dataPath: the node path to the related data
    /// Allows inline call of evaluator through the confgiuration definition of
    /// <rule type="evaluator">
    ///  <name>FsaPermissionRuleName</name>
    ///  <dataPath>imps/impii/protections/client/impir/fibdrs/fibdr/acaa</dataPath>
    /// </rule>
    /// </para>
    /// </summary>
    public interface ICollaborationEvaluator
    {
        /// <summary>
        /// Method that must be implemented.  
        /// Returns externally calculated string.
        /// </summary>
        /// <returns></returns>
        string Evaluate();

        /// <summary>
        /// Name of the evaluator.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Reference path to the related data.
        /// </summary>
        string DataPath { get; set; }

        /// <summary>
        /// The xmlDataManager instance, if needed within the extended method.
        /// </summary>
        xmlDataManager XmlDataManager { get; set; }
    }
}
