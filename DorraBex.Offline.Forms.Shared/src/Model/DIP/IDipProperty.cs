/*
 * A property that also exposes the loan associated with it.
 */
namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	public interface IDipProperty : IProperty
	{
		IPropertyLoan AssociatedLoan { get; }
	}
}
