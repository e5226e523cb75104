/*
 * Holds a flat's details as seven strings: flats in the block, levels, purpose-built, studio,
 * lift, deck access and owner-occupation percentage. Each value sits in a private field behind a
 * read/write property. No property checks or converts its value, so null, empty and non-numeric
 * text are all kept as given. PropertyValidator creates one of these for its FlatDetails.
 */
using System;

namespace DorraBex.Offline.Validation.FAFValidation
{
	/// <summary>
	/// Summary description for FlatValidator.
	/// </summary>
	[Serializable]
	public class FlatValidator
	{
		private string numberOfFlatsInBlock;
		private string numberOfLevels;
		private string  purposeBuilt;
		private string isStudio;
		private string buildingHasLift;
		private string deckAccess;
		private string percentageOfOwnerOccupationInBlock;

		public string  NumberOfFlatsInBlock
		{
			get { return numberOfFlatsInBlock; }
			set { numberOfFlatsInBlock = value; }
		}

		public string NumberOfLevels
		{
			get { return numberOfLevels; }
			set { numberOfLevels = value; }
		}

		public string PurposeBuilt
		{
			get { return purposeBuilt; }
			set { purposeBuilt = value; }
		}

		public string IsStudio
		{
			get { return isStudio; }
			set { isStudio = value; }
		}

		public string BuildingHasLift
		{
			get { return buildingHasLift; }
			set { buildingHasLift = value; }
		}

		public string DeckAccess
		{
			get { return deckAccess; }
			set { deckAccess = value; }
		}

		public string PercentageOfOwnerOccupationInBlock
		{
			get { return percentageOfOwnerOccupationInBlock; }
			set { percentageOfOwnerOccupationInBlock = value; }
		}
	}
}
