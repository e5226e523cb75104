namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for IAddressConfirmed.
	/// </summary>
	public enum AddresConfirmed
	{
		/// <summary>
		/// NotSet is the default, before the user confirms or cancels.
		/// </summary>
		NotSet,
		OK,
		Cancel
	}
}
