namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for IProductType.
	/// </summary>
	public enum ComboBoxType
	{
        /// <summary>
        /// NotSet is the default value.
        /// </summary>
        NotSet,
		ProductGroup,
		ProductType
	}
}
