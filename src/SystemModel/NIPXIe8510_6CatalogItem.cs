/*
 * Describes a six-port PXIe module for the hardware catalog and is built like the two-port PXIe
 * item apart from the port count. Build creates the root, records reset and self-test support, and
 * adds the PXIe slot connector of the CompactPCIe peripheral kind. It then declares six accessory
 * slots, and each one accepts only an XNET Transceiver Cable. The transceiver-type flag that the
 * port command service checks on a port's parent is not set here.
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
    [ExportItemToCatalog(typeof(NIPXIe8510_6CatalogItem))]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x784F)]
    [WithModuleMetadata(typeof(CompactPciePeripheralConnectorCatalogItem), 0x0001, 0x0000)]
    public class NIPXIe8510_6CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXIe8510_6", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var hardwareHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = hardwareHelper.CreateRoot(
                XNETPXIModuleKind.Name,
                Resources.LocalizedStrings.NIPXIe8510_6,
                "NIPXIe8510_6");
            // No reset modes are offered, and self test is limited to Initialize; both values are
            // stored as int.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int) SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int) SupportedSelfTestModes.Initialize);
            // The slot-side connector links the module to a PXIe slot and is independent of the
            // six front ports.
            hardwareHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIeConnector",CompactPciePeripheralConnectorKind.Name));

            IAccessoryConnectorHighLevelHelper accessoryHelper = hardwareHelper;
            // Each slot keeps its name, number and final name argument in step: slot N is PortN
            // with number N, counting from 1 to 6.
            accessoryHelper.AddAccessorySlot(module, "Port1", 1, new[] {"XNET Transceiver Cable"}, "Port1");
            accessoryHelper.AddAccessorySlot(module, "Port2", 2, new[] {"XNET Transceiver Cable"}, "Port2");
            accessoryHelper.AddAccessorySlot(module, "Port3", 3, new[] {"XNET Transceiver Cable"}, "Port3");
            accessoryHelper.AddAccessorySlot(module, "Port4", 4, new[] {"XNET Transceiver Cable"}, "Port4");
            accessoryHelper.AddAccessorySlot(module, "Port5", 5, new[] {"XNET Transceiver Cable"}, "Port5");
            // Adding or removing a port means adding or removing one of these calls, keeping the
            // same naming pattern.
            accessoryHelper.AddAccessorySlot(module, "Port6", 6, new[] {"XNET Transceiver Cable"}, "Port6");
        }
    }
}
