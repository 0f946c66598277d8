/*
 * Builds the catalog entry for a CAN high-speed transceiver cable accessory of kind
 * XNETDongleKind. Build creates the accessory root and then attaches one SubD9 connector named
 * CANHSPort to it. The CANXS and LIN cable items follow the same steps, differing only in names
 * and in the last hardware identifier value (4 and 6 instead of 2).
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;
using System.ComponentModel.Composition;
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Defines the hardware identifier to device kind mapping, thus allowing the device to be recognize in the systemdesigner
    /// </summary>
    [ExportItemToCatalog(typeof(CANHS_XcvrCableCatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, 2)]
    [WithAccessoryMetadata("XNET Transceiver Cable")]
    public class CANHS_XcvrCableCatalogItem : ICatalogItemExport<XNETDongleKind>
    {
        /// <summary>
        /// This is the catalog name of this cable item. Its local name equals the internal name
        /// passed to CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("CANHS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The root is created with XNETDongleKind.Name, which matches the kind in
            // ICatalogItemExport<XNETDongleKind>. It gets a localized display name and a fixed
            // internal name.
            var rootNode = accessoryHelper.CreateRoot(XNETDongleKind.Name, LocalizedStrings.CANHS_XcvrCable, "CANHS_XcvrCable");
            // The connector helper only creates the SubD9 instance. It is not attached to anything
            // until the accessory helper adds it below.
            IProcess node = builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
                                            .CreateInstance(SubD9CatalogItem.Name, LocalizedStrings.CANHSPort, "CANHSPort");
            // AddConnector needs both the root and the connector node, so it has to come after
            // both create calls.
            accessoryHelper.AddConnector(rootNode, node);
        }
    }
}
