/*
 * Read-only indexed applicant list with a joint flag. Because T is covariant, an
 * IApplicantList<IDIPApplicant> can be used as an IApplicantList<IApplicant>.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IApplicantList<out T> where T : IApplicant
	{
		int Count { get; }		
		T this[int index] { get; }
		bool IsJoint { get; }
	}
}
