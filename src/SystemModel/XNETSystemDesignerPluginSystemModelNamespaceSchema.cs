using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;
using Foundation;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// PartCreationPolicy.Shared makes MEF give every importer the same single instance of this
    /// schema.
    /// </summary>
    [Preserve(AllMembers = true)]
   [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class XNETSystemDesignerPluginSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel";

        /// <summary>
        /// The namespace schema layer name. This should match the namespace minus the /SystemModel.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/XNET.SystemDesigner.Plugin";

        /// <summary>
        /// This one string feeds the ParsableNamespaceSchema attribute, Version and
        /// OldestCompatibleVersion alike, so raising it also raises the oldest version counted as
        /// compatible.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="XNETSystemDesignerPluginSystemModelNamespaceSchema"/> class.
        /// </summary>
        public XNETSystemDesignerPluginSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are parsed from the same string, so they are
            // always equal.
            this.Version = VersionExtensions.Parse(CurrentVersion);
            // Needed to ensure that no referenced namespaces (from layers below us) are upgraded
            this.OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            get { return LocalizedStrings.XNETSystemDesignerPluginSystemModelFeatureName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the name of the layer.
        /// </summary>
        /// <value>The name of the layer.</value>
        public string LayerName
        {
            get { return NamespaceSchemaLayerName; }
        }
    }
}
