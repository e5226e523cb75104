/*
 * Holds one route's ID, name, FSA level, self-certification flag and direct valuation permission,
 * copied from a registration Route by CreateFrom. The ID and name setters validate their input, so
 * bad source data makes CreateFrom throw rather than return an object.
 */
namespace DorraBex.Offline.UserData
{
	using System;
	using DorraBex.Registration.Core;
	
	public class ImpiRoute
	{
		#region private fields
		private int mRouteId;
		private string mRouteName;
		private FsaPermissionLevel mFsaPermissionLevel;
        private bool mSelfCertAllowed;
		private DirectValPermission dValPermission;
		#endregion
		
        public static ImpiRoute CreateFrom(Route route)
        {
            ImpiRoute impiRoute = new ImpiRoute();
            impiRoute.DirectValPermission = route.DirectValPermission;
            impiRoute.FsaPermissionLevel = route.FsaPermissionLevel;
            // Self-certification is read from the route's permission set rather than copied from a
            // field.
            impiRoute.IsSelfCertAllowed = route.HasPermission(RoutePermission.SelfCertification);
            impiRoute.RouteId = (int) route.ID;
            impiRoute.RouteName = route.Name;
            return impiRoute;
        }

        public int RouteId
		{
			get { return mRouteId; }
			set
			{
				// Zero is accepted; only negative IDs are refused.
				if (value < 0)
				{
					throw new ArgumentException("The Route ID is invalid!");
				}
				
				mRouteId = value;
			}
		}
		
		public string RouteName
		{
			get { return mRouteName; }
			set
			{
				// Both null and empty names throw, though an ImpiRoute made with the constructor
				// holds null until this is set.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("The Route Name is invalid!");
				}
				
				mRouteName = value;
			}
		}
		
		public FsaPermissionLevel FsaPermissionLevel
		{
			get { return mFsaPermissionLevel; }
			set { mFsaPermissionLevel = value; }
		}
				
        public bool IsSelfCertAllowed
        {
            get { return mSelfCertAllowed; }
            set { mSelfCertAllowed = value; }
        }
				
        public DirectValPermission DirectValPermission
        {
            get { return dValPermission; }
            set { dValPermission = value; }
        }

	}
}
