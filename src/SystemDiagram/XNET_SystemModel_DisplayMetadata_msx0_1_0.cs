/*
 * Attaches palette, icon and example metadata to XNET hardware catalog items and declares the two
 * palette categories they appear under, using only attributes on classes that have no members.
 * Each display-info class implements ICatalogMetadataAddendum for one catalog item type, passes
 * its own type to AddMetadataToCatalog, and names either the PXI or the C Series XNET category as
 * ParentCategory, which is how items and categories are linked. The two category classes are both
 * shown as XNET and sit beneath a PXI and a C Series vehicle-communication-buses category. No code
 * runs here; every value is a compile-time attribute argument, so changes mean editing those
 * arguments or copying a whole attribute block.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Design.Diagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Pattern for the PXI entries that follow: AddMetadataToCatalog and the palette attribute both
    /// receive this class's own type, the palette attribute supplies a display name entry, sets
    /// ParentCategory to the PXI XNET category and gives a Weight, and the diagram attribute sets
    /// three more icon paths. All five icon paths are WPF pack URIs to one module icon resource in
    /// the plugin assembly, so swapping that icon means editing every occurrence. Weight 0.02 is
    /// the lowest of the PXI weights, which run from 0.02 to 0.12 in steps of 0.01. The class body
    /// is empty; the attributes carry everything.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8512DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8512DisplayInfo), displayedNameEntryName: "NI_PXI8512", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.02)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXI8512DisplayInfo : ICatalogMetadataAddendum<NIPXI8512CatalogItem>
    {
    }

    /// <summary>
    /// Same arguments as the 8512 entry apart from the item type, the _2 display name entry and
    /// Weight 0.03, one step above it. Its example identifier starting 0c4a2d70 is the one also
    /// used by the 8512, 8513, 8513_2, 8510_2 and 8510_6 entries and by the C Series 9860, 9861 and
    /// 9862 entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8512_2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8512_2DisplayInfo), displayedNameEntryName: "NI_PXI8512_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.03)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXI8512_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8512_2CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.04 places this entry's value between 8512_2 at 0.03 and 8513_2 at 0.05. Weights are
    /// plain doubles, so a new entry between this one and 8513_2 could take a value such as 0.045
    /// without the others being renumbered.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8513DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8513DisplayInfo), displayedNameEntryName: "NI_PXI8513", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.04)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXI8513DisplayInfo : ICatalogMetadataAddendum<NIPXI8513CatalogItem>
    {
    }

    /// <summary>
    /// Follows the same pattern with the NI_PXI8513_2 display name entry and Weight 0.05, keeping
    /// the 0.01 step, and again uses the shared 0c4a2d70 example identifier.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8513_2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8513_2DisplayInfo), displayedNameEntryName: "NI_PXI8513_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.05)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXI8513_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8513_2CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.06; this entry switches to the example identifier starting 5d0da8cb, which
    /// elsewhere in the file appears only on the C Series NI 9866 entry, so these two items share
    /// an example identifier across the PXI and C Series categories.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8516_2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8516_2DisplayInfo), displayedNameEntryName: "NI_PXI8516_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.06)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
    public class NIPXI8516_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8516_2CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.07. Unlike its neighbours this class has three attributes rather than four: there
    /// is no WithExampleIdentifierMetadata, so the only metadata this file adds for this item is
    /// palette and icon information.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI8517_2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI8517_2DisplayInfo), displayedNameEntryName: "NI_PXI8517_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.07)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    public class NIPXI8517_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8517_2CatalogItem>
    {
    }

    /// <summary>
    /// First entry whose class name and display name entry use the PXIe prefix, yet ParentCategory
    /// is still the PXI XNET category, so PXI and PXIe modules share one palette group. Weight 0.08
    /// continues the 0.01 steps and the example identifier is the shared 0c4a2d70 one.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXIe8510_2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXIe8510_2DisplayInfo), displayedNameEntryName: "NI_PXIe8510_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.08)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXIe8510_2DisplayInfo : ICatalogMetadataAddendum<NIPXIe8510_2CatalogItem>
    {
    }

    /// <summary>
    /// Differs from the 8510_2 entry only in item type, display name entry and Weight 0.09; parent
    /// category, icon paths and example identifier are identical.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXIe8510_6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXIe8510_6DisplayInfo), displayedNameEntryName: "NI_PXIe8510_6", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.09)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPXIe8510_6DisplayInfo : ICatalogMetadataAddendum<NIPXIe8510_6CatalogItem>
    {
    }

    /// <summary>
    /// The display name entry here follows a different form, NIPXIe8521_ModelName, instead of the
    /// NI_ prefix used above; the verbatim @ prefix has no effect because the string contains no
    /// escape characters. Weight 0.1 keeps the 0.01 step, and the example identifier starting
    /// CC0FDDFD is shared only by the 8521, 8522 and 8523 entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXIe8521DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXIe8521DisplayInfo), displayedNameEntryName: @"NIPXIe8521_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class NIPXIe8521DisplayInfo : ICatalogMetadataAddendum<NIPXIe8521CatalogItem>
    {
    }
    
    /// <summary>
    /// Same form as the 8521 entry: a ModelName-style display name entry, the CC0FDDFD example
    /// identifier and Weight 0.11.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXIe8522DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXIe8522DisplayInfo), displayedNameEntryName: @"NIPXIe8522_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.11)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class NIPXIe8522DisplayInfo : ICatalogMetadataAddendum<NIPXIe8522CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.12 is the highest PXI weight; an entry appended after this one would take 0.13 to
    /// keep the 0.01 spacing. Otherwise it matches the 8521 and 8522 entries, including their
    /// example identifier.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXIe8523DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXIe8523DisplayInfo), displayedNameEntryName: @"NIPXIe8523_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.12)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class NIPXIe8523DisplayInfo : ICatalogMetadataAddendum<NIPXIe8523CatalogItem>
    {
    }

    /// <summary>
    /// ExportPaletteCategory and the palette metadata both receive this class's own type, and
    /// ParentCategory nests the category under PxiVehicleCommunicationBusesPaletteCategory with
    /// Weight 0.3. Its icon is the main XNET palette resource rather than the module icon used by
    /// the entries. Every PXI and PXIe display-info class above refers to this class through
    /// typeof, so a rename is carried to those references by the compiler, whereas the string
    /// arguments are not checked.
    /// </summary>
    [ExportPaletteCategory(typeof(XNETXNETPXIPalettePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(XNETXNETPXIPalettePaletteCategory),
        displayedNameEntryName: "XNET", ParentCategory = typeof(PxiVehicleCommunicationBusesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETMainPalette.xml", Weight = 0.3)]
    public class XNETXNETPXIPalettePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the XNET PXI palette category.
        /// </summary>
        public static readonly XName Name = XName.Get("XNETPXIPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Counterpart of the PXI category, with the same displayed name entry "XNET" and the same main
    /// palette icon, but parented to CSeriesVehicleCommunicationBusesPaletteCategory with Weight
    /// 0.4. Since both categories display the same name, what tells them apart is their type and
    /// their parent, which is why each module entry selects its category by type.
    /// </summary>
    [ExportPaletteCategory(typeof(XNETXNETCSeriesPalettePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(XNETXNETCSeriesPalettePaletteCategory),
        displayedNameEntryName: "XNET", ParentCategory = typeof(CSeriesVehicleCommunicationBusesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETMainPalette.xml", Weight = 0.4)]
    public class XNETXNETCSeriesPalettePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// XName.Get joins the local name XNETCSeriesPalette with the same XML namespace string as
        /// the PXI category's Name, so the two names differ only in their local part. XName
        /// instances are atomized, so any XName built from the same local name and namespace is the
        /// same object and compares equal by reference.
        /// </summary>
        public static readonly XName Name = XName.Get("XNETCSeriesPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// First C Series entry, parented to the C Series XNET category with Weight 0. The C Series
    /// weights run 0, 0.1, 0.2, 0.3, a step ten times larger than the 0.01 used for the PXI
    /// entries. Icons and the 0c4a2d70 example identifier are the same as on most PXI entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9860DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9860DisplayInfo), displayedNameEntryName: "NI_9860", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory), Weight = 0)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NI9860DisplayInfo : ICatalogMetadataAddendum<NI9860CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.1 equals the weight of the PXIe 8521 entry, but the two items have different
    /// ParentCategory values and so belong to different categories.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9861DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9861DisplayInfo), displayedNameEntryName: "NI_9861", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NI9861DisplayInfo : ICatalogMetadataAddendum<NI9861CatalogItem>
    {
    }

    /// <summary>
    /// Same arguments as the 9861 entry apart from item type, the NI_9862 display name entry and
    /// Weight 0.2.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9862DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9862DisplayInfo), displayedNameEntryName: "NI_9862", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory), Weight = 0.2)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NI9862DisplayInfo : ICatalogMetadataAddendum<NI9862CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.3 is the highest C Series weight. This is the only C Series entry with the 5d0da8cb
    /// example identifier, the same one as the PXI 8516_2 entry; the other C Series entries use
    /// 0c4a2d70.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9866DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9866DisplayInfo), displayedNameEntryName: "NI_9866", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory), Weight = 0.3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
    public class NI9866DisplayInfo : ICatalogMetadataAddendum<NI9866CatalogItem>
    {
    }
}
