using System;

namespace DorraBex.Registration.Core.Requests {
    /// <summary>
    /// Personal details sent with a registration or update request; the title travels as its
    /// enum name when mapped.
    /// </summary>
    public class UserInfo {
        private Title title;
        private string forename;
        private string surname;
        private DateTime dateOfBirth = DateTime.MinValue;
        private string emailAddress;

        public Title Title {
            get { return title; }
            set { title = value; }
        }

        public string Forename {
            get { return forename; }
            set { forename = value; }
        }

        public string Surname {
            get { return surname; }
            set { surname = value; }
        }

        public DateTime DateOfBirth {
            get { return dateOfBirth; }
            set { dateOfBirth = value; }
        }

        public string EmailAddress {
            get { return emailAddress; }
            set { emailAddress = value; }
        }
    }
}
