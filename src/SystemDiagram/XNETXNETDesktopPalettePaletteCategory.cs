/*
 * Exports the palette category that the three NIPCI display-info classes name as ParentCategory.
 * It is nested under the desktop vehicle communication buses category with weight .2, display key
 * "XNET" and its own palette icon.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    [ExportPaletteCategory(typeof(XNETXNETDesktopPalettePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(XNETXNETDesktopPalettePaletteCategory), "XNET", ParentCategory = typeof(DesktopVehicleCommunicationBusesPaletteCategory), Weight = .2, PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETMainPalette.xml")]
    public class XNETXNETDesktopPalettePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The local name is XNETDesktopPalette, in the same XML namespace as the Name fields of
        /// the catalog items in this program.
        /// </summary>
        public static readonly XName Name = XName.Get("XNETDesktopPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }
}
