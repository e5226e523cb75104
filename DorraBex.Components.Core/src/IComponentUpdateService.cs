using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DorraBex.Components.Core
{
    /// <summary>
    /// A collection of indications of component updates and manifests for those components available to a local deployment.
    /// </summary>
    public interface IComponentUpdateService
    {
        /// <summary>
        /// Retrieve Component data for a known physical location reference.
        /// </summary>
        /// <param name="componentLocation">a reference to a known component data location</param>
        /// <returns>stream data or <c>null</c> if the component / location is unknown</returns>
        Stream GetComponent(Uri componentLocation);

        /// <summary>
        /// Retrieve a complete set of all known Components and their latest available versions.
        /// </summary>
        /// <returns>all available Components and their version</returns>
        /// <see cref="GetLatestComponentVersion"/>
        IEnumerable<ComponentVersionDescriptor> GetComponentCatalogue();

        /// <summary>
        /// Retrieve the latest version of the given Component that are found by the service.
        /// </summary>
        /// <param name="componentName">the identifier of the component to retrieve</param>
        /// <returns>the component information</returns>
        /// <see cref="GetVersionHistory"/>
        /// <see cref="GetComponentCatalogue"/>
        ComponentVersionDescriptor GetLatestComponentVersion(ComponentName componentName);

        /// <summary>
        /// Accepts a collection of the caller's known most recent version of any managed components and
        /// returns a collection of such components which are either not known to the caller - i.e. not included
        /// in the manifest - or which are a later version than that indicated by the caller.
        /// </summary>
        /// <param name="existingComponents">maximum version number of each known component at the caller</param>
        /// <returns>all known changed components</returns>
        /// <exception cref="ArgumentNullException">if the caller provides a <c>null</c> set of known managed components</exception>
        IEnumerable<ComponentUpdateDescriptor> GetUpdateRoster(IList<ComponentVersionDescriptor> existingComponents);

        /// <summary>
        /// Retrieve all known versions of a given component, in descending order of version.
        /// </summary>
        /// <param name="componentName">the component name to inspect</param>
        /// <returns>the ordered (descending) set of all known component versions at the service</returns>
        /// <see cref="GetLatestComponentVersion"/>
        IList<ComponentVersionDescriptor> GetVersionHistory(ComponentName componentName);

        /// <summary>
        /// Retrieve an XML definition for a given component version.
        /// </summary>
        /// <param name="componentName">the component to inspect</param>
        /// <param name="version">the version of the component</param>
        /// <returns>an XML definition for the given component and version, if it is held in the service</returns>
        /// <exception cref="InvalidOperationException">if the requested manifest definition is not known to the service</exception>
        XmlDocument GetVersionManifest(ComponentName componentName, int version);

        /// <summary>
        /// Indicates the start of a sequence of update operations where a working Component is
        /// being constructed by means of one or more version updates.  Must be called before 
        /// any of the <c>AddComponentUpdate</c> serial to begin the component's assembly process.
        /// </summary>
        /// <param name="componentName">the Component this process now begins</param>
        /// <exception cref="ArgumentException">if the named component was not known to the service</exception>
        /// <exception cref="InvalidOperationException">some previous update sequence did not conclude with <c>commitComponentUpdate</c></exception>
        /// <remarks>
        /// This method is paired with the <c>commitComponentUpdate</c> of the same name to bookmark it's use.
        /// By this means it is easier to detect instances when a particular update process has broken down for any reason and
        /// initiate a <c>cancelComponentUpdate</c> to clean up the workspace.
        /// <p/>
        /// A Component update sequence should be considered <b>atomic</b> in that it should be the exact
        /// re-construction of a complete replacement Component and the v.latest Package for a Component should
        /// be self-sufficient and not rely on aggregation of multiple versions to work.  (Since any early version
        /// of the component might be discarded at any time - including sometimes the 'first version'. i.e. for security.)
        /// </remarks>
        /// <see cref="AddComponentUpdate"/>
        /// <see cref="CancelComponentUpdate"/>
        /// <see cref="CommitComponentUpdate"/>
        void BeginComponentUpdate(ComponentName componentName);

        /// <summary>
        /// Adds a single update descriptor to the set for updating a given Component from a Known source
        /// and a specified manifest for verification.
        /// </summary>
        /// <param name="componentName">the Component which is updated</param>
        /// <param name="oldVersion">the version that this <paramref name="data"/> modifies</param>
        /// <param name="format">the format in which the update is provided</param>
        /// <param name="data">the binary data for the update, including format and header information</param>
        /// <exception cref="ArgumentException">if the named component was not found or the update could not be applied by the service</exception>
        /// <exception cref="InvalidOperationException">if there is no update sequence in process to accept the update defined</exception>
        /// <exception cref="FormatException">if the <paramref name="data"/> does not match the supplied <paramref name="format"/></exception>
        /// <see cref="BeginComponentUpdate"/>
        void AddComponentUpdate(ComponentName componentName, int? oldVersion, ComponentUpdateFormat format, Stream data);

        /// <summary>
        /// Add a version manifest XML to accompany the set of known component data 
        /// and complete the update sequence for a given component.
        /// </summary>
        /// <param name="componentName">the component which is updated</param>
        /// <param name="manifest">an XML defining the new version of the component</param>
        /// <exception cref="ArgumentException">if the named component was not known</exception>
        /// <exception cref="InvalidOperationException">if there is no Component update sequence in process for which the manifest can supply a basis</exception>
        void AddComponentUpdateManifest(ComponentName componentName, XmlDocument manifest);

        /// <summary>
        /// Signals the end of a Component update process.
        /// Must be called after the <c>beginComponentUpdate</c> and <c>addComponentUpdate</c> serial to complete the component modification sequence.
        /// </summary>
        /// <param name="componentName">the Component for which this update concludes</param>
        /// <exception cref="ArgumentException">if the named component was not known</exception>
        /// <remarks>
        /// A commit operation is only "valid" as follows:
        /// <ol>
        /// <li>At least <b>three(3)</b> reconstruction sets are provided, for version 1,2, and the current latest manifest;</li>
        /// <li>The current reconstruction for the component is complete and valid - i.e. hashes and algorithm compliant;</li>
        /// <li>All versions and each associated data in the sequence are valid and verifiable (i.e. hashes and algorithm compliant);</li>
        /// <li>The manifest for the current version to commit can be reconstructed from the final latest version data;</li>
        /// </ol>
        /// If these elements can all be confirmed then a new version of the Component will be 'committed' and be available from the service.
        /// </remarks>
        void CommitComponentUpdate(ComponentName componentName);

        /// <summary>
        /// Indicate that the current update process has failed and thus is being aborted without
        /// making any modifications to the current managed version set.
        /// </summary>
        /// <param name="componentName">the component which is the subject of the update process</param>
        /// <exception cref="ArgumentException">if the named component was not known</exception>
        /// <remarks>this method <b>must</b> be called if an update process fails for any reason.</remarks>
        void CancelComponentUpdate(ComponentName componentName);

    }
}
