using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Names a kind of credentials, the format they are in and their parameters (for personal
    /// information, the questions), written as NAME:FORMAT[:PARAMETER...].
    /// </summary>
    public sealed class CredentialsMoniker
    {
        private const char Separator = ':';

        private string name;
        private string format;
        private ReadOnlyCollection<string> parameters;

        /// <summary>
        /// Parses a moniker from its text.
        /// </summary>
        public CredentialsMoniker(string moniker)
        {
            if (moniker == null)
                throw new ArgumentNullException("moniker");

            string[] parts = moniker.Split(Separator);
            if (parts.Length < 2 || parts[0].Length == 0)
                throw new FormatException(String.Format("\"{0:s}\" is not a valid credentials moniker.", moniker));

            string[] parameters = new string[parts.Length - 2];
            Array.Copy(parts, 2, parameters, 0, parameters.Length);
            this.Initialize(parts[0], parts[1], parameters);
        }

        /// <summary>
        /// Initializes a moniker from its name, format and parameters.
        /// </summary>
        public CredentialsMoniker(string name, string format, params string[] parameters)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (format == null)
                throw new ArgumentNullException("format");

            this.Initialize(name, format, parameters ?? new string[0]);
        }

        private void Initialize(string name, string format, string[] parameters)
        {
            this.name = name;
            this.format = format;
            this.parameters = new ReadOnlyCollection<string>((string[])parameters.Clone());
        }

        /// <summary>
        /// Gets the name of the kind of credentials.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the format of the credentials.
        /// </summary>
        public string Format
        {
            get { return this.format; }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public IList<string> Parameters
        {
            get { return this.parameters; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            List<string> parts = new List<string>();
            parts.Add(this.name);
            parts.Add(this.format);
            parts.AddRange(this.parameters);
            return String.Join(Separator.ToString(), parts.ToArray());
        }
    }
}
