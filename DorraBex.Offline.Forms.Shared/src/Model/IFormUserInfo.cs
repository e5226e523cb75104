/*
 * Settable user ID, email and telephone for the form's user, with fixed slots for three
 * subordinate user IDs and emails.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IFormUserInfo
    {		
        string UserId { get; set; }
        string UserEmail { get; set; }
        string Subordinate1UserId { get; set; }
        string Subordinate1Email { get; set; }
        string Subordinate2UserId { get; set; }
        string Subordinate2Email { get; set; }
        string Subordinate3UserId { get; set; }
        string Subordinate3Email { get; set; }
		string UserTelephone { get; set; }
	}
}
