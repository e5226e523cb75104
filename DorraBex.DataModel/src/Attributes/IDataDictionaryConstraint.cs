namespace DorraBex.DataModel.Attributes
{
    /// <summary>
    /// Marks an attribute that limits where a data model property applies (form or illustration type).
    /// </summary>
    public interface IDataDictionaryConstraint
    {
    }
}
