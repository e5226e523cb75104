using System.Collections.Generic;

namespace DorraBex.Utilities.ServiceLocation
{
    /// <summary>
    /// Interface for the implementation of the singleton that acts as our service locator.
    /// </summary>
    public class ServiceLocator : IServiceLocator
    {
        /// <summary>
        /// Static, so it is shared by the single instance and emptied by TearDown.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<System.Type, object>> _registeredTypes = new Dictionary<string, Dictionary<System.Type, object>>();


        /// <summary>
        /// Whilst we can hide the underlying container engine away, one thing we cannot easily do is get around the
        /// problem - namely the fact that if we have multiple types with the same interface...
        /// e.g. ILoggingService contandFormMappingService - we need to be able to specify which type we want
        /// which we do using the context (note that for most usages the context that is passed is simply String.Empty
        /// </summary>
        private ServiceLocator()
        {
        }

        public static IServiceLocator Instance
        {
            get { return Nested.NestedInstance; }
        }

        #region IServiceLocator Members

        public void Register<T>(T serviceProvider)
        {
            Register(string.Empty, serviceProvider);
        }

        /// <summary>
        /// A second registration for the same context and T replaces the first. Registering as an
        /// interface and resolving as the concrete type gives no match.
        /// </summary>
        public void Register<T>(string context, T serviceProvider)
        {
            if (!_registeredTypes.ContainsKey(context))
                _registeredTypes.Add(context, new Dictionary<System.Type, object>());

            Dictionary<System.Type, object> typesForContext = _registeredTypes[context];

            if (typesForContext.ContainsKey(typeof(T)))
                typesForContext.Remove(typeof(T));

            typesForContext.Add(typeof(T), serviceProvider);
        }

        public T Resolve<T>()
        {
            return Resolve<T>(string.Empty);
        }

        /// <summary>
        /// An unknown context or type returns default(T) (null for reference types) and does not
        /// throw.
        /// </summary>
        public T Resolve<T>(string context)
        {
            if (!_registeredTypes.ContainsKey(context))
                return default(T);

            Dictionary<System.Type, object> typesForContext = _registeredTypes[context];

            if (!typesForContext.ContainsKey(typeof(T)))
                return default(T);

            return (T) typesForContext[typeof(T)];
        }

        public void TearDown()
        {
            _registeredTypes.Clear();
        }

        #endregion

        #region Nested type: Nested

        private class Nested
        {
            internal static readonly ServiceLocator NestedInstance = new ServiceLocator();

            /// <summary>
            /// The empty static constructor stops the type being marked beforefieldinit, so the
            /// instance is created when Instance is first read.
            /// </summary>
            static Nested()
            {
            }
        }

        #endregion
    }
}
