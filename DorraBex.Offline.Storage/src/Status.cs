/*
 * A plain data holder pairing a stage name, a date and a completion status string. The
 * three-argument constructor sets all of them, and the parameterless one leaves the strings null
 * and the date at DateTime's default.
 */
using System;

namespace DorraBex.Offline.Storage
{
	/// <summary>
	/// Summary description for Status.
	/// </summary>
	public class Status
	{
		public Status()
		{
		}
		public Status(string stage, DateTime date, string completionStatus)
		{
			this.stage = stage;
			this.date = date;
			this.completionStatus = completionStatus;
		}

		private string stage;
		public string Stage
		{	
			get
			{
				return stage;
			}
			set
			{
				stage = value;
			}
		}

		private DateTime date;
		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}

		private string completionStatus;
		public string CompletionStatus
		{
			get
			{
				return completionStatus;
			}
			set
			{
				completionStatus = value;
			}
		}
	}
}
