namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for INameType.
	/// </summary>
	public enum NameType
	{
		/// <summary>
		/// NotSet is the default value.
		/// </summary>
		NotSet,
		First,
		Surname
	}
}
