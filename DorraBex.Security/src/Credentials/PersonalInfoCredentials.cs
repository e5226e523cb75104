using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using DorraBex.Security.Cryptography;
using System.Collections.ObjectModel;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Defines the well-known set of personal information questions.
    /// </summary>
    public static class PersonalInfoQuestions
    {
        /// <summary>
        /// What is the name of your first school?
        /// </summary>
        public static readonly string FirstSchool = "Q001";

        /// <summary>
        /// Where were your born?
        /// </summary>
        public static readonly string BirthPlace = "Q002";

        /// <summary>
        /// What is your mother's maiden name?
        /// </summary>
        public static readonly string MothersMaidenName = "Q003";

        /// <summary>
        /// Gets the list of default questions.
        /// </summary>
        public static readonly IList<string> DefaultQuestions = new ReadOnlyCollection<string>(new string[] { FirstSchool, BirthPlace, MothersMaidenName });
    }

    /// <summary>
    /// Represents a piece of personal information: the question asked and
    /// the answer provided.
    /// </summary>
    [Serializable]
    public sealed class PersonalInfo
    {
        /// <summary>
        /// Neither value is checked here. A null question makes PersonalInfoCredentials throw when
        /// the Hashtable checks it for duplicates.
        /// </summary>
        private string question;
        private string answer;

        /// <summary>
        /// Initializes a new personal item with a question and answer. The
        /// question and answer components are case-sensitive.
        /// </summary>
        /// <param name="question"></param>
        /// <param name="answer"></param>
        /// <remarks>
        /// The question may be of any arbitrary form, but it is recommended that
        /// the questions are drawn from the stock questions in the 
        /// <see cref="PersonalInfoQuestions"/> class.
        /// </remarks>
        public PersonalInfo(string question, string answer)
        {
            this.question = question;
            this.answer = answer;
        }

        /// <summary>
        /// Gets the question.
        /// </summary>
        public string Question
        {
            get { return this.question; }
        }

        /// <summary>
        /// Gets the answer.
        /// </summary>
        public string Answer
        {
            get { return this.answer; }
        }
    }

    /// <summary>
    /// Represents a set of personal information credentials. The personal information is
    /// initialized with a set of questions and answers.
    /// </summary>
    [Serializable]
    [KeyProvider(typeof(CredentialsKeyProvider))]
    public sealed class PersonalInfoCredentials : IConvertibleCredential
    {
        /// <summary>
        /// Nulls are removed, questions are unique, and items are sorted by question. As a result
        /// the moniker and the encoded bytes do not depend on the order the caller supplied.
        /// </summary>
        private ReadOnlyCollection<PersonalInfo> items;
        private string moniker;
        private string format;

        /// <summary>
        /// Defines the credentials type identifying this class.
        /// </summary>
        public static readonly string MonikerName = "RALDARO.PersonalInfoCredentials";

        /// <summary>
        /// Initializes the personal information credentials.
        /// </summary>
        /// <param name="questions">List of questions.</param>
        /// <param name="answers">List of corresponding answers to the questions. Must be same length as the questions.</param>
        public PersonalInfoCredentials(IList<string> questions, IList<string> answers, string format)
        {
            if (questions == null)
                throw new ArgumentNullException("questions");
            if (answers == null)
                throw new ArgumentNullException("answers");
            // Pairs are matched by index: answers[i] is the answer to questions[i].
            if (questions.Count != answers.Count)
                throw new ArgumentException("Number of answers does not match the number of questions.", "answers");
            if (format == null)
                throw new ArgumentNullException("format");

            PersonalInfo[] items = new PersonalInfo[questions.Count];
            for (int index = 0; index < questions.Count; index++)
                items[index] = new PersonalInfo(questions[index], answers[index]);

            this.Initialize(items, format);
        }

        /// <summary>
        /// Initialized the personal information credentials.
        /// </summary>
        /// <param name="item"></param>
        public PersonalInfoCredentials(PersonalInfo item, string format)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (format == null)
                throw new ArgumentNullException("format");

            this.Initialize(new PersonalInfo[] { item }, format);
        }

        /// <summary>
        /// Initializes the personal information credentials.
        /// </summary>
        /// <param name="items"></param>
        public PersonalInfoCredentials(IList<PersonalInfo> items, string format)
        {
            if (items == null)
                throw new ArgumentNullException("items");
            if (format == null)
                throw new ArgumentNullException("format");

            this.Initialize(items, format);
        }

        private void Initialize(IList<PersonalInfo> items, string format)
        {
            // Questions are compared exactly, so "Q001" and "q001" count as two different items.
            Hashtable questionsAlreadySeen = new Hashtable();
            List<PersonalInfo> nonNullItems = new List<PersonalInfo>();
            foreach (PersonalInfo item in items) {
                // Null items are dropped silently. Only input that is empty or contains nothing
                // but nulls fails the count check below.
                if (item != null) {
                    if (questionsAlreadySeen.ContainsKey(item.Question))
                        throw new ArgumentException("Duplicate personal info item.", "items");
                    questionsAlreadySeen.Add(item.Question, item);
                    nonNullItems.Add(item);
                }
            }

            if (nonNullItems.Count == 0)
                throw new ArgumentException("At least one item of personal information must be supplied.", "personalInfos");

            // Sorting fixes the order, so the same pairs given in any order produce the same
            // moniker and the same encoded key material. For example, Q003 then Q001 is stored as
            // Q001, Q003.
            nonNullItems.Sort(delegate(PersonalInfo x, PersonalInfo y) { return x.Question.CompareTo(y.Question); });
            // A read-only wrapper over a private list, so the items cannot change after
            // construction.
            this.items = nonNullItems.AsReadOnly();
            this.format = format;
        }

        /// <summary>
        /// Gets the personal information items.
        /// </summary>
        public ReadOnlyCollection<PersonalInfo> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Finds the specified item or returns <see langword="null"/>
        /// if not found.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public PersonalInfo FindItem(string name)
        {
            // A linear search with an exact == match. A null name returns null, because no stored
            // question can be null.
            foreach (PersonalInfo item in this.items) {
                if (item.Question == name)
                    return item;
            }

            return null;
        }

        // Gets the personal info item for the question
        // or throws if it is not found
        public PersonalInfo GetItem(string question)
        {
            // Throws IndexOutOfRangeException, not KeyNotFoundException.
            PersonalInfo item = this.FindItem(question);
            if (item == null)
                throw new IndexOutOfRangeException(String.Format(
                    "The user personal information item named \"{0:s}\" could not be found.", question));

            return item;
        }

        /// <inheritdoc />
        public string Moniker
        {
            get
            {
                if (this.moniker == null) {
                    // The moniker carries every question in sorted order. It shows which questions
                    // were answered but not the answers.
                    string[] suffixes = new string[this.items.Count];
                    for (int index = 0; index < this.items.Count; index++)
                        suffixes[index] = this.items[index].Question;

                    this.moniker = new CredentialsMoniker(MonikerName, this.format, suffixes).ToString();
                }

                return this.moniker;
            }
        }

        /// <inheritdoc />
        public byte[] Encode()
        {
            using (MemoryStream stream = new MemoryStream()) {
                // Each question's bytes are followed directly by its answer's bytes, with no
                // separator or length, in sorted order. For example, ("Q001","ab") contributes the
                // bytes of "Q001ab".
                Encoding encoding = Encoding.UTF8;

                foreach (PersonalInfo item in this.items) {
                    byte[] buffer = encoding.GetBytes(item.Question);
                    stream.Write(buffer, 0, buffer.Length);

                    buffer = encoding.GetBytes(item.Answer);
                    stream.Write(buffer, 0, buffer.Length);
                }

                return stream.ToArray();
            }
        }

        /// <inheritdoc />
        public string Format
        {
            get { return this.format; }
        }

        /// <inheritdoc />
        ICredential IConvertibleCredential.ConvertTo(string format)
        {
            if (format == null)
                throw new ArgumentException("format");

            // The same format returns this instance unchanged.
            if (this.format == format)
                return this;
            if (this.format != CredentialsFormat.PlainText)
                throw new FormatException("Source credentials must be in the plain text format.");

            CredentialsEncoding encoding = CredentialsFormat.GetPlainTextEncoding(format);
            if (encoding == null)
                throw new FormatException(String.Format("Cannot convert to format \"{0:s}\", the format does not map to a recognized encoding.",
                    format));

            List<PersonalInfo> convertedItems = new List<PersonalInfo>();
            // Only answers are encoded. Questions are kept as they are, so the converted
            // credentials have the same moniker suffixes.
            foreach (PersonalInfo item in this.items)
                convertedItems.Add(new PersonalInfo(item.Question, Convert.ToBase64String(encoding.Encode(item.Answer))));

            // Goes through Initialize again; uniqueness and sort order already hold, so the order
            // is unchanged.
            return new PersonalInfoCredentials(convertedItems, format);
        }
    }
}
