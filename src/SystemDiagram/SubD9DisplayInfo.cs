/*
 * Attaches display metadata to the SubD9 catalog item. The cable and USB device builders in this
 * program create that item for each of their nine-pin port connectors. Everything comes from
 * attributes on an empty class.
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
    /// Like AEPort, this entry is parented to NotInPaletteCategory with null small, palette, search
    /// and icon-view paths. Only the parts view gets an image, the connector image.
    /// </summary>
    [AddMetadataToCatalog(typeof(SubD9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(SubD9DisplayInfo), "SubD9", SmallIconPath = null, PaletteIconPath = null, ParentCategory = typeof(NotInPaletteCategory), Weight = 0)]
    [WithDiagramIconsMetadata(SearchIconPath = null, PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETConnector_16x16.xml", IconViewIconPath = null)]
    public class SubD9DisplayInfo : ICatalogMetadataAddendum<SubD9CatalogItem>
    {
    }
}
