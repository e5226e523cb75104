using System;
using System.Runtime.Serialization;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Exception object used to communicate abortion in the <see cref="TaskBase.PerformExecute"/> method.
	/// </summary>
	[Serializable]
	public class AbortedException : Exception
	{

		#region Constructors
		public AbortedException()
		{
		}


		public AbortedException(string message) : base(message)
		{
		}

	
		public AbortedException(string message, Exception innerException) : base(message, innerException)
		{
		}


		/// <summary>
		/// Needed for deserialisation, which the Serializable attribute implies.
		/// </summary>
		protected AbortedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
