/*
 * Builds the catalog entry for another PXIe module in the same way as the 8521 item. It creates a
 * root process of the XNET PXI module kind with reset mode None and self-test mode Initialize, and
 * adds a CompactPCIe peripheral slot connector. It then attaches four exportable AEPort connector
 * processes to the module. Unlike the 8521 item, it also sets both the configured and the current
 * Ethernet link speed to OneThousandMbs. Every call after CreateRoot takes moduleProcess, so the
 * root has to be created first.
 */
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.SystemManagement;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Creates processes for NI PXIe-8522 during instance of phase.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXIe8522CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 31319)]
    [WithModuleMetadata(typeof(CompactPciePeripheralConnectorCatalogItem), 1, 0)]
    public class NIPXIe8522CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        /// <summary>
        /// Qualified name of the NI PXIe-8522 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXIe8522", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Set up high level helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The module helper handles the root and all attachments, and the connector helper
            // only creates the port processes.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Create root module and connector instances
            var moduleProcess = moduleHelper.CreateRoot(
                XNETPXIModuleKind.Name,
                LocalizedStrings.NIPXIe8522,
                "NIPXIe8522");

            // The reset and self-test modes are cast to int before they are stored, unlike the
            // link speed enums below, which are passed as enum values.
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            // XNETSymbols gives both link speed symbols a default of OneHundredMbs, so these two
            // calls raise the configured and current speed to OneThousandMbs for this module.
            builder.SetValue(moduleProcess, XNETSymbols.XNET_EnetLinkSpeedConfigured, XNET_EnetLinkSpeedEnum.OneThousandMbs);
            // The configured and current speed start out equal.
            // XNET_EnetSupportsMultipleLinkSpeeds is not set here, so it keeps its declared
            // default of false.
            builder.SetValue(moduleProcess, XNETSymbols.XNET_EnetLinkSpeed, XNET_EnetLinkSpeedEnum.OneThousandMbs);
           
            // Create connector to associated slot
            moduleHelper.AddModuleConnector(
                moduleProcess,
                new SlotConnectorInfo("PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector"));

            // Create XNET connector processes
            var connectorProcess = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}AEPort", LocalizedStrings.AEPort1, "AEPort1");
            // Within this method, each port is linked to the module only by this AddConnector
            // call.
            moduleHelper.AddConnector(moduleProcess, connectorProcess);
            // SupportsExport is set on each port separately and is true on all four.
            builder.SetValue(connectorProcess, DiscoverySymbols.SupportsExport, true);

            connectorProcess = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}AEPort", LocalizedStrings.AEPort2, "AEPort2");
            moduleHelper.AddConnector(moduleProcess, connectorProcess);
            builder.SetValue(connectorProcess, DiscoverySymbols.SupportsExport, true);

            connectorProcess = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}AEPort", LocalizedStrings.AEPort3, "AEPort3");
            moduleHelper.AddConnector(moduleProcess, connectorProcess);
            builder.SetValue(connectorProcess, DiscoverySymbols.SupportsExport, true);

            // This is the last of the four ports, and a further port would repeat this three-line
            // create, add and flag sequence with new names.
            connectorProcess = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}AEPort", LocalizedStrings.AEPort4, "AEPort4");
            moduleHelper.AddConnector(moduleProcess, connectorProcess);
            builder.SetValue(connectorProcess, DiscoverySymbols.SupportsExport, true);

        }
    }
}
