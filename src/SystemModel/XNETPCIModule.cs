using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Extends <see cref="DesktopModuleKind"/>.
    /// </summary>
    [ExportKind(typeof(XNETPCIModuleKind))]
    public class XNETPCIModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// Gets the name of this kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("XNET.XNETPCIModule", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
