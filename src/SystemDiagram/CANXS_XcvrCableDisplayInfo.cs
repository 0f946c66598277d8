using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the system diagram display info for the <see cref="CANXS_XcvrCableCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(CANXS_XcvrCableDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(CANXS_XcvrCableDisplayInfo),
        "CANXS_XcvrCable",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        ParentCategories = new[] { typeof(NotInPaletteCategory),},
        Weight = 1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class CANXS_XcvrCableDisplayInfo : ICatalogMetadataAddendum<CANXS_XcvrCableCatalogItem>
    {
    }
}
