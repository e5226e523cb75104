/*
 * Maps a pair of form type and binder name to a binder type that implements IFormDataBinder, held
 * in one lazily created shared registry. Callers register and unregister pairs, and
 * FormDataBinderFactory.GetBinder looks them up, getting null when no pair matches. The nested key
 * class gives value equality over both parts, so a freshly built key finds an entry added earlier.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public class BinderRegistry
    {
        private static object token = new object();
        private static BinderRegistry instance;

        public static BinderRegistry Instance
        {
            get
            {
                // The lock ensures concurrent first reads create only one registry; later reads
                // return the same instance.
                lock (token)
                {
                    if (instance == null)
                    {
                        instance = new BinderRegistry();
                    }
                }

                return instance;
            }
        }

        private Dictionary<BinderRegistry.BinderKey, Type> register = 
            new Dictionary<BinderRegistry.BinderKey, Type>();

        /// <summary>
        /// Built-in binder names that FormDataBinderFactory asks for. The factory produces one of
        /// these binders for a form type only after that type has been registered under the name.
        /// </summary>
        public static string ContextAwareFormDataBinder = "ContextAwareFormDataBinder";
        public static string SimpleFormDataBinder = "SimpleFormDataBinder";
        public static string SimpleFormDataCollaboratorBinder = "SimpleFormDataCollaboratorBinder";
        public static string ListFormDataBinder = "ListFormDataBinder";

        public void RegisterBinder(Type formType, string binderName, Type binderType)
        {
            if (formType == null) 
            {
                throw new ArgumentNullException("formType");
            }

          // An empty name is rejected the same way as null, with ArgumentNullException.
          if (binderName == null || binderName == string.Empty)
            {
                throw new ArgumentNullException("binderName");
            }

            if (binderType == null)
            {
                throw new ArgumentNullException("binderType");
            }

            // The interface check at registration means every stored type can be cast to
            // IFormDataBinder once it has been created.
            if (!typeof(IFormDataBinder).IsAssignableFrom(binderType))
            {
                throw new ArgumentException("Provided binder type does not implement IFormDataBinder");
            }

            // Dictionary.Add throws ArgumentException when the same form type and binder name are
            // already registered, so an existing pair must be unregistered before it is replaced.
            this.register.Add(new BinderRegistry.BinderKey(formType, binderName), binderType);
        }

        public void UnregisterBinder(Type formType, string binderName)
        {
            if (formType == null) 
            {
                throw new ArgumentNullException("formType");
            }

            if (binderName == null || binderName == string.Empty)
            {
                throw new ArgumentNullException("binderName");
            }

            // Removing a pair that was never registered does nothing and raises no error.
            this.register.Remove(new BinderRegistry.BinderKey(formType, binderName));
        }

        internal Type GetRegisteredBinder(Type formType, string binderName)
        {
            if (formType == null) 
            {
                throw new ArgumentNullException("formType");
            }

            if (binderName == null || binderName == string.Empty)
            {
                throw new ArgumentNullException("binderName");
            }

            BinderRegistry.BinderKey key = new BinderRegistry.BinderKey(formType, binderName);

            Type binderType = null;

            // An unknown pair yields null rather than an exception.
            if (register.ContainsKey(key))
            {
                binderType = register[key];
            }

            return binderType;
        }

        class BinderKey
        {
            private Type formType;
            private string binderName;

            public BinderKey(Type formType, string binderName)
            {
                this.formType = formType;
                this.binderName = binderName;
            }

            /// <summary>
            /// Two keys match when their binder names are equal by ordinal string comparison and
            /// their form types are equal or both null.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                BinderRegistry.BinderKey other = (BinderRegistry.BinderKey)obj;

                // Equal if same binderName
                if (!this.binderName.Equals(other.binderName))
                {
                    return false;
                }

                // Equal if same formType
                if (!object.Equals(this.formType, other.formType))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The hash joins the name and the type's assembly-qualified name, for example
            /// 'ListFormDataBinder-Ns.Form, Asm, ...', so keys that are equal under Equals hash
            /// alike.
            /// </summary>
            public override int GetHashCode()
            {
                string objectAsString = string.Format("{0}-{1}", this.binderName, this.formType.AssemblyQualifiedName);
                return objectAsString.GetHashCode();
            }
        }
    }
}
