/*
 * Describes a PXI CAN module with one SubD9 port for the hardware catalog. Besides the identifier
 * metadata, WithModuleMetadata ties it to the PXI hybrid connector item. Build creates the root
 * and sets reset and self-test support. Unlike the PCI items, it also marks the module as
 * supporting a transceiver type change. The port command service reads that flag from a port's
 * parent to decide whether to show the transceiver type.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.SystemManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI8511CatalogItem))]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x73A8)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 0x0001, 0x0000)]
    public class NIPXI8511CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8511",
            XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var hardwareHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = hardwareHelper.CreateRoot(
                XNETPXIModuleKind.Name,
                Resources.LocalizedStrings.NIPXI8511, 
                "NIPXI8511");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int) SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int) SupportedSelfTestModes.Initialize);
            // This flag is what IsCANDevicePort reads from the port's parent; leaving it unset
            // hides the transceiver type for this port.
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            // Gives the module its slot-side connector, named PXIConnector, of the PXI hybrid
            // kind; this is separate from the front port added below.
            hardwareHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector",PxiHybridConnectorKind.Name));
            
            var subD9connector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateInstance(SubD9CatalogItem.Name, Resources.LocalizedStrings.CANLSPort, "CANLSPort");
            hardwareHelper.AddConnector( module, subD9connector);
            builder.SetValue(subD9connector, DiscoverySymbols.SupportsExport, true);              
        }
    }
}
