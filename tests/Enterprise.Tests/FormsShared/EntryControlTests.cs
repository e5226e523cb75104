/*
 * Exercises the forms' shared entry controls on their own, with no form to host them. Each test
 * makes one control, sets either its parts or its ControlText, and checks three things: the text
 * it stores, how a stored value splits back into its parts, and what Clear leaves. A private
 * subclass reaches the protected key handling of PasswordTextbox. The name test reads the messages
 * that Validation.ValidateName leaves on two ErrorProvider instances.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using Xunit;

namespace Enterprise.Tests.FormsShared
{
    /// <summary>
    /// The entry controls that the forms store in their XML through ControlText.
    /// </summary>
    public class EntryControlTests
    {
        [Fact]
        public void SortCode_KeepsDigitsOnly_AndStoresThePartsJoinedByDashes()
        {
            var sortCode = new SortCode();

            // Non-digits are dropped from each part, so "1a" keeps "1" and "5-6" keeps "56". The
            // parts are not padded, which gives "1-34-56".
            sortCode.tbPartOne.Text = "1a";
            sortCode.tbPartTwo.Text = "34";
            sortCode.tbPartThree.Text = "5-6";

            Assert.Equal("1-34-56", sortCode.ControlText);

            // A stored value is split at its dashes back into the three boxes.
            sortCode.ControlText = "12-34-56";
            Assert.Equal(new[] { "12", "34", "56" }, new[] { sortCode.tbPartOne.Text, sortCode.tbPartTwo.Text, sortCode.tbPartThree.Text });

            sortCode.Clear();
            // Cleared parts give an empty string, not "--".
            Assert.Equal(string.Empty, sortCode.ControlText);
        }

        [Fact]
        public void TelephoneNumber_StoresCodeAndNumberJoinedByADash_AndEmptyAsNoValue()
        {
            var telephone = new TelephoneNumber();

            // The stored value is split at the dash into the area code and the number.
            telephone.ControlText = "01632-960123";

            Assert.Equal("01632", telephone.tbPartOne.Text);
            Assert.Equal("960123", telephone.tbPartTwo.Text);
            Assert.Equal("01632-960123", telephone.ControlText);
            // For display, the parts are joined by a space instead of the stored dash.
            Assert.Equal("01632 960123", telephone.GetPhoneNumber());

            telephone.Clear();
            Assert.Equal(string.Empty, telephone.ControlText);
        }

        [Fact]
        public void KfiReference_ANewReferenceWithoutItsSecondPart_ClearsTheOldSecondPart()
        {
            var reference = new KFI();

            // The first value sets both parts. The second has no dash, and the stored text comes
            // back as "12345" alone, so setting it must empty the old second part "001" rather
            // than keep it.
            reference.ControlText = "123456789012-001";
            reference.ControlText = "12345";

            Assert.Equal("12345", reference.ControlText);
        }

        [Fact]
        public void AddressWithoutFlatNo_TakesAHouseNameOf32AndAHouseNumberOf6Characters()
        {
            var address = new AddressWithoutFlatNo();

            Assert.Equal(32, address.tbHouseName.MaxLength);
            Assert.Equal(6, address.tbHouseNumber.MaxLength);
        }

        /// <summary>
        /// Raises the protected OnKeyDown first and then replaces the selection, in the order a
        /// real key press reaches the box.
        /// </summary>
        private class TypedPasswordTextbox : PasswordTextbox
        {
            public void Type(Keys key, string typed)
            {
                OnKeyDown(new KeyEventArgs(key));
                SelectedText = typed;
            }
        }

        [Fact]
        public void PasswordTextbox_TypingWhileTheMaskIsShown_ReplacesThePassword()
        {
            var password = new TypedPasswordTextbox();
            password.Text = "abc12345";

            // The caret is put after the shown mask, as the End key does, and a letter is typed.
            password.Select(password.MaxLength, 0);
            password.Type(Keys.X, "x");

            // Only the typed letter remains, not "abc12345" with "x" added.
            Assert.Equal("x", password.Text);
        }

        [Fact]
        public void NationalInsuranceNumber_AcceptsLettersAndDigitsOnlyWhereTheFormatHasThem()
        {
            var box = new CustomTextBox();
            // In this format A marks a letter position and X a digit position, as the accepted and
            // rejected keys below bear out.
            box.SetFormat("AAXXXXXXA", true);

            // Calls the key-press handler directly with the caret at the end of the typed text; a
            // press left unhandled counts as accepted.
            Func<string, char, bool> accepted = (typed, key) =>
            {
                box.Text = typed;
                box.SelectionStart = typed.Length;
                var press = new KeyPressEventArgs(key);
                box.CustomTextBox_KeyPress(box, press);
                return !press.Handled;
            };

            // Position 0 is A, so 'Q' is taken and '1' refused.
            Assert.True(accepted("", 'Q'));
            Assert.False(accepted("", '1'));
            // Position 2 is X, so '1' is taken and 'A' refused; position 8 is A, so 'C' is taken.
            Assert.True(accepted("QQ", '1'));
            Assert.False(accepted("QQ", 'A'));
            Assert.True(accepted("QQ123456", 'C'));
            // At nine characters the format is full, so any further key is refused.
            Assert.False(accepted("QQ123456C", 'D'));
            Assert.Equal(9, box.MaxLength);
            Assert.Equal(CharacterCasing.Upper, box.CharacterCasing);
        }

        [Fact]
        public void Postcode_StoresOutwardAndInwardCodeJoinedByADash()
        {
            var postcode = new Postcode();

            // The space typed between the outward and inward codes is stored as a dash.
            postcode.ControlText = "SW1A 1AA";

            Assert.Equal("SW1A-1AA", postcode.ControlText);
            Assert.False(postcode.ContainsEmptyEntry);

            // Blanking either part makes the control report an empty entry.
            postcode.tbPartTwo.Text = "";
            Assert.True(postcode.ContainsEmptyEntry);

            postcode.Clear();
            Assert.Equal(string.Empty, postcode.Value);
        }

        [Fact]
        public void DateFields_GivesADateOnlyWhenThePartsMakeOne()
        {
            var date = new DateFields();
            int changes = 0;
            date.DateChanged += () => changes++;

            // 2024 is a leap year, so all three parts make a real date.
            date.ControlText = "29/02/2024";

            Assert.Equal(new DateTime(2024, 2, 29), date.GetDate());
            Assert.Equal("29/02/2024", date.GetDateAsString());
            // Only checks that DateChanged fired, not how many times.
            Assert.True(changes > 0);

            // 2023 has no 29 February, so the parts are complete but make no date: GetDate gives
            // DateTime.MinValue and GetDateAsString gives an empty string.
            date.ControlText = "29/02/2023";
            Assert.True(date.IsComplete());
            Assert.Equal(DateTime.MinValue, date.GetDate());
            Assert.Equal(string.Empty, date.GetDateAsString());

            // Day and month are padded to two digits.
            date.SetDate(new DateTime(2001, 3, 5));
            Assert.Equal("05/03/2001", date.ControlText);

            // DateTime.MinValue is written as an empty field.
            date.SetDate(DateTime.MinValue);
            Assert.Equal(string.Empty, date.ControlText);
        }

        [Fact]
        public void ValidateName_ReportsATooShortOrInvalidName_AndMarksAGoodOneAsDone()
        {
            var nameBox = new TextBox();
            var error = new ErrorProvider();
            var mandatory = new ErrorProvider();

            // A single letter is below the two-character minimum for a surname.
            nameBox.Text = "A";
            Validation.ValidateName(nameBox, NameType.Surname, error, mandatory);
            Assert.Equal("The surname must be at least 2 characters long.", error.GetError(nameBox));

            // The "!" is not an allowed name character.
            nameBox.Text = "Sm!th";
            Validation.ValidateName(nameBox, NameType.First, error, mandatory);
            Assert.Equal("The first name contains characters that are not allowed.", error.GetError(nameBox));

            // The same error provider is reused, so an empty message shows the earlier error was
            // cleared. The mandatory provider gets "This field is required." instead.
            nameBox.Text = "Smith";
            Validation.ValidateName(nameBox, NameType.Surname, error, mandatory);
            Assert.Equal(string.Empty, error.GetError(nameBox));
            Assert.Equal("This field is required.", mandatory.GetError(nameBox));
        }
    }
}
