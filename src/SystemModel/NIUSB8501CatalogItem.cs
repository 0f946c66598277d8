/*
 * Describes the NIUSB8501 USB device to the system model catalog. Build gets the device and
 * connector helpers from the builder and creates a root process of XNETUSBDeviceKind. It sets that
 * root's reset, self-test and transceiver-type values, then attaches a directed USB connector and
 * one SubD9 CAN LS port, which it marks as exportable. The Name field and the SubD9 kind string
 * both use the plugin's ParsableNamespaceName namespace.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the catalog item for "NIUSB8501".
    /// </summary>
    [ExportItemToCatalog(typeof(NIUSB8501CatalogItem), AccessModifier =CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(2,14627,31221)] // <identification vendorId="2" productId="14627" serialNumber="31221"/>
    public class NIUSB8501CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
    {
        /// <summary>
        /// Caching the name in a static field to avoid multiple instances of XName.
        /// </summary>
        public static readonly XName Name = XName.Get("NIUSB8501", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Both helpers come from the same builder, and every later SetValue or AddConnector
            // targets an object that one of them created.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Create the root process for the device
            var rootProcess = deviceHelper.CreateRoot(XNETUSBDeviceKind.Name, LocalizedStrings.NIUSB8501, "NIUSB8501"); 

            // Supported SelfTestModes
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            // Marks the root process as supporting a transceiver type; the resource change service
            // moves the XNET_TransceiverType value itself between the bag and the model.
            builder.SetValue(rootProcess, XNETSymbols.XNET_SupportsTransceiverType, true);

            //USB Connector item
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbConnector =
                connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Directed);
            deviceHelper.AddConnector(rootProcess, usbConnector);

            // The kind is named by string, and its namespace part matches
            // XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName.
            var canLSPort = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort, "CANLSPort");

            deviceHelper.AddConnector(rootProcess, canLSPort);

            // SupportsExport is set on the port itself, not on the root process.
            builder.SetValue(canLSPort, DiscoverySymbols.SupportsExport, true);
        }
    }
}
