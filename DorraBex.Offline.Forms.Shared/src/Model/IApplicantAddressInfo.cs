/*
 * Read-only address parts for an applicant, with the move-in date and nature of occupancy held as
 * strings, and a flag marking the current address.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IApplicantAddressInfo
    {       
        string HouseName { get; }
        string FlatFloorNumber { get;}
        string HouseNumber { get;}  
        string Street { get; }
        string District { get; }
        string Town { get; }
        string County { get; }
        string Postcode { get; }        
        string DateMovedIn { get; }
        string NatureOfOccupancy { get; }
        bool IsCurrentAddress { get; }
    }
}
