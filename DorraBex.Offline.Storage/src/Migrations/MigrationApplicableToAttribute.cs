/*
 * Marks a migration method with the version it belongs to and optional form and illustration
 * filters, and decides from a model's recorded version and types whether that migration should
 * run.
 */
using System;
using System.Linq;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.Migrations
{
    internal class MigrationApplicableToAttribute : Attribute
    {
        private readonly Version _version;

        public MigrationApplicableToAttribute(string version)
        {
            _version = new Version(version);
        }

        public IllustrationType IllustrationType
        {
            // The single-value properties wrap one value in the array form, and their getters read
            // the first element of that array.
            get { return IllustrationTypes.First(); }
            set { IllustrationTypes = new[] {value}; }
        }
        public IllustrationType[] IllustrationTypes { get; set; }

        public FormType FormType
        {
            get { return FormTypes.First(); }
            set { FormTypes = new[] { value }; }
        }
        public FormType[] FormTypes { get; set; }
        
        public Version Version { get { return _version; } }

        public bool IsApplicable(Version modifiedInVersion, FormType formType, IllustrationType? illustrationType)
        {
            // Always apply migration while testing
            var debugMigrationApplicableVersion = Shared.Utilities.SystemOptions.DebugLoginMigrationApplicableVersion;
            // A non-empty debug option lowers the bar: any migration at or above that version
            // runs, whatever the model's recorded version.
            var applyMigrationWhileTesting = !string.IsNullOrEmpty(debugMigrationApplicableVersion) && new Version(debugMigrationApplicableVersion) <= _version;

            // Null FormTypes or IllustrationTypes mean no filter, and a null illustrationType
            // passes any illustration filter.
            return (modifiedInVersion <= _version || applyMigrationWhileTesting) &&
                   (FormTypes == null || FormTypes.Contains(formType)) &&
                   (IllustrationTypes == null || illustrationType == null || IllustrationTypes.Contains(illustrationType.Value));
        }
    }
}
