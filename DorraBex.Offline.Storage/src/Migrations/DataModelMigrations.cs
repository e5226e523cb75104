/*
 * Brings an XML data model up to date by running, in ascending version order, each static method
 * of Migrations that has exactly one MigrationApplicableToAttribute and whose attribute accepts
 * the model. The recorded version, form type and illustration type are read once, before any
 * migration runs, so changes a migration makes to them do not affect which later migrations are
 * chosen. Every chosen method gets the same XDocument and edits it in place, so later migrations
 * see earlier changes. Afterwards, for forms other than product transfers, the executable's
 * version is written back into the modifiedInVersion field.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Storage.Migrations
{
    public class DataModelMigrations
    {
        /// <summary>
        /// Forms use a form root and product transfers a ProductTransferDataModel root; any other
        /// root makes the identify steps throw InvalidOperationException before any migration runs.
        /// </summary>
        public static void Migrate(XDocument dataModel)
        {
            if (dataModel.Root == null)
            {
                throw new ArgumentNullException("dataModel", "The dataModel does not have a root element");
            }

            var modifiedInVersion = GetModifiedInVersion(dataModel);
            var formType = IdentifyFormType(dataModel);
            var illustrationType = IdentifyIllustrationType(dataModel);

            // Ordering by the attribute's Version makes older migrations run first, and because
            // OrderBy is stable, methods with the same version keep the order reflection returns
            // them in.
            var applicableMethods = typeof(Migrations).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                                      .Where(m => m.GetCustomAttributes(typeof(MigrationApplicableToAttribute), false).Length == 1)
                                                      .OrderBy(m => ((MigrationApplicableToAttribute) m.GetCustomAttributes(typeof(MigrationApplicableToAttribute), false)[0]).Version);

            foreach (var method in applicableMethods)
            {
                var attribute = method.GetCustomAttributes(typeof (MigrationApplicableToAttribute), false).First() as MigrationApplicableToAttribute;

                if (attribute == null)
                    throw new NullReferenceException("The migration method " + method.Name + " must have a ApplicableVersionAttribute.");

                if (attribute.IsApplicable(modifiedInVersion, formType, illustrationType))
                {
                    Logging.Log.Info("Running migration '" + method.Name + "' version: '" + attribute.Version + "'");
                    // The document is the only argument passed, so each migration method must take
                    // a single parameter that accepts an XDocument, and a static call needs no
                    // target instance.
                    method.Invoke(null, new object[] {dataModel});
                }
            }

            //no point recording the version for PTs since they are not loaded into an article: the field has no effect on PT migration
            if(formType != FormType.ProductTransfer)
            {
                // update final version too
                var finalVersionNode = dataModel.Root.XPathSelectElement("data/form_properties/field[@name='modifiedInVersion']");
                // Only form roots reach here, so the path is relative to the form element; the
                // next Migrate call compares migrations against this executable version, and only
                // those at or above it qualify again.
                finalVersionNode.SetAttributeValue("value", AssemblyUtils.GetExecutableVersion().ToString());
            }
        }

        private static Version GetModifiedInVersion(XDocument dataModel)
        {
            var retVersion = "0.0.0.0";

            if (dataModel.Root.Name == "form")
            {
                var versionNode = dataModel.Root.XPathEvaluate("data/form_properties/field[@name = 'modifiedInVersion']/@value") as System.Collections.IEnumerable;
                var modifiedInAttribute = versionNode.Cast<XAttribute>().FirstOrDefault();

                if (modifiedInAttribute != null)
                {
                    retVersion = modifiedInAttribute.Value;
                }
            }
            else
            {
                // Product transfer models hold the version as element text under any Metadata
                // descendant, and the first match wins.
                var modifiedInElement = dataModel.Root.Descendants("Metadata").Elements("ModifiedInVersion").FirstOrDefault();
                if (modifiedInElement != null)
                {
                    retVersion = modifiedInElement.Value;
                }
            }

            // The Version constructor throws on text that is not a dotted version string, which
            // stops the whole migration.
            return new Version(retVersion);
        }

        private static IllustrationType? IdentifyIllustrationType(XDocument dataModel)
        {
            if (dataModel.Root.Name == "form")
            {
                var formId = dataModel.Root.Element("data").Element("formids").Element("formid").Attribute("value").Value;
                // The prefix is the run of leading capital letters A to Z, so a formid of
                // BTLDIP123 gives BTLDIP, and one that starts with a digit gives an empty prefix
                // that matches no case.
                var formIdPrefix = new string(formId.TakeWhile(c => "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(c)).ToArray());

                switch (formIdPrefix)
                {
                    case "KFI":
                    {
                        // The field is searched anywhere in the document; 2 maps to BuyToLet, 1 to
                        // Residential and {null} to no illustration type, while any other value
                        // breaks out and reaches the exception at the end.
                        var grpIllustrationTypeElement = dataModel.Root.XPathEvaluate("//field[@name='grpIllustrationType']/@value") as System.Collections.IEnumerable;
                        var grpIllustrationType = grpIllustrationTypeElement.Cast<XAttribute>().FirstOrDefault();
                        if (grpIllustrationType == null)
                        {
                            throw new NullReferenceException("Cannot find the field 'grpIllustrationType' in the KFI.");
                        }
                        switch (grpIllustrationType.Value)
                        {
                            case "2":
                                return IllustrationType.BuyToLet;
                            case "1":
                                return IllustrationType.Residential;
                            case "{null}":
                                return null;
                        }
                        break;
                    }
                    case "DIP":
                    case "FAF":
                        return IllustrationType.Residential;
                    //continuing the previous pattern of hardcoding a btl form prefix to BtlDip or BtlFaf
                    case "BTLDIP":
                    case "BTLFAF":
                        return IllustrationType.BuyToLet;
                }
            }
            else if (dataModel.Root.Name == "ProductTransferDataModel")
            {
                // Missing metadata or a missing enumName yields null, which IsApplicable treats as
                // matching any illustration filter.
                var illustrationTypeElement = dataModel.Descendants("Metadata").Elements("IllustrationType").FirstOrDefault();
                if (illustrationTypeElement == null)
                {
                    return null;
                }

                var enumNameAttribute = illustrationTypeElement.Attribute("enumName");
                if (enumNameAttribute == null)
                {
                    return null;
                }

                var enumName = enumNameAttribute.Value;
                return Enum<IllustrationType>.ParseName(enumName);
            }

            throw new InvalidOperationException("Cannot identify form type from dataModel xml");
        }

        private static FormType IdentifyFormType(XDocument dataModel)
        {
            if (dataModel.Root.Name == "form")
            {
                var formId = dataModel.Root.Element("data").Element("formids").Element("formid").Attribute("value").Value;
                // Same prefix rule as IdentifyIllustrationType; BTL variants map to their base
                // form type, and only the illustration type tells them apart.
                var formIdPrefix = new string(formId.TakeWhile(c => "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(c)).ToArray());

                switch (formIdPrefix)
                {
                    case "KFI":
                        return FormType.Kfi;
                    case "DIP":
                    //BtlDip is DIP too
                    case "BTLDIP":
                        return FormType.Dip;
                    case "FAF":
                    //BtlFaf is FAF too
                    case "BTLFAF":
                        return FormType.Faf;
                }
            }
            else if (dataModel.Root.Name == "ProductTransferDataModel")
            {
                return FormType.ProductTransfer;
            }

            throw new InvalidOperationException("Cannot identify form type from dataModel xml");
        }
    }
}
