using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using XNETStrings = NationalInstruments.XNET.SystemDesigner.Plugin.Resources.LocalizedStrings;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports the XNET NI 9860 catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9860CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(
        9,
        4243,
        30305)]
    public class NI9860CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
    {
        /// <summary>
        /// The name of the NI9860 content.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9860", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Provides instructions on how to build an NI9860 to be added to a system.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Only the module helper is fetched. The accessory helper used below is this same
            // object.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The trailing null and 1 are extra CreateRoot arguments that the PXI items in this
            // plugin do not pass.
            var ni9860root = highLevelHelper.CreateRoot(XNETcSeriesModuleKind.Name,
                XNETStrings.NI9860, "NI9860", null, 1);

            // These are the same reset and self-test values the PXI items set, cast to int for
            // storage.
            builder.SetValue(ni9860root, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(ni9860root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Each C Series item in this file uses the name cSeriesConnector. Uniqueness is
            // required only within one module node, so sharing the name across items is fine.
            var ni9860ModuleConnectorInfo = new SlotConnectorInfo(
                name: "cSeriesConnector", // The name used to address this Module Connector after actor creation. Must be unique within the context of its' node.
                definitionName: CompactDAQDefinitionCatalogItem.Name // The Compact DAQ Definition namespace will usually be correct for Compact DAQ hardware on the Catalog Items, except for CompactRIO products.
                );
            // The module connector is added before the ports or accessory slots.
            highLevelHelper.AddModuleConnector(ni9860root, ni9860ModuleConnectorInfo);

            // This is an implicit interface conversion. It compiles only because
            // IModuleHighLevelHelper inherits IAccessoryConnectorHighLevelHelper, so no cast or
            // second GetHighLevelHelper call is needed.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHighLevelHelper = highLevelHelper;
            // This module exposes accessory slots instead of SubD9 connectors, so no
            // SupportsExport value is set. For each slot, keep the name, the caption and the index
            // in step: Port1 goes with 1.
            accessoryConnectorHighLevelHelper.AddAccessorySlot(
                ni9860root, // The IProcess that represents the Module that will be attached to this accessory.
                "Port1", // The connector name is the uniquely identifiable name of the connector (port) on the accessory
                1, // The connector index is the physical port on the hardware
                new List<string>()
                {
                    "XNET Transceiver Cable"
                }, // List of supported accessory types. Populates drop-down in Building Accessory pane and governs whether a given accessory is attachable to the accessory.
                "Port1" // Caption displayed above the accessory slot.
                );

            // The second slot gets its own list instance, so the two slots never share a
            // supported-types list.
            accessoryConnectorHighLevelHelper.AddAccessorySlot(
                ni9860root, // The IProcess that represents the Module that will be attached to this accessory.
                "Port2", // The connector name is the uniquely identifiable name of the connector (port) on the accessory
                2, // The connector index is the physical port on the hardware
                new List<string>()
                {
                    "XNET Transceiver Cable"
                }, // List of supported accessory types. Populates drop-down in Building Accessory pane and governs whether a given accessory is attachable to the accessory.
                "Port2" // Caption displayed above the accessory slot.
                );
        }
    }

    /// <summary>
    /// Exports the XNET NI 9861 catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9861CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(
        9,
        4243,
        29820)]
    public class NI9861CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
    {
        /// <summary>
        /// The name of the NI9861 content.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9861", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Provides instructions on how to build an NI9861 to be added to a system.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Unlike the NI9860 item, this item adds a SubD9 port instead of accessory slots.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The CreateRoot arguments are the same as the NI9860 item's, apart from the caption
            // and the name literal.
            var ni9861root = highLevelHelper.CreateRoot(XNETcSeriesModuleKind.Name,
                XNETStrings.NI9861, "NI9861", null, 1);

            builder.SetValue(ni9861root, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(ni9861root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // The connector name and definition are identical to those of the other C Series items
            // here.
            var ni9861ModuleConnectorInfo = new SlotConnectorInfo(
                name: "cSeriesConnector", // The name used to address this Module Connector after actor creation. Must be unique within the context of its' node.
                definitionName: CompactDAQDefinitionCatalogItem.Name // The Compact DAQ Definition namespace will usually be correct for Compact DAQ hardware on the Catalog Items, except for CompactRIO products.
                );

            highLevelHelper.AddModuleConnector(ni9861root, ni9861ModuleConnectorInfo);

            // The port definition is built with XName.Get from the shared namespace constant, the
            // same one used by Name, rather than from a braced literal.
            IProcess port = builder
                .GetHighLevelHelper<IConnectorHighLevelHelper>()
                .CreateInstance(XName.Get("SubD9", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), XNETStrings.CANLSPort, "CANLSPort");

            // The port is attached to the module first and then flagged exportable, the same order
            // the PXI items use.
            highLevelHelper.AddConnector(ni9861root, port);
            builder.SetValue(port, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Exports the XNET NI 9862 catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9862CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(
        9,
        4243,
        29821)]
    public class NI9862CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
    {
        /// <summary>
        /// The name of the NI9862 content.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9862", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Provides instructions on how to build an NI9862 to be added to a system.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same construction as the NI9861 item, with a CANHSPort caption in place of
            // CANLSPort.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var ni9862root = highLevelHelper.CreateRoot(XNETcSeriesModuleKind.Name,
                XNETStrings.NI9862, "NI9862", null, 1);

            builder.SetValue(ni9862root, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(ni9862root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            var ni9862ModuleConnectorInfo = new SlotConnectorInfo(
                name: "cSeriesConnector", // The name used to address this Module Connector after actor creation. Must be unique within the context of its' node.
                definitionName: CompactDAQDefinitionCatalogItem.Name // The Compact DAQ Definition namespace will usually be correct for Compact DAQ hardware on the Catalog Items, except for CompactRIO products.
                );

            highLevelHelper.AddModuleConnector(ni9862root, ni9862ModuleConnectorInfo);

            // The port name and the caption's resource key are both CANHSPort. Keep them in step
            // if either changes.
            IProcess port = builder
                .GetHighLevelHelper<IConnectorHighLevelHelper>()
                .CreateInstance(XName.Get("SubD9", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), XNETStrings.CANHSPort, "CANHSPort");

            highLevelHelper.AddConnector(ni9862root, port);
            builder.SetValue(port, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Exports the XNET NI 9866 catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9866CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(
        9,
        4243,
        29824)]
    public class NI9866CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
    {
        /// <summary>
        /// The name of the NI9866 content.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9866", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Provides instructions on how to build an NI9866 to be added to a system.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same construction as the NI9861 item, with a single LIN port.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var ni9866root = highLevelHelper.CreateRoot(XNETcSeriesModuleKind.Name,
                XNETStrings.NI9866, "NI9866", null, 1);

            builder.SetValue(ni9866root, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(ni9866root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            var ni9866ModuleConnectorInfo = new SlotConnectorInfo(
                name: "cSeriesConnector", // The name used to address this Module Connector after actor creation. Must be unique within the context of its' node.
                definitionName: CompactDAQDefinitionCatalogItem.Name // The Compact DAQ Definition namespace will usually be correct for Compact DAQ hardware on the Catalog Items, except for CompactRIO products.
                );

            highLevelHelper.AddModuleConnector(ni9866root, ni9866ModuleConnectorInfo);

            // As with the LIN PXI item, this LIN module sets no transceiver-type flag, and no C
            // Series item in this file sets one.
            IProcess port = builder
                .GetHighLevelHelper<IConnectorHighLevelHelper>()
                .CreateInstance(XName.Get("SubD9", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), XNETStrings.LINPort, "LINPort");

            highLevelHelper.AddConnector(ni9866root, port);
            builder.SetValue(port, DiscoverySymbols.SupportsExport, true);
        }
    }
}
