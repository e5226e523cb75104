using System;
using System.Collections.Generic;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Policy
{
    /// <summary>
    /// Describes policies for password and personal data credentials.
    /// </summary>
    public sealed class CredentialsPolicy
    {
        /// <summary>
        /// Length bounds are inclusive: passwords of 8 to 32 characters pass this check.
        /// </summary>
        private int minimumPasswordLength = 8;
        private int maximumPasswordLength = 32;
        private int minimumPersonalInfoLength = 2;
        private int maximumPersonalInfoLength = 32;

        // Defines the maximum recurrence of repeating characters on a scale of 0 to 1
        private double maximumRepeatCharacters = 0.75;

        // Defines the maximum allowed sequential characters on a scale of 0 to 1
        private double maximumSequentialCharacters = 0.75;


        /// <summary>
        /// Gets the maximum password length.
        /// </summary>
        public int MaximumPasswordLength
        {
            get { return maximumPasswordLength; }
        }

        /// <summary>
        /// Gets the minimum password length.
        /// </summary>
        public int MinimumPasswordLength
        {
            get { return minimumPasswordLength; }
        }

        /// <summary>
        /// Gets the minimum personal information length.
        /// </summary>
        public int MinimumPersonalInfoLength
        {
            get { return minimumPersonalInfoLength; }
        }

        /// <summary>
        /// Gets the maximum personal information length.
        /// </summary>
        public int MaximumPersonalInfoLength
        {
            get { return maximumPersonalInfoLength; }
        }

        /// <summary>
        /// Validate a password for adherence to the credentials policy.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public PolicyCheckResult ValidatePassword(string password)
        {
            if (password == null)
                throw new ArgumentNullException("password");

            // The checks run in order and stop at the first failure: length, then characters, then
            // complexity. Only the first problem is reported.
            PolicyCheckResult result = CheckLengths("Password", password, this.minimumPasswordLength, this.maximumPasswordLength);
            if(result.IsSuccess)
                if (ContainsInvalidCharacters(password))
                    result = PolicyCheckResult.CreateFailure("Password", String.Format(
                        "The Password you have entered contains invalid characters."));

            if (result.IsSuccess)
                result = CheckComplexity("Password", password);

            return result;
        }

        /// <summary>
        /// Check if a credentials value contains invalid characters
        /// </summary>
        /// <param name="value">The credential to check</param>
        /// <returns></returns>
        public bool ContainsInvalidCharacters(string value)
        {
            // Anything that char.IsLetter or char.IsNumber accepts is allowed, including non-Latin
            // letters. Spaces and punctuation fail. An empty string returns false.
            foreach (char c in value)
            {
                // check if credential contains invalid chars
                if (!char.IsNumber(c) && !char.IsLetter(c))
                {
                    // found bad char
                    return true;
                }
            }

            // all good; no bad chars found
            return false;
        }


        /// <summary>
        /// Validate a piece of personal information for adherence to the credentials policy.
        /// </summary>
        /// <param name="question"></param>
        /// <param name="answer"></param>
        /// <returns></returns>
        public PolicyCheckResult ValidatePersonalInfo(string question, string answer)
        {
            if (question == null)
                throw new ArgumentNullException("question");
            if (answer == null)
                throw new ArgumentNullException("answer");

            // The question text itself becomes the failure item and is named in the message.
            return CheckLengths(question, answer, this.minimumPersonalInfoLength, this.maximumPersonalInfoLength);
        }

        /// <summary>
        /// Validate a password and personal information for adherence to the credentials policy.
        /// </summary>
        /// <param name="password"></param>
        /// <param name="personalInfoItems">May be <see langword="null"/>.</param>
        /// <returns></returns>
        public PolicyCheckResult ValidatePasswordAndPersonalInfo(string password, IList<PersonalInfo> personalInfoItems)
        {
            if (password == null)
                throw new ArgumentNullException("password");

            PolicyCheckResult result = ValidatePassword(password);
            // A null list means only the password is validated.
            if(!result.IsSuccess || personalInfoItems == null)
                return result;

            foreach (PersonalInfo item in personalInfoItems) {
                if (personalInfoItems != null) {
                    result = ValidatePersonalInfo(item.Question, item.Answer);
                    if (!result.IsSuccess)
                        return result;
                }
            }

            return PolicyCheckResult.Success;
        }

        /// <summary>
        /// Validate a piece of personal information for adherence to the credentials policy.
        /// </summary>
        /// <param name="question"></param>
        /// <param name="answer"></param>
        /// <returns></returns>
        public PolicyCheckResult ValidatePersonalInfoItem(string question, string answer)
        {
            // The question is not used, and the failure item is always "Answer", unlike
            // ValidatePersonalInfo.
            return CheckLengths("Answer", answer, this.minimumPersonalInfoLength, this.maximumPersonalInfoLength);
        }

        // Private utility function to check lengths
        private PolicyCheckResult CheckLengths(string credentialType, string credential,
            int minimumLength, int maximumLength)
        {
            // Length counts UTF-16 chars, not user-visible characters.
            int length = credential.Length;
            if (length < minimumLength)
                return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                    "The minimum {0:s} length is {1:d} characters.", credentialType, minimumLength));
            if (length > maximumLength)
                return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                    "The maximum {0:s} length is {1:d} characters.", credentialType, maximumLength));

            return PolicyCheckResult.Success;
        }

        // Private utility method to check complexity
        private PolicyCheckResult CheckComplexity(string credentialType, string credential)
        {
            int credentialLength = credential.Length;

            int repeatCount = 0;
            int maximumRepeatCount = 0;
            int sequentialCount = 0;
            int maximumSequentialCount = 0;
            int alphaCount = 0; // number of alpha characters
            int digitCount = 0; // number of digit characters

            for (int index = 0; index < credentialLength; index++) {
                char c = credential[index];

                // Check for invalid noAlphaNumeric Characters
                if (!char.IsLetterOrDigit(c))
                    return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                        "The {0:s} may only contain alpha-numeric characters.", credentialType));

                if (index > 0) {
                    char previousCharacter = credential[index - 1];

                    // Check for duplicate characters

                    if (c == previousCharacter) {
                        // Counts repeats after the first character of a run. A repeat also ends
                        // any sequential pattern.
                        repeatCount++;
                        sequentialCount = 0;
                    }
                    else {
                        // A different character ends a repeat run but does not reset
                        // sequentialCount. Only a repeat resets it, so steps of one separated by
                        // other jumps keep adding up. For example, "abzy" counts 2.
                        repeatCount = 0;

                        // Check for sequential characters

                        if ((c == previousCharacter - 1) || (c == previousCharacter + 1))
                            sequentialCount++;
                    }
                }

                // Characters that are letters or digits but neither IsDigit nor IsLetter count
                // toward neither total.
                if (char.IsDigit(c))
                    digitCount++;
                else if (char.IsLetter(c))
                    alphaCount++;

                if (maximumSequentialCount < sequentialCount)
                    maximumSequentialCount = sequentialCount;
                if (maximumRepeatCount < repeatCount)
                    maximumRepeatCount = repeatCount;
            }

            // The counts are steps between neighbouring characters; adding one turns them into run
            // lengths in characters. For example, "A1111111" has 6 repeats, giving a run of 7.
            maximumRepeatCount++;
            maximumSequentialCount++;

            // For example, "password" fails here because it has no digit, and "12345678" fails
            // because it has no letter.
            if (alphaCount == 0 || digitCount == 0)
                return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                    "The {0:s} must contain at least one alphabetic and one numeric character.", credentialType));
            // For example, "A1111111" has a run of 7, which is more than 8 × 0.75 = 6, so it
            // fails.
            if (maximumRepeatCount > credentialLength * this.maximumRepeatCharacters)
                return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                    "The {0:s} cannot contain long sequences of the same character, i.e. A1111111.", credentialType));
            // The limits scale with length. A 32-character password allows runs of up to 24, while
            // an 8-character one allows up to 6, so "A1234567", with a run of 7, fails.
            if (maximumSequentialCount > credentialLength * this.maximumSequentialCharacters)
                return PolicyCheckResult.CreateFailure(credentialType, String.Format(
                    "The {0:s} cannot contain long sequential character patterns, i.e. A1234567, A7654321, A1234321.", credentialType));

            return PolicyCheckResult.Success;
        }
    }
}
