/*
 * Describes the NIUSB8506 USB device for the system catalog. Build creates an XNETUSBDeviceKind
 * root and sets values for no supported reset modes and the Initialize self-test mode. Unlike the
 * NIUSB8502 items, it sets no transceiver-type flag. It then attaches a USB connector with Compute
 * direction and one SubD9 port named LINPort that supports export.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The first two hardware identifier values are shared with the other USB items in this
    /// program. The third value identifies this one.
    /// </summary>
    [ExportItemToCatalog(typeof(NIUSB8506CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x789F)]
    public class NIUSB8506CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
    {
        /// <summary>
        /// This is the catalog name of the device. Its local name equals the internal root name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIUSB8506", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            IProcess node = deviceHelper.CreateRoot(XNETUSBDeviceKind.Name, LocalizedStrings.NIUSB8506, "NIUSB8506");
            // The enum values are cast to int before being stored on the root node.
            builder.SetValue(node, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);      
            builder.SetValue(node, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Define the connectors for this device.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
            // First, the USB connector
            var usbConnectorNode =
                    connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            // The USB connector gets ConnectorDirection.Compute before being attached. The LIN
            // port gets no direction call.
            connectorHelper.SetConnectorDirection(usbConnectorNode, ConnectorDirection.Compute);
            deviceHelper.AddConnector(node, usbConnectorNode);

            // This is the same SubD9 type and LINPort naming used by the LIN transceiver cable
            // item.
            var connectorNode = connectorHelper.CreateInstance(SubD9CatalogItem.Name, LocalizedStrings.LINPort, "LINPort");
            deviceHelper.AddConnector(node, connectorNode);
            // SupportsExport is set on this port only, after it has been added to the device.
            builder.SetValue(connectorNode, DiscoverySymbols.SupportsExport, true);
        }
    }
}
