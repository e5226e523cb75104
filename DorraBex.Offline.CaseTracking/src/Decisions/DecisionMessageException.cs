using System;
using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Custom exception to be thrown when an error is sent from the ACS Decision System
	/// </summary>
	public class DecisionMessageException : Exception
	{
		private XmlNode _DecisonMessage;
		
		public DecisionMessageException() : base()
		{
			// Empty Constructor for serialisation
		}

		public DecisionMessageException(string message) : base(message)
		{
			// Parameterised Constructor as per Exception Class
		}

		/// <summary>
		/// The message node is kept so that callers can inspect the raw decision returned by the
		/// engine.
		/// </summary>
		public DecisionMessageException(string message, XmlNode decisionMessage) : base (message)
		{
			_DecisonMessage = decisionMessage;
		}


		/// <summary>
		/// The decision message returned from the decision engine
		/// </summary>
		public XmlNode DecisionMessage
		{
			get {return _DecisonMessage;}
			set {_DecisonMessage = value;}
		}
	}
}
