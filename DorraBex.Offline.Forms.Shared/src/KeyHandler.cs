using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Summary description for KeyHandler.
    /// </summary>
    public class KeyHandler
    {
        /// <summary>
        /// Returns true for backspace and the Ctrl+C, Ctrl+V and Ctrl+X control characters, so
        /// every handler below lets editing and clipboard keys through whatever its own character
        /// rules are.
        /// </summary>
        private static bool commonKeyStrokes(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == Convert.ToChar(8)) || // backspace
                (e.KeyChar == Convert.ToChar(3)) || // copy
                (e.KeyChar == Convert.ToChar(22)) || // paste
                (e.KeyChar == Convert.ToChar(24))    // cut
            )
            {
                return true;
            }
            else
                return false;

        }

        #region HandleNumericOnlyKeyPress
        // Numeric Only Key handler. Use to allow and/or restrict numerical characters only to ready the Key Stream.
        public static bool HandleNumericOnlyKeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the other handlers, this one returns false for editing keys while still
            // leaving them unhandled, so the return value means "a digit was typed", not "the key
            // was allowed".
            if (KeyHandler.commonKeyStrokes(sender, e))
            {
                // Leaving Handled false lets the TextBox act on the key; setting it true swallows
                // the keystroke.
                e.Handled = false;
                return false;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }

        } // end HandleNumericOnlyKeyPress
        #endregion

        #region HandleAlphaNumericsKeyPress
        // Alpha Numerics Only Key handler. Use to allow and/or restrict numerical and Alphabetic characters of either case only to ready the Key Stream.
        public static bool HandleAlphaNumericsKeyPress(object sender, KeyPressEventArgs e)
        {
            // Here editing keys return true, so callers cannot tell a clipboard key from a typed
            // character by the result.
            if (KeyHandler.commonKeyStrokes(sender, e))
            {
                e.Handled = false;
                return true;
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9' || // numeric
                e.KeyChar >= 'a' && e.KeyChar <= 'z' || // alpha, lower case
                e.KeyChar >= 'A' && e.KeyChar <= 'Z'    // alpha, upper case
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }
        #endregion

        #region HandleNameKeyPress
        //Surname has to be on its own as it doesn't allow numerals
        public static bool HandleSurnameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows ASCII letters, hyphen, apostrophe and space; digits and accented letters are
            // rejected.
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= 'a' && e.KeyChar <= 'z'
                || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                || e.KeyChar == '-' || e.KeyChar == '\'' || e.KeyChar == ' '
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }

        // key handler for forname - the reason there's another one is that it doesn't require
        // <space> or numerals.
        public static bool HandleForenameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Same as the surname rule but without space.
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= 'a' && e.KeyChar <= 'z'
                || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                || e.KeyChar == '-' || e.KeyChar == '\''
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }

        // key handler for nationality for non-EEA entities.
        public static bool HandleNationalityNonEEAKeyPress(object sender, KeyPressEventArgs e)
        {
            // Widest of the name rules: digits, letters, hyphen, apostrophe, full stop and space.
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                || e.KeyChar == '-' || e.KeyChar == '\'' || e.KeyChar == '.' || e.KeyChar == ' '
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }


        #endregion
        #region HandlePhoneNumberKeyPress
        // key handler for HomePhone (telephone numerical values plus space characters only)
        public static bool HandlePhoneNumberKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and space, so '+' and brackets cannot be typed.
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == ' '
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }
        #endregion
        #region HandleHouseNameKeyPress
        /// <summary>
        /// The '@' is accepted only while the box holds none, so at most one can be typed. Sender
        /// must be a TextBox or the cast throws. Underscore and '+' are rejected.
        /// </summary>
        public static bool HandleEmailAddressKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                || e.KeyChar == '-' || e.KeyChar == '.'
                || (e.KeyChar == '@' && ((TextBox)sender).Text.IndexOf('@') == -1)
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }

        /// <summary>
        /// House names also take '&amp;' and '/', besides hyphen, apostrophe and space.
        /// </summary>
        public static bool HandleHouseNameKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                || e.KeyChar == '-' || e.KeyChar == '\'' || e.KeyChar == ' ' || e.KeyChar == '&' || e.KeyChar == '/'
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }
        #endregion
        #region HandleFlatFloorNumberKeyPress
        /// <summary>
        /// No space or apostrophe here, only letters, digits, hyphen and '/'.
        /// </summary>
        public static bool HandleFlatFloorNumberKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                    e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                    || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                    || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                    || e.KeyChar == '-' || e.KeyChar == '/'
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }



        }
        #endregion
        #region HandleHouseNumberKeyPress
        /// <summary>
        /// House numbers allow letters (for suffixes) and hyphen, but no space or '/'.
        /// </summary>
        public static bool HandleHouseNumberKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                    e.KeyChar >= '0' && e.KeyChar <= '9'
                    || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                    || e.KeyChar >= 'A' && e.KeyChar <= 'Z'
                    || e.KeyChar == '-'
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }
        #endregion
        #region HandleStreetDistrictKeyPress 
        // for Street, Town, District ... about or around paragraph 205 of APIA
        public static bool HandleStreetDistrictKeyPress(object sender, KeyPressEventArgs e)
        {
            // Street and district allow apostrophe; the town/county handler below does not.
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                            e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                            || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                            || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                            || e.KeyChar == '-' || e.KeyChar == '\'' || e.KeyChar == ' ' || e.KeyChar == '&'
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }
        }
        #endregion
        #region HandleTownCoutyKeyPress 
        // for Town, County ... about or around paragraph 205 of APIA
        public static bool HandleTownCountyKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                            e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                            || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                            || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                            || e.KeyChar == '-' || e.KeyChar == ' ' || e.KeyChar == '&'
            )
            {
                e.Handled = false;
                return true;
            }
            else
            {
                e.Handled = true;
                return false;
            }

        }

        #endregion
        #region HandleEmployerNameKeyPress
        // Brackets are allowed as employer names may contain them.
        public static bool HandleEmployerNameKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                            e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                            || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                            || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                            || e.KeyChar == '-' || e.KeyChar == ' ' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')'
            )
            { e.Handled = false; return true; }
            else { e.Handled = true; return false; }
        }
        #endregion

        #region HandleArrearsDetailsKeyPress
        /// <summary>
        /// Allows the pound sign and full stop so amounts can be typed; hyphen is not allowed.
        /// </summary>
        public static bool HandleArrearsDetailsKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyHandler.commonKeyStrokes(sender, e) ||
                            e.KeyChar >= '0' && e.KeyChar <= '9' // numeral
                            || e.KeyChar >= 'a' && e.KeyChar <= 'z'
                            || e.KeyChar >= 'A' && e.KeyChar <= 'Z' // letters
                            || e.KeyChar == '£' || e.KeyChar == '\'' || e.KeyChar == ' ' || e.KeyChar == '&' || e.KeyChar == '.'
            )
            { e.Handled = false; return true; }
            else { e.Handled = true; return false; }
        }
        #endregion

        #region CapitaliseText ...
        /// <summary>
        /// Capitalises the Textbox text ...
        /// </summary>
        /// <param name="sender">TextBox control</param>
        /// <param name="e">event argument</param>		
        public static void CapitaliseText(object sender, System.EventArgs e)
        {
            // Any other sender is ignored.
            if (sender is TextBox)
            {
                // The caret goes to the end of the selection, so a restored position never lands
                // inside replaced text.
                int selPos = ((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength;
                char lastChar = ' ';
                // chars is a snapshot taken before the loop. Case changes do not alter length, so
                // indices into it stay aligned with Text.
                char[] chars = ((TextBox)sender).Text.ToCharArray();
                for (int i = 0; i < ((TextBox)sender).Text.Length; i++)
                {

                    char currChar = chars[i];
                    //ensure first letter is always capitalized
                    if (lastChar == ' ')
                    {
                        // Either comparison is true for every char, so in effect every character
                        // after a space is passed through ToUpper; non-letters are unchanged by
                        // it.
                        if (currChar >= 'a' || currChar <= 'z')
                            ((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0, i) + ((TextBox)sender).Text.Substring(i, 1).ToUpper() + ((TextBox)sender).Text.Substring(i + 1);

                    }
                    else if (currChar >= 'A' || currChar <= 'Z') // only lcase uppercase letters
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0, i) + ((TextBox)sender).Text.Substring(i, 1).ToLower() + ((TextBox)sender).Text.Substring(i + 1);

                    // Tracking the original char means only a space starts a new word; after a
                    // hyphen or apostrophe the next letter is lowered. Example: "o'neil smith"
                    // becomes "O'neil Smith".
                    lastChar = currChar;
                }
                // Each Text assignment inside the loop raises TextChanged again; the caret is put
                // back once at the end.
                try
                {
                    ((TextBox)sender).SelectionStart = selPos;
                }

                catch (Exception)
                {
                    // Do nothing ;;  ... could be an insert or something, cannot do some stuff at alll for text-file lengths and address matching ... also cannot populate the control to its absolute maximum.
                }
            }
        }
        #endregion


        /// <summary>
        /// Strips every character not allowed, e.g. with allowedChars "-" and numeric only, pasted
        /// "12a-3" becomes "12-3".
        /// </summary>
        public static void HandleTextChanged(string allowedChars, bool allowAlpha, bool allowNumeric, object sender, System.EventArgs e)
        {
            if (sender is TextBox)
            {
                // Taken before removal, so once characters are stripped it can point past the new
                // end; the setter clamps or throws, and the catch below absorbs that.
                int selPos = ((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength;
                for (int i = 0; i < ((TextBox)sender).Text.Length; i++)
                {

                    char currChar = ((TextBox)sender).Text[i];
                    if (!AllowedChar(currChar, allowAlpha, allowNumeric, allowedChars))
                    {
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
                        // Step back so the character that shifted into position i is checked too.
                        i--;
                    }
                }
                try
                {
                    if (selPos >= 0)
                        ((TextBox)sender).SelectionStart = selPos;
                }
                catch (Exception)
                {
                    // Do nothing ;;  ... could be an insert or something, cannot do some stuff at alll for text-file lengths and address matching ... also cannot populate the control to its absolute maximum.
                }
            }

        }

        /// <summary>
        /// Explicit allowedChars are checked first, so they work even when both alpha and numeric
        /// are off. An empty allowedChars adds nothing.
        /// </summary>
        private static bool AllowedChar(char check, bool allowAlpha, bool allowNumeric, string allowedChars)
        {
            foreach (char c in allowedChars)
            {
                if (c == check) { return true; }
            }
            if (allowAlpha)
            {
                if (check >= 'a' && check <= 'z' || check >= 'A' && check <= 'Z') { return true; }
            }

            if (allowNumeric)
            {
                if (check >= '0' && check <= '9') { return true; }
            }

            return false;
        }

        /// <summary>
        /// Builds an anchored pattern from only the first maskLength mask characters, so a
        /// partially typed value can match the mask's prefix. Example: mask "AA99", length 3 gives
        /// "^[A-Z][A-Z][0-9]". There is no "$", so longer text still matches the prefix.
        /// </summary>
        private static string maskToRegExp(string mask, int maskLength)
        {
            string strRet = "";

            // Clamped so a text longer than the mask does not index past its end.
            maskLength = maskLength > mask.Length ? mask.Length : maskLength;

            // 9 = numerals (0-9)
            // A = upper case alpha characters (A - Z)
            // C = alpha characters of either case (A - Z and a - z)
            // a = lower case alpha characters (a-z)
            if (mask.Length > 0)
            {
                // Mask start
                strRet = "^";

                // Get each char
                char[] chars = mask.ToCharArray();

                // Mask characters other than 9, A, a and C add nothing, so they impose no position
                // of their own and shift the later positions.
                for (int maskCharCount = 0; maskCharCount < maskLength; maskCharCount++)
                {
                    switch (chars[maskCharCount])
                    {
                        case '9': strRet += "[0-9]"; break;
                        case 'A': strRet += "[A-Z]"; break;
                        case 'a': strRet += "[a-z]"; break;
                        case 'C': strRet += "[A-Za-z]"; break;
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// Checks the text as it would be after the key press: the selection replaced by the key,
        /// or deleted on backspace. Returns whether that text fits the mask (copy, paste and cut
        /// always pass), and does not set e.Handled itself.
        /// </summary>
        public static bool HandleKeyPressMask(string strMask, bool ignoreEmptyString, object sender, KeyPressEventArgs e)
        {
            bool passedMask = false;

            string strRegExp;

            TextBox txbInput = (TextBox)sender;

            int intSelLen = txbInput.SelectionLength;
            int intStartSel = txbInput.SelectionStart;
            string strTextVal = txbInput.Text;

            if (e.KeyChar == Convert.ToChar(8)) // backspace
            {
                // Backspace with no selection removes nothing here; only the selected range is
                // cut.
                strTextVal = strTextVal.Substring(0, intStartSel) + strTextVal.Substring(intStartSel + intSelLen);
            }
            else if (KeyHandler.commonKeyStrokes(sender, e)) // copy, paste or cut
            {
                return true;
            }
            else
            {
                strTextVal = strTextVal.Substring(0, intStartSel) + e.KeyChar.ToString() + strTextVal.Substring( // ok
                  intStartSel + intSelLen);

            }



            // With ignoreEmptyString an empty result always passes; otherwise "" is matched
            // against "^" and passes too.
            if (strTextVal == "" && ignoreEmptyString)
            {
                passedMask = true;
            }
            else
            {

                // Get reg exp from mask
                strRegExp = maskToRegExp(strMask, strTextVal.Length);

                // Passed if matched
                passedMask = System.Text.RegularExpressions.Regex.IsMatch(strTextVal, strRegExp);
            }
            return passedMask;
        }

    }
}
