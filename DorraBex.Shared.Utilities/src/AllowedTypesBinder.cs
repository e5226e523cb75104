using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// Lets a BinaryFormatter read only the given types, those the program itself writes to the data
    /// being read; any other type in the data is refused. A type is matched by its full name and the
    /// simple name of its assembly, so data written by another version of the program still reads.
    /// </summary>
    public class AllowedTypesBinder : SerializationBinder
    {
        private readonly Type[] allowedTypes;

        public AllowedTypesBinder(params Type[] allowedTypes)
        {
            this.allowedTypes = allowedTypes;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            string assembly = new AssemblyName(assemblyName).Name;
            foreach (Type type in allowedTypes)
            {
                if (type.FullName == typeName && type.Assembly.GetName().Name == assembly)
                {
                    return type;
                }
            }

            throw new SerializationException(String.Format("The type {0} of {1} is not allowed here.", typeName, assemblyName));
        }
    }
}
