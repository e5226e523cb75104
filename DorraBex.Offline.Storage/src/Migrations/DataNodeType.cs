namespace DorraBex.Offline.Storage.Migrations
{
    /// <summary>
    /// Where a form field keeps its content: in its value attribute or as its element text.
    /// </summary>
    internal enum DataNodeType
    {
        Text,
        Value
    }
}
