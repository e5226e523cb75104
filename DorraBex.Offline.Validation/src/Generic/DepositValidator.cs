/*
 * Holds a deposit's source, amount and builder scheme as strings; AmountOfDeposit is stored in a
 * field named amount. Unlike its neighbours, it has no [Serializable] attribute.
 */
namespace DorraBex.Offline.Validation.Generic
{
	/// <summary>
	/// Summary description for DepositValidator.
	/// </summary>
	public class DepositValidator
	{
		private string source;
		private string amount;
		private string builderScheme;

		public string Source
		{
			get { return source; }
			set { source = value; }
		}

		public string AmountOfDeposit
		{
			get { return amount; }
			set { amount = value; }
		}

		public string BuilderScheme
		{
			get { return builderScheme; }
			set { builderScheme = value; }
		}
	}
}
