/*
 * Registers the XNET hardware model with the system designer. Eight kind classes name module,
 * device, accessory, connector and port kinds in one shared XML namespace. Eight hidden catalog
 * items describe concrete boards of the PCI module kind. The composition framework finds each
 * class through its export attribute: kinds expose only a static KindName, while each catalog
 * item's Build receives an ICatalogItemBuilder and writes one board into it. Every Build first
 * creates the root module and sets its reset and self-test modes, then adds either accessory slots
 * or exported SubD9 connectors.
 */
#region Using directives

using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemDesign;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

#endregion

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exported kind on top of PxiModuleKind; it adds nothing but its static Name, so all other
    /// behavior comes from the base class.
    /// </summary>
    [ExportKind(typeof(XNETPXIModuleKind))]
    public class XNETPXIModuleKind : PxiModuleKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.XNETPXIModule", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Device kind on top of DeviceKind; like every kind here its local name carries the "XNET."
    /// prefix and shares the same namespace string.
    /// </summary>
    [ExportKind(typeof(XNETUSBDeviceKind))]
    public class XNETUSBDeviceKind : DeviceKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.XNETUSBDevice", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Module kind on top of CompactDAQModuleKind, again adding only the static Name.
    /// </summary>
    [ExportKind(typeof(XNETcSeriesModuleKind))]
    public class XNETcSeriesModuleKind : CompactDAQModuleKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.XNETcSeriesModule", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Accessory kind on top of AccessoryKind, adding only the static Name.
    /// </summary>
    [ExportKind(typeof(XNETDongleKind))]
    public class XNETDongleKind : AccessoryKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.XNETDongle", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Port kind on top of ConnectorPortKind; SubD9ConnectorKind below is the matching connector
    /// kind with its own Name.
    /// </summary>
    [ExportKind(typeof(SubD9PortKind))]
    public class SubD9PortKind : ConnectorPortKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.SubD9Port", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    } 

    /// <summary>
    /// Connector kind on top of ConnectorKind for the SubD9 form, adding only the static Name.
    /// </summary>
    [ExportKind(typeof(SubD9ConnectorKind))]
    public class SubD9ConnectorKind : ConnectorKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.SubD9Connector", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

	/// <summary>
	/// Port kind for automotive Ethernet, built on ConnectorPortKind the same way as SubD9PortKind.
	/// </summary>
	[ExportKind(typeof(AutomotiveEthernetPortKind))]
    public class AutomotiveEthernetPortKind : ConnectorPortKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.AutomotiveEthernetPort", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    } 

    /// <summary>
    /// Connector kind for automotive Ethernet, paired with the port kind above and adding only the
    /// static Name.
    /// </summary>
    [ExportKind(typeof(AutomotiveEthernetConnectorKind))]
    public class AutomotiveEthernetConnectorKind : ConnectorKind
    {
        // KindName construction. XML namespace url must match specified namespace string.
        public static readonly KindName Name = KindName.Get("XNET.AutomotiveEthernetConnector", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Four-port catalog entry for the PCI module kind, exported with the Hidden access modifier.
    /// Across the eight entries the first two identifier values are the same and only the third
    /// differs, so that value alone tells the boards apart.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe8510_4CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 31005)]
    public class NIPCIe8510_4CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
        /// <summary>
        /// The local part equals the id string passed to CreateRoot in Build, and the namespace is
        /// the same one the kinds use.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe8510_4", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Receives the catalog builder and returns nothing, so its whole result is what it writes
        /// into the builder: one root module followed by four accessory slots.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This assignment compiles only because IModuleHighLevelHelper converts implicitly to
            // IAccessoryConnectorHighLevelHelper, so one helper object serves both for creating
            // the root and for adding slots.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = moduleHelper;

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCIe8510_4, "NIPCIe8510_4");
            // The enum is cast to int, so the stored value is the integer form of
            // SupportedResetModes.None rather than the enum itself.
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			// Self-test is set to Initialize on every entry in this file, just as reset is None on
			// every one.
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Add Accessory Slots
            accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port1", 1,
                new[] { "XNET Transceiver Cable"}, "Port1");

            // Slot numbers run 1 to 4 in step with the names Port1 to Port4. Each slot accepts the
            // single type string "XNET Transceiver Cable", and the last argument repeats the slot
            // name.
            accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port2", 2,
                new[] { "XNET Transceiver Cable"}, "Port2");

            // Third slot, built exactly like the first two.
            accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port3", 3,
                new[] { "XNET Transceiver Cable"}, "Port3");
            
			// Fourth and last slot. The two-port entry below stops after Port2.
			accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port4", 4,
                new[] { "XNET Transceiver Cable"}, "Port4");            
        }
    } 
    
	/// <summary>
	/// Two-port variant of the entry above. It uses the same kind and the same modes, differs in
	/// the third identifier value, and has only two slots.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCIe8510_2CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 31006)]
    public class NIPCIe8510_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {     
		/// <summary>
		/// Local name matches the id "NIPCIe8510_2" given to CreateRoot in Build.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCIe8510_2", 
		   "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Same sequence as the four-port Build, ending after the second slot.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Same implicit conversion as in the four-port entry, which lets the module helper
            // also add accessory slots.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = moduleHelper;

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCIe8510_2, "NIPCIe8510_2");
            // Reset and self-test values are identical to those of the four-port entry.
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Add Accessory Slots
            accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port1", 1,
                new[] { "XNET Transceiver Cable"}, "Port1");

            accessoryConnectorHelper.AddAccessorySlot(XNETModule, "Port2", 2,
                new[] { "XNET Transceiver Cable"}, "Port2");         
        }
    } 
    
	/// <summary>
	/// Single-connector entry. Unlike the 8510 entries it adds a fixed SubD9 connector instead of
	/// accessory slots, so it needs no accessory helper.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8511CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29622)]
    public class NIPCI8511CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
		/// <summary>
		/// Local name equals the id "NIPCI8511" passed to CreateRoot.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI8511", 
		   "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Creates the root and sets its modes and transceiver flag, then fetches a second helper
        /// for connectors and attaches one exported connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8511, "NIPCI8511");
            // Reset and self-test modes match every other entry in this file.
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Only the connector-based entries set this flag to true; the 8510 entries never set
            // it.
            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The single-string XName.Get parses the braced part as the namespace and "SubD9" as
            // the local name. The display text comes from LocalizedStrings and the id is
            // "CANLSPort".
            var connector = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),LocalizedStrings.CANLSPort, "CANLSPort");
            // Attaches the new instance under the module. CreateInstance alone only creates it;
            // this call links it to XNETModule.
            moduleHelper.AddConnector(XNETModule, connector);
            // The export flag is set on the connector node, not on the module.
            builder.SetValue(connector, DiscoverySymbols.SupportsExport, true);
        }
    } 

	/// <summary>
	/// Dual-connector version of the entry above. Each connector comes from its own CreateInstance
	/// call, so the two are separate nodes, with ids CANLSPort1 and CANLSPort2.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8511_2CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29623)]
    public class NIPCI8511_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
        /// <summary>
        /// Local name equals the id "NIPCI8511_2" passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI8511_2", 
		    "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8511_2, "NIPCI8511_2");
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Set before the connectors are added, in the same order as in the single-connector
            // entry.
            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // First connector, with id suffix 1 to keep it apart from the second.
            var connector1 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANLSPort1, "CANLSPort1");
            moduleHelper.AddConnector(XNETModule, connector1);
            // Each connector gets its own SupportsExport value; flagging one does not flag the
            // other.
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);

            // Second connector, same kind name, distinct display string and id.
            var connector2 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANLSPort2, "CANLSPort2");
            moduleHelper.AddConnector(XNETModule, connector2);
            // Without this line only the first connector would carry the export flag.
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    } 

	/// <summary>
	/// Single-connector entry with the same shape as the 8511 entry; only the identifier value,
	/// localized name and connector id differ.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8512CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29624)]
    public class NIPCI8512CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
	    /// <summary>
	    /// Local name equals the id "NIPCI8512" passed to CreateRoot.
	    /// </summary>
	    public static readonly XName Name = XName.Get("NIPCI8512", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8512, "NIPCI8512");
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Same transceiver flag as the other connector-based entries.
            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // One SubD9 connector with id "CANHSPort", built with the same inline namespace form
            // as above.
            var connector = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),LocalizedStrings.CANHSPort, "CANHSPort");
            moduleHelper.AddConnector(XNETModule, connector);
            // As in every connector entry, export is enabled per connector after it is attached.
            builder.SetValue(connector, DiscoverySymbols.SupportsExport, true);
        }
    } 

	/// <summary>
	/// Dual-connector version of the 8512 entry, mirroring the 8511_2 layout with CANHSPort1 and
	/// CANHSPort2.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8512_2CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29625)]
    public class NIPCI8512_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
 	    /// <summary>
 	    /// Local name equals the id "NIPCI8512_2" passed to CreateRoot.
 	    /// </summary>
 	    public static readonly XName Name = XName.Get("NIPCI8512_2", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8512_2, "NIPCI8512_2");
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // First of two connectors; the suffixes 1 and 2 are the only thing separating their
            // ids.
            var connector1 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANHSPort1, "CANHSPort1");
            moduleHelper.AddConnector(XNETModule, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);

            // Second connector, added and flagged the same way as the first.
            var connector2 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANHSPort2, "CANHSPort2");
            moduleHelper.AddConnector(XNETModule, connector2);
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    } 

	/// <summary>
	/// Single-connector entry like 8511 and 8512, with connector id "CANXSPort".
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8513CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29626)]
    public class NIPCI8513CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
 	    /// <summary>
 	    /// Local name equals the id "NIPCI8513" passed to CreateRoot.
 	    /// </summary>
 	    public static readonly XName Name = XName.Get("NIPCI8513", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8513, "NIPCI8513");
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            // Transceiver flag set here as well, matching the other SubD9 boards.
            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // Creates the only connector of this board, id "CANXSPort", using the same SubD9 XName
            // as the other entries.
            var connector = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"), LocalizedStrings.CANXSPort, "CANXSPort");
            moduleHelper.AddConnector(XNETModule, connector);
            // Marks that single connector for export.
            builder.SetValue(connector, DiscoverySymbols.SupportsExport, true);
        }
    } 

	/// <summary>
	/// Dual-connector version of the 8513 entry, with connectors CANXSPort1 and CANXSPort2.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI8513_2CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 29627)]
    public class NIPCI8513_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
 	    /// <summary>
 	    /// Local name equals the id "NIPCI8513_2" passed to CreateRoot.
 	    /// </summary>
 	    public static readonly XName Name = XName.Get("NIPCI8513_2", 
            "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Last Build in the file; it follows the two-connector sequence used by 8511_2 and 8512_2.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // High Level Helpers
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Build Module
            var XNETModule = moduleHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8513_2, "NIPCI8513_2");
            builder.SetValue(XNETModule, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
			builder.SetValue(XNETModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            builder.SetValue(XNETModule, XNETSymbols.XNET_SupportsTransceiverType, true);

            // Connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // First connector of the pair, created and then attached to XNETModule.
            var connector1 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANXSPort1, "CANXSPort1");
            moduleHelper.AddConnector(XNETModule, connector1);
            builder.SetValue(connector1, DiscoverySymbols.SupportsExport, true);

            // Second connector. Each needs its own CreateInstance, AddConnector and SetValue
            // calls, since nothing here loops over ports.
            var connector2 = connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9"),
                LocalizedStrings.CANXSPort2, "CANXSPort2");
            moduleHelper.AddConnector(XNETModule, connector2);
            // Final step: flags the second connector so both are exported.
            builder.SetValue(connector2, DiscoverySymbols.SupportsExport, true);
        }
    } 
}
