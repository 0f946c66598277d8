/*
 * Defines seven PXI module types for a catalog, one exported class per module, each able to
 * describe its module to an ICatalogItemBuilder. Attributes on each class register it for export,
 * attach a hardware identifier triple and link it to the hybrid connector catalog item. Each Build
 * method works in a fixed order: create the module root, set discovery values on that root, add
 * the slot connector, then create, attach and flag each SubD9 front connector. The classes share
 * no state and call no common helper. They differ only in identifier numbers, strings, connector
 * count and whether the transceiver flag is set.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports this class to the catalog under the identifier triple 1, 4243, 29609. The first two
    /// numbers are the same in all seven classes. Only the third differs, and no two classes here
    /// share it.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8511_2CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29609)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8511_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        /// <summary>
        /// The local part of this qualified name is the same text passed as the last argument to
        /// CreateRoot below. The catalog name and the root identifier therefore carry one string.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI8511_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Nothing is returned; every result lives in the builder. Each later call needs an earlier
        /// return value. The module helper yields the root process, and every SetValue and Add call
        /// in this method targets that root or a connector attached to it.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root from three arguments: the module kind's name, the localized display
            // text and a fixed identifier string. The returned process is the handle used by every
            // following call.
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8511_2, "NIPXI8511_2");
            // The enum values are cast to int, so the discovery entries hold plain integers. The
            // pairing of reset None with self-test Initialize is repeated unchanged in all seven
            // Build methods.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            // Five of the seven modules in this file set transceiver type support; the last two
            // classes leave it unset.
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            // The slot connector type is written in {namespace}local form, and this exact string
            // and connector name appear in every class here.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // The connector helper only creates free-standing SubD9 instances. Each one becomes
            // part of the module through moduleHelper.AddConnector on the line after its creation.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The SubD9 type is qualified with the plugin's own namespace, unlike the slot
            // connector type above. The identifier string matches the LocalizedStrings member used
            // for the display text.
            IProcess connector1 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort1, "CANLSPort1");
            moduleHelper.AddConnector(module, connector1);
            // SupportsExport is set on the same process object after it is attached. Every front
            // connector in this file gets true.
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);
            // The second port repeats the create, attach and flag steps with its own strings.
            // Modules here have one or two SubD9 connectors, no more.
            IProcess connector2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort2, "CANLSPort2");
            moduleHelper.AddConnector(module, connector2);
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// One-port variant, third identifier value 29610. It has the same module settings as the
    /// two-port classes but builds only CANHSPort.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8512CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29610)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8512CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8512", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display key, identifier string and Name local part all follow the class name.
            // Renaming one without the others leaves them out of step.
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8512, "NIPXI8512");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The single connector variable is unnumbered because this module builds one port
            // only.
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort, "CANHSPort");
            moduleHelper.AddConnector(module, connector);
            builder.SetValue(connector, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Two-port counterpart of the class above, third identifier value 29611, with ports CANHSPort1
    /// and CANHSPort2.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8512_2CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29611)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8512_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8512_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8512_2, "NIPXI8512_2");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess connector1 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort1, "CANHSPort1");
            moduleHelper.AddConnector(module, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);
            IProcess connector2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort2, "CANHSPort2");
            moduleHelper.AddConnector(module, connector2);
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// One-port class, third identifier value 29612, whose only front connector is CANXSPort.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8513CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29612)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8513CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8513", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8513, "NIPXI8513");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort, "CANXSPort");
            moduleHelper.AddConnector(module, connector);
            builder.SetValue(connector, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Two-port class, third identifier value 29613. It matches the CANHSPort1/CANHSPort2 build
    /// step for step except for the strings. No base class is shared, so a change to the common
    /// settings has to be copied into each class.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8513_2CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29613)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8513_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8513_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8513_2, "NIPXI8513_2");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            builder.SetValue(module, XNETSymbols.XNET_SupportsTransceiverType, true);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess connector1 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort1, "CANXSPort1");
            moduleHelper.AddConnector(module, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);
            IProcess connector2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort2, "CANXSPort2");
            moduleHelper.AddConnector(module, connector2);
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Third identifier value 29615. Its two SubD9 ports are named LINPort1 and LINPort2.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8516_2CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29615)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8516_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8516_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8516_2, "NIPXI8516_2");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            // After the self-test entry this build goes straight to the slot connector.
            // XNET_SupportsTransceiverType is never set on this module.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess connector1 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.LINPort1, "LINPort1");
            moduleHelper.AddConnector(module, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);
            IProcess connector2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.LINPort2, "LINPort2");
            moduleHelper.AddConnector(module, connector2);
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    }

    /// <summary>
    /// Third identifier value 29617, the last class here. Like the previous class, it omits the
    /// transceiver flag.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI8517_2CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29617)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    public class NIPXI8517_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI8517_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8517_2, "NIPXI8517_2");
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The FlexRay ports use the same SubD9 connector type string as every other port in
            // this file. Only their display keys and identifier strings change.
            IProcess connector1 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.FlexRayPort1, "FlexRayPort1");
            moduleHelper.AddConnector(module, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);
            IProcess connector2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.FlexRayPort2, "FlexRayPort2");
            moduleHelper.AddConnector(module, connector2);
            // Build ends after flagging the second port, with no check on what the builder now
            // holds.
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    }
}
