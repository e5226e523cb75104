/*
 * Supplies one lazily created, lock-guarded factory whose GetXmlComposer builds a fresh
 * DefaultXmlComposer on each call, which the data classes' WriteXml methods use to write their
 * properties.
 */
using System;

namespace DorraBex.Registration.Core.Xml
{
    internal class XmlComposerFactory
    {
        private XmlComposerFactory() { }



        private static XmlComposerFactory instance;

        private static readonly object token = new object();

        /// <summary>
        /// Returns a thread-safe singleton instance of this class.
        /// </summary>
        public static XmlComposerFactory Instance
        {
            get
            {
                // Every read of Instance takes the lock, so concurrent first calls create only one
                // factory.
                lock (token)
                {
                    if (instance == null)
                    {
                        instance = new XmlComposerFactory();
                    } 
                }
                return instance;
            }
        }



        public IXmlComposer GetXmlComposer()
        {
            Type composerType = typeof (DefaultXmlComposer);
            if (!typeof (IXmlComposer).IsAssignableFrom(composerType))
            {
                throw new Exception();
            }
             
            // Each call returns a new composer; none is cached.
            return (IXmlComposer) Activator.CreateInstance(composerType);
        }

    }

}
