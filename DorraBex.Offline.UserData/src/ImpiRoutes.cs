/*
 * Keeps a typed, ordered list of ImpiRoute objects on top of CollectionBase, which passes every
 * add, insert and replace through OnValidate. Duplicates are allowed. The lookups scan from the
 * start and return the first match.
 */
namespace DorraBex.Offline.UserData
{
	using System.Collections;
	
	public class ImpiRoutes : CollectionBase
	{
		/// <summary>
		/// Indexer
		/// </summary>
		public ImpiRoute this[int index]
		{
			get { return ((ImpiRoute)(List[index])); }
			set { List[index] = value; }
		}
		
		public int Add(ImpiRoute value)
		{
			return List.Add(value);
		}
		
		public int IndexOf(ImpiRoute value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, ImpiRoute value)
		{
			List.Insert(index, value);
		}
		
		public void Remove(ImpiRoute value)
		{
			List.Remove(value);
		}
		
		public bool Contains(ImpiRoute value)
		{
			return List.Contains(value);
		}
		
		protected override void OnInsert(int index, object value)
		{
		}
		protected override void OnRemove(int index, object value)
		{
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}
		protected override void OnValidate(object value)
		{
			// Compares exact types, so an instance of a class derived from ImpiRoute is also
			// refused.
			if (value.GetType() != typeof(ImpiRoute))
			{
				throw new System.ArgumentException("Value must be of type ImpiRoute.", "value");
			}
		}
		
		public ImpiRoute GetImpiRouteById(int routeId)
		{
			foreach (ImpiRoute impiroute in List)
			{
				if (impiroute.RouteId == routeId)
				{
					return impiroute;
				}
			}
			// Returns null, not an exception, when no route has the ID, so callers must check the
			// result.
			return null;
		}
		
		public ImpiRoute GetImpiRouteByName(string routeName)
		{
			foreach (ImpiRoute impiroute in List)
			{
				// Uses ordinal, case-sensitive string equality.
				if (impiroute.RouteName == routeName)
				{
					return impiroute;
				}
			}
			return null;
		}
		
		public void AddRange(ImpiRoutes impiRoutes)
		{
			foreach (ImpiRoute impiroute in impiRoutes)
			{
				// Adding through List keeps the OnValidate check for each copied route.
				List.Add(impiroute);
			}
		}
	}
}
