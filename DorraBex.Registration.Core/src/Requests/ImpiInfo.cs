/*
 * Carries the IMPI registration identifier and postcode of a registration request; the mapper
 * narrows Identifier to int.
 */
namespace DorraBex.Registration.Core.Requests {
    public class ImpiInfo {
        private uint id;
        private string postcode;

        public uint Identifier {
            get { return id; }
            set { id = value; }
        }

        public string PostCode {
            get { return postcode; }
            set { postcode = value; }
        }
    }
}
