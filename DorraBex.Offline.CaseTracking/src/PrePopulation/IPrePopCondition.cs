/*
 * A prepopulation condition: IsValid evaluates it, while Description and ErrorMessage supply its
 * text.
 */
namespace DorraBex.Offline.CaseTracking.PrePopulation
{
	public interface IPrePopCondition
	{
		bool IsValid();
		string Description { get; }
		string ErrorMessage { get; }
	}
}
