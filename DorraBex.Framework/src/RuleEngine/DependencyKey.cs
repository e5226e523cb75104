using System;

namespace DorraBex.Framework.RuleEngine
{
    /// <summary>Keys dependencies by name and type. Some dependencies are more important than others and the key is how to distinguish that.</summary>
    internal class DependencyKey
    {
        internal const string AllProperties = "*";

        // ReSharper disable once InconsistentNaming
        private readonly int _hashCode;

        public DependencyKey(string keyName, DependencyType dependencyType)
        {
            Type = dependencyType;
            Name = keyName;

            // Caching the hash is sound because Name and Type are only set in this constructor. A
            // null Name still hashes, since it concatenates as empty.
            _hashCode = (Name + Type.ToString()).GetHashCode();
        }

        public string Name { get; private set; }

        public DependencyType Type { get; private set; }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            var compareObj = obj as DependencyKey;

            if (compareObj == null) return false;

            // Equality uses the same two parts as the hash, which keeps dictionary lookups
            // consistent. Different keys that share a hash still compare unequal.
            return compareObj.Name == Name && compareObj.Type == Type;
        }

        public override string ToString()
        {
            return $"Name = {Name}, Type = {Type}";
        }
    }
}
