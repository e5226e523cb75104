namespace DorraBex.Security.Principal
{
    /// <summary>
    /// The kind of resource an identity names; written as the TYPE part of TYPE:REALM\RESOURCE.
    /// </summary>
    public enum NrIdentityType
    {
        User,
        Server
    }
}
