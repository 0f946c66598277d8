/*
 * Registers display metadata for the NIPCI8512 catalog item: a palette entry in the XNET desktop
 * palette category, icons for palette, search, parts view and icon view, and an example
 * identifier. The class has no members. The attributes carry all the data, and the generic
 * argument of ICatalogMetadataAddendum selects which catalog item they describe.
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
    /// Weight 0.02 is the highest of the three PCI entries in this category, above 0 and 0.01.
    /// Every icon path here is the same module image used by the other two PCI entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI8512DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI8512DisplayInfo), "NI_PCI8512", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory), Weight = 0.02)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPCI8512DisplayInfo : ICatalogMetadataAddendum<NIPCI8512CatalogItem>
    {
    }
}
