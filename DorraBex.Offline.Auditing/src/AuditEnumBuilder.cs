/*
 * Turns an XML description of named integer enumerations into real enum types at run time and
 * answers lookups between a field's name and its value. The static constructor creates one
 * run-only dynamic assembly with a single module. BuildEnumerations emits one enum per Enumeration
 * element into that module and then sets a flag; GetEnumValue and GetEnumFieldName refuse to work
 * until the flag is set. All shared state, including the lock timeout itself, is read under one
 * ReaderWriterLock and changed under its writer lock. A lock that cannot be taken in time surfaces
 * as DataAccessException, while lookup and schema errors pass through as they are.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Xml;

namespace DorraBex.Offline.Auditing
{
    /// <summary>
    /// This is a static utility class used to derive the module/enum met-
    /// adata that is required in order to interpret the audit events in 
    /// later versions of the application where the underlying enum meta-
    /// data is changed. The class uses a schema which is provided to 
    /// BuildEnumerations to build the EnumBuilder objects which are then em-
    /// mitted into the dynamic module created by the static constructor
    /// of this class.
    /// </summary>
    public sealed class AuditEnumBuilder
    {
        /// <summary>
        /// Set only after a BuildEnumerations pass has emitted every enumeration in its document;
        /// if any enumeration fails, the flag keeps its previous value, yet the types already
        /// emitted stay in the module.
        /// </summary>
        private static bool m_bEnumerationsConstructed;
        private static string m_strAuditEnumFilePath = "enums.xml";
        /// <summary>
        /// Timeout for every lock acquisition in this class: 100 ticks, which is 10 microseconds,
        /// so a thread that finds the lock held gives up almost at once instead of waiting.
        /// </summary>
        private static TimeSpan m_tsThreadBlockTimeSpan = new TimeSpan(100L);
        private static readonly AssemblyBuilder m_objAssemblyBuilder;
        private static readonly ModuleBuilder m_objModuleBuilder;
        /// <summary>
        /// ReaderWriterLock throws ApplicationException when an acquisition times out, and the
        /// catch blocks around each use turn that into DataAccessException.
        /// </summary>
        private static ReaderWriterLock m_mtxLock = new ReaderWriterLock();

        /// <summary>
        /// Runs once before the class is first used, so the assembly and module exist before any
        /// build or lookup. AssemblyBuilderAccess.Run lets the emitted types be used in this
        /// process but not saved to disk.
        /// </summary>
        static AuditEnumBuilder()
        {
            AppDomain objCurrDomain = System.AppDomain.CurrentDomain;
            AssemblyName assemName = new AssemblyName();
            assemName.Name = "DorraBex.Offline.Auditing.EnumAssembly";
            m_objAssemblyBuilder	= objCurrDomain.DefineDynamicAssembly(assemName, AssemblyBuilderAccess.Run);
            // The module name must match the name that Module passes to GetDynamicModule.
            m_objModuleBuilder = m_objAssemblyBuilder.DefineDynamicModule("EnumModule");

        }

        /// <summary>
        /// This method is used to translate the string name of an enumeration
        /// field into the integer value that is used to build the audit
        /// event collections.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="enumerationName"></param>
        /// <returns></returns>
        public static int GetEnumValue(string fieldName, string enumerationName)
        {
            // Example: after a schema item named X with value 4 has been built into enumeration E,
            // GetEnumValue("X", "E") finds type DorraBex.Offline.Auditing.E and returns 4.
            try
            {
                m_mtxLock.AcquireReaderLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                try
                {
                    // EnumerationNotConstructedException derives from Exception, not
                    // ApplicationException, so it escapes the catch below unwrapped.
                    if (m_bEnumerationsConstructed == false)
                    {
                        throw new EnumerationNotConstructedException();
                    }
                    //retrieve reference to enumeration type by its name
                    Type objEnumType = AuditEnumBuilder.Module.GetType(string.Format("DorraBex.Offline.Auditing.{0}", enumerationName));
                    //retrieve a reference to the enumeration field
                    FieldInfo fEnumField = objEnumType.GetField(fieldName);
                    // Enum literals are static fields, hence the null target; the boxed value
                    // unboxes to int because every emitted enum uses int as its underlying type.
                    return (int)fEnumField.GetValue(null);
                }
                finally
                {
                    m_mtxLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException ex)
            {
                // Wraps the lock timeout so the caller sees DataAccessException, with the original
                // kept as the inner exception.
                throw new DataAccessException("write", ex);
            }
        }

        /// <summary>
        /// This method is used to translate the supplied integer enumeration 
        /// field value, into the string representation of the element that it 
        /// represents.
        /// </summary>
        /// <param name="fieldValue"></param>
        /// <param name="enumerationName"></param>
        /// <returns></returns>
        public static string GetEnumFieldName(int fieldValue, string enumerationName)
        {
            try
            {
                m_mtxLock.AcquireReaderLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                try
                {
                    if (m_bEnumerationsConstructed == false)
                    {
                        throw new EnumerationNotConstructedException();
                    }
                    //retrieve reference to enumeration type by its name
                    Type objEnumType = AuditEnumBuilder.Module.GetType(string.Format("DorraBex.Offline.Auditing.{0}", enumerationName));
                    // Checking first turns an unknown number into InvalidArgumentException,
                    // instead of the null that Enum.GetName returns for an undefined value.
                    if (Enum.IsDefined(objEnumType, fieldValue) == false)
                    {
                        throw new InvalidArgumentException("The supplied enumeration value is not valid");
                    }
                    // When two items share a value, Enum.GetName returns one of their names with
                    // no guaranteed choice.
                    return Enum.GetName(objEnumType, fieldValue);
                }
                finally
                {
                    m_mtxLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException ex)
            {
                throw new DataAccessException("write", ex);
            }
        }

        /// <summary>
        /// Loads the file outside the lock, so a missing or malformed file fails with the XML or IO
        /// exception itself, not with DataAccessException.
        /// </summary>
        public static void BuildEnumerations(string fileName)
        {
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(fileName);
            AuditEnumBuilder.BuildEnumerations(objDoc);
        }

        public static void BuildEnumerations(XmlDocument auditEnums)
        {
            try
            {
                // The writer lock keeps lookups out until the whole document has been emitted and
                // the flag set.
                m_mtxLock.AcquireWriterLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                try
                {
                    //retrieve the defined enumerations
                    XmlNodeList objEnumerations = GetEnumerations(auditEnums);
                    // Each Enumeration element becomes one enum type; a document with none yields
                    // an empty list, builds nothing and still sets the flag.
                    foreach (XmlNode objEnumerationNode in objEnumerations)
                    {
                        __buildEnumeration(objEnumerationNode);
                    }
                    m_bEnumerationsConstructed = true;
                }
                finally
                {
                    m_mtxLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException ex)
            {
                throw new DataAccessException("read", ex);
            }
        }

        //private constructor prevents instantiation
        private AuditEnumBuilder() {}

        /// <summary>
        /// Builds the supplied enumeration type and emits it into the dynamic
        /// module established in the static constructor.
        /// </summary>
        /// <param name="objEnumerationNode"></param>
        private static void __buildEnumeration(XmlNode objEnumerationNode)
        {
            //obtain the name of the enumeration
            string enumerationName = objEnumerationNode.Attributes["name"].Value;
            //retrieve the defined enumeration field items
            XmlNodeList enumerationFieldItems = __getEnumerationItems(ref objEnumerationNode);
            // An Enumeration element needs a name attribute; its Item elements, found at any depth
            // below it, supply the literals.
            __createEnumerationObject(enumerationName, ref enumerationFieldItems);
        }

        /// <summary>
        /// The type name is the enumeration name prefixed with DorraBex.Offline.Auditing., the same
        /// full name that both lookups ask the module for.
        /// </summary>
        private static void __createEnumerationObject(string enumerationName, ref XmlNodeList objEnumFieldItems)
        {
            //define the requested enumeration
            EnumBuilder enumBuilder = m_objModuleBuilder.DefineEnum(string.Format("DorraBex.Offline.Auditing.{0}", enumerationName), TypeAttributes.Public, typeof(int));
            //construct the defined enumeration with its field values
            foreach (XmlNode objEnum in objEnumFieldItems)
            {
                // Each Item must carry name and value attributes. The value is parsed with
                // Convert.ToInt32, so a value of "7" gives the literal 7, and non-numeric text
                // throws FormatException.
                enumBuilder.DefineLiteral(objEnum.Attributes["name"].Value, Convert.ToInt32(objEnum.Attributes["value"].Value));
            }
            // CreateType completes the enum so that reflection and the Enum helpers can read its
            // literals.
            enumBuilder.CreateType();
        }

        private static XmlNodeList GetEnumerations(XmlDocument objDoc)
        {
            try
            {
                // The descendant path finds Enumeration elements at any depth, not only under the
                // root. Only an exception from SelectNodes reaches the catch; an empty match
                // returns normally.
                return objDoc.SelectNodes(".//Enumeration");
            }
            catch
            {
                // InvalidArgumentException is not an ApplicationException, so BuildEnumerations
                // passes it to the caller unwrapped.
                throw new InvalidArgumentException("There are no enumerations defined in the supplied document");
            }
        }

        private static XmlNodeList __getEnumerationItems(ref XmlNode objEnumerationNode)
        {
            try
            {
                return objEnumerationNode.SelectNodes(".//Item");
            }
            catch
            {
                throw new InvalidArgumentException("There are no enumeration items defined in the supplied document");
            }
        }

        /// <summary>
        /// Hands out the builder of the dynamic assembly; the lock guards only the read of the
        /// reference, not later use of the builder.
        /// </summary>
        public static AssemblyBuilder Assembly
        {
            get 
            {
                try
                {
                    m_mtxLock.AcquireReaderLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                    try
                    {
                        return m_objAssemblyBuilder;
                    }
                    finally
                    {
                        m_mtxLock.ReleaseReaderLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("write", ex);
                }
            }
        }

        public static ModuleBuilder Module
        {
            get 
            {
                try
                {
                    m_mtxLock.AcquireReaderLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                    try
                    {
                        // Looks the module up by the name given in the static constructor rather
                        // than returning the stored field.
                        return m_objAssemblyBuilder.GetDynamicModule("EnumModule");
                    }
                    finally
                    {
                        m_mtxLock.ReleaseReaderLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("write", ex);
                }
            }
        }

        public static Type[] GetTypes()
        {
            // Lists every enum emitted so far, across all BuildEnumerations calls; unlike the
            // lookups, it does not check whether the enumerations have been constructed.
            return AuditEnumBuilder.Module.GetTypes();
        }

        /// <summary>
        /// A stored path setting, defaulting to enums.xml, read and written under the same lock as
        /// the other shared state.
        /// </summary>
        public static string AuditEnumFilePath
        {
            get 
            {
                try
                {
                    m_mtxLock.AcquireReaderLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                    try
                    {
                        return m_strAuditEnumFilePath;
                    }
                    finally
                    {
                        m_mtxLock.ReleaseReaderLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("write", ex);
                }
            }
            set 
            {
                try
                {
                    m_mtxLock.AcquireWriterLock(AuditEnumBuilder.ThreadBlockingTimeSpan);
                    try
                    {
                        m_strAuditEnumFilePath = value;
                    }
                    finally
                    {
                        m_mtxLock.ReleaseWriterLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("read", ex);
                }
            }
        }

        public static TimeSpan ThreadBlockingTimeSpan
        {
            get 
            {
                try
                {
                    // Uses the field directly as its own timeout, since reading the property here
                    // would call this getter again without end.
                    m_mtxLock.AcquireReaderLock(AuditEnumBuilder.m_tsThreadBlockTimeSpan);
                    try
                    {
                        return m_tsThreadBlockTimeSpan;
                    }
                    finally
                    {
                        m_mtxLock.ReleaseReaderLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("write", ex);
                }
            }
            set 
            {
                try
                {
                    m_mtxLock.AcquireWriterLock(AuditEnumBuilder.m_tsThreadBlockTimeSpan);
                    try
                    {
                        m_tsThreadBlockTimeSpan = value;
                    }
                    finally
                    {
                        m_mtxLock.ReleaseWriterLock();
                    }
                }
                catch (ApplicationException ex)
                {
                    throw new DataAccessException("read", ex);
                }
            }
        }
    }
}
