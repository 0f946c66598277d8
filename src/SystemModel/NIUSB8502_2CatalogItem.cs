/*
 * Describes the NIUSB8502_2 USB device for the system catalog. It follows the NIUSB8502 steps: it
 * creates an XNETUSBDeviceKind root, then sets reset, self-test and transceiver-type values on it.
 * It adds a USB connector with Compute direction, and then two SubD9 ports named CANHSPort1 and
 * CANHSPort2 instead of one, each marked as supporting export.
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
    /// This shares the first two hardware identifier values with NIUSB8502, and the third value
    /// distinguishes the two items.
    /// </summary>
    [ExportItemToCatalog(typeof(NIUSB8502_2CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x7699)]
    public class NIUSB8502_2CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
    {
        /// <summary>
        /// The local name matches the internal name "NIUSB8502_2" passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NIUSB8502_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            IProcess node = deviceHelper.CreateRoot(XNETUSBDeviceKind.Name, LocalizedStrings.NIUSB8502_2, "NIUSB8502_2");
            // These are stored as int values of the enums, the same settings NIUSB8502 uses: no
            // reset modes and the Initialize self-test mode.
            builder.SetValue(node, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);      
            builder.SetValue(node, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            // This transceiver-type flag appears on both NIUSB8502 variants and not on the
            // NIUSB8506 variants.
            builder.SetValue(node, XNETSymbols.XNET_SupportsTransceiverType, true);           

            // Define the connectors for this device.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
            // First, the USB connector
            var usbConnectorNode =
                    connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the USB connector only. Neither SubD9 port receives a
            // direction.
            connectorHelper.SetConnectorDirection(usbConnectorNode, ConnectorDirection.Compute);
            deviceHelper.AddConnector(node, usbConnectorNode);

            // The ports are numbered CANHSPort1 and CANHSPort2, where the single-port NIUSB8502
            // uses CANHSPort. The internal names must differ because both ports hang from the same
            // root node.
            var connectorNode = connectorHelper.CreateInstance(SubD9CatalogItem.Name, LocalizedStrings.CANHSPort1, "CANHSPort1");
            deviceHelper.AddConnector(node, connectorNode);
            builder.SetValue(connectorNode, DiscoverySymbols.SupportsExport, true);
            // The NIUSB8502_2 has three connectors, the USB (computer) and two
            // nine pin connectors.

            // Add the second one
            var connectorNode2 = connectorHelper.CreateInstance(SubD9CatalogItem.Name, LocalizedStrings.CANHSPort2, "CANHSPort2");
            // The second port is created and attached in the same way as the first, as its own
            // node.
            deviceHelper.AddConnector(node, connectorNode2);
            // Each port sets SupportsExport separately, so a port added without this call would
            // not carry the flag.
            builder.SetValue(connectorNode2, DiscoverySymbols.SupportsExport, true);
        }
    }
}
