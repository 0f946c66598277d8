using System.Reflection;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

using Foundation;
using System.ComponentModel.Composition;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// System Diagram Namespace schema for this source model.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class XNETSystemDesignerPluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemDiagram";

        /// <summary>
        /// The namespace schema layer name.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/XNET.SystemDesigner.Plugin";

        /// <summary>
        /// This value feeds both Version and OldestCompatibleVersion, so raising it also raises the
        /// oldest version this schema accepts.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="XNETSystemDesignerPluginSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public XNETSystemDesignerPluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Both properties come from the same string, so no earlier version is declared
            // compatible.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            get { return LocalizedStrings.XNETSystemDesignerPluginSystemDiagramFeatureName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // This returns the same constant the ParsableNamespaceSchema attribute uses, which
            // keeps the registered and reported names identical.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the layer name.
        /// </summary>
        /// <value>The layer name.</value>
        public string LayerName
        {
            // The layer name is the namespace name without its SystemDiagram segment.
            get { return NamespaceSchemaLayerName; }
        }
    }
}
