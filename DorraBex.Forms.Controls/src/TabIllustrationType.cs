namespace DorraBex.Forms.Controls
{
	/// <summary>
	/// Values for SubTab.IllustrationType, which the form designers set on their tabs.
	/// </summary>
	public static class TabIllustrationType
	{
		/// <summary>
		/// A full application form tab; also the value a SubTab starts with.
		/// </summary>
		public const int FAF = 1;
	}
}
