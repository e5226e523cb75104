/*
 * A list of AuditEvent objects that can be added to, indexed, counted and enumerated.
 */
using System;
using System.Collections;

namespace DorraBex.Offline.Auditing
{
	public class AuditEventCollection : IEnumerable
	{
		private ArrayList m_objList = null;

		public AuditEventCollection()
		{
			m_objList = new ArrayList();
		}

		#region methods
		public IEnumerator GetEnumerator()
		{
			return(m_objList.GetEnumerator());
		}

        /// <summary>
        /// The cast lets only an AuditEvent through and reports anything else as
        /// InvalidArgumentException; a null reference casts without error and is stored.
        /// </summary>
        public void Add(object objEvent)
        { 
            try
            {
                this.Add((AuditEvent)objEvent);
            }
            catch(InvalidCastException ex)
            {
                throw new InvalidArgumentException("You can only add an object of type AuditEvent to this Collection",ex);
            }
        }
		public void Add(AuditEvent objAuditEvent)
		{
			m_objList.Add(objAuditEvent);
		}
		#endregion

		#region accessors
		/// <summary>
		/// An index outside 0 to Count - 1 throws from the underlying ArrayList.
		/// </summary>
		public AuditEvent this[int index]
		{
			get
			{
				return((AuditEvent)m_objList[index]);
			}
		}

		public int Count
		{
			get { return m_objList.Count; }
		}
		#endregion
	}
}
