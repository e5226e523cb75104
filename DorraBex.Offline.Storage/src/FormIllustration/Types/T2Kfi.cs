namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	/// <summary>
	/// An illustration downloaded from the lender (T2KFI), opened in the Illustration form from
	/// its stored data; as the plain Kfi but of its own RALDARO type, which names the stored data.
	/// </summary>
	public class T2Kfi : Kfi
	{
		public override raldaroFormType RaldaroFormType
		{
			get { return raldaroFormType.T2KFI; }
		}
	}
}
