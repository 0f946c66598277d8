/*
 * Attaches display metadata to the AEPort catalog item. The class body is empty, so everything the
 * catalog reads for this item comes from the three attributes on it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The parent category is NotInPaletteCategory rather than the XNET palette category. Small,
    /// palette, search and icon-view paths are all null, so only the parts view has an image set
    /// for this item, an Ethernet image.
    /// </summary>
    [AddMetadataToCatalog(typeof(AEPortDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(AEPortDisplayInfo), "AEPort", SmallIconPath = null, PaletteIconPath = null, ParentCategory = typeof(NotInPaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(SearchIconPath = null, PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETEthernet_16x16.xml", IconViewIconPath = null)]
    public class AEPortDisplayInfo : ICatalogMetadataAddendum<AEPortCatalogItem>
    {
    }
}
