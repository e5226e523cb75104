using System;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Products;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared
{

	/// <summary>
	/// Validation helpers for form fields.
	/// </summary>
	public class Validation
	{
		// No public constructor required since it's static functions only
		private Validation()
		{
		}

		#region Private Members

		/// <summary>
		/// Names shorter than this fail before the character check. For example, "A" fails with
		/// this value of 2.
		/// </summary>
		private static int minNameLength              = 2;

		#endregion Private Members
		
		#region Class Methods
		/// <summary> 
		/// To validate names
		/// </summary>
		/// <param name="nameBox"> textbox </param> 
		/// <param name="nameType"> the kind of name being validated </param>
		/// <param name="error"> The ErrorProvider on screen </param> 
		/// <param name="mandatory"> The ErrorProvider on screen </param> 
		/// 
		public static void ValidateName(TextBox nameBox, NameType nameType, ErrorProvider error, ErrorProvider mandatory)
		{
			string name = String.Empty;

			// Both providers are cleared first, so only the outcome of this call is shown.
			mandatory.SetError(nameBox, String.Empty);
			error.SetError(nameBox, String.Empty);

			switch (nameType)
			{
					
				case NameType.First : name = "first name";
					break;
				case NameType.Surname : name = "surname";
					break;
				default : name= "name";
					break;

			}
			// The length check runs first, so a one-letter name reports only the too-short error,
			// never the invalid-name error.
			if (nameBox.Text.Length < minNameLength)
            {
                error.SetError(nameBox, string.Format(UIMessageManager.GetString(UIMessage.NameTooShort),
                    name, minNameLength));
            }
			else
			{
				string input = nameBox.Text;
				if(!(StringIs.Name(input)))
                {
                    error.SetError(nameBox, string.Format(UIMessageManager.GetString(UIMessage.InvalidName),
                        name));
                }
                else
                {
                    // The mandatory provider is used to mark a valid field, so it is set only when
                    // the name passes both checks.
                    mandatory.SetError(nameBox, UIMessageManager.GetString(UIMessage.MandatoryField));
                }
			}

		}

		/// <summary> 
		/// To Validate Combo Box selections 
		/// </summary>
		/// <param name="cboProductGroup"> ProductGroup combo </param>
		/// <param name="comboBoxType"> The kind of combo being validated </param>
		/// <param name="error"> The ErrorProvider on screen </param> 
		/// <param name="mandatory"> The ErrorProvider on screen </param> 
		///
		public static void ValidateProductSelection(ComboBox cboProductGroup, ComboBoxType comboBoxType, ErrorProvider error, ErrorProvider mandatory)
		{
			error.SetError(cboProductGroup, String.Empty);
			mandatory.SetError(cboProductGroup, String.Empty);

			string definition = String.Empty;

			switch (comboBoxType)
			{
				case ComboBoxType.ProductGroup : definition = "product group";
					break;
				case ComboBoxType.ProductType : definition = "product type";
					break;
				default : definition= "list item";
					break;
			}

			string item = cboProductGroup.Text;
			// Only the displayed text is checked, not SelectedIndex.
			if (string.IsNullOrEmpty(item))
			{
				// The entry name, such as "product group", fills the placeholder of the
				// MustSelectListItem message.
				error.SetError(cboProductGroup, String.Format(UIMessageManager.GetString(UIMessage.MustSelectListItem), definition));
			}
			else
            {
                mandatory.SetError(cboProductGroup, UIMessageManager.GetString(UIMessage.MandatoryField));
            }
		}

        public static void SetTypeAndGroupForProduct(string product, ComboBox cboProductGroup, ComboBox cboProductType, XmlNode refData)
        {
            try
            {
                // An unknown product is logged as a warning and both combo boxes are left
                // unchanged.
                Product prod = ProductManager.Instance.GetProduct(product);
                // The group is set before the type. If the second call throws, the group selection
                // has already changed.
                Utilities.SetSelectedItemOnComboBox(cboProductGroup, prod.GroupName);
                Utilities.SetSelectedItemOnComboBox(cboProductType, prod.TypeName);
            }
            catch (ProductNotFoundException ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Warn(ex.Message, ex);
            }
        }
		#endregion Class Methods
	}
}
