using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the system diagram display info for the <see cref="LIN_XcvrCableCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(LIN_XcvrCableDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(LIN_XcvrCableDisplayInfo),
        "LIN_XcvrCable",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        ParentCategories = new[] { typeof(NotInPaletteCategory),},
        Weight = 1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
    public class LIN_XcvrCableDisplayInfo : ICatalogMetadataAddendum<LIN_XcvrCableCatalogItem>
    {
    }
}
