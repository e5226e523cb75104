namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// Obsolete: use the FormType enum instead.
    /// </summary>
    [System.Obsolete]
	public class FormTypeStrings
	{
		public const string DIP		= "DIP";
		public const string FAF		= "FAF";
		public const string KFI		= "KFI";
		
		public const string BTLDIP = "BTLDIP";
		public const string BTLFAF = "BTLFAF";
		
		/// <summary>
		/// The private constructor stops instances of this constants-only class from being created.
		/// </summary>
		private FormTypeStrings(){}
	}
}
