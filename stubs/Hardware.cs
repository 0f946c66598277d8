// Stand-in for NI SystemDesigner's SDK (which can't be had): hardware identifiers, reset and
// self-test modes, and the PXI, CompactDAQ and desktop kinds that hardware plugins build on.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemModel.Metadata
{
    /// <summary>Reset modes a product supports.</summary>
    public enum SupportedResetModes
    {
        /// <summary>The product can't be reset.</summary>
        None = 0,
    }

    /// <summary>Self-test modes a product supports.</summary>
    public enum SupportedSelfTestModes
    {
        /// <summary>Self-test initializes the product.</summary>
        Initialize = 1,
    }

    /// <summary>
    /// Identifies a product on its bus.
    /// </summary>
    public sealed class HardwareIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareIdentifier"/> class.
        /// </summary>
        public HardwareIdentifier(int busType, int vendorId, int productId)
        {
            BusType = busType;
            VendorId = vendorId;
            ProductId = productId;
        }

        /// <summary>Gets the bus the product sits on.</summary>
        public int BusType { get; }

        /// <summary>Gets the vendor id.</summary>
        public int VendorId { get; }

        /// <summary>Gets the product id.</summary>
        public int ProductId { get; }
    }

    /// <summary>
    /// The hardware identifier found in a catalog item's metadata.
    /// </summary>
    public sealed class HardwareIdentifierMetadata
    {
        private HardwareIdentifierMetadata(HardwareIdentifier hardwareIdentifier)
        {
            HardwareIdentifier = hardwareIdentifier;
        }

        /// <summary>Gets the hardware identifier.</summary>
        public HardwareIdentifier HardwareIdentifier { get; }

        /// <summary>Gets the hardware identifier metadata among <paramref name="metadata"/>, or null.</summary>
        public static HardwareIdentifierMetadata GetFrom(IEnumerable<object> metadata)
        {
            var attribute = metadata.OfType<WithHardwareIdentifierMetadataAttribute>().FirstOrDefault();
            return attribute == null ? null : new HardwareIdentifierMetadata(attribute.HardwareIdentifier);
        }
    }
}

namespace NationalInstruments.Pxi.SystemModel
{
    /// <summary>Kind of PXI modules.</summary>
    public class PxiModuleKind : ModuleKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("PxiModule", PxiNamespaces.SystemModel);
    }

    /// <summary>Kind of PXI hybrid slot connectors.</summary>
    public class PxiHybridConnectorKind : ConnectorKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("PxiHybridConnector", PxiNamespaces.SystemModel);
    }

    /// <summary>Kind of PXI Express peripheral slot connectors.</summary>
    public class CompactPciePeripheralConnectorKind : ConnectorKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("CompactPciePeripheralConnector", PxiNamespaces.SystemModel);
    }

    /// <summary>The PXI hybrid slot that PXI modules fit.</summary>
    public static class PxiHybridConnectorCatalogItem
    {
        /// <summary>The name of the slot definition.</summary>
        public static readonly XName Name = PxiHybridConnectorKind.Name;
    }

    /// <summary>The PXI Express peripheral slot that PXIe modules fit.</summary>
    public static class CompactPciePeripheralConnectorCatalogItem
    {
        /// <summary>The name of the slot definition.</summary>
        public static readonly XName Name = CompactPciePeripheralConnectorKind.Name;
    }

    /// <summary>Namespaces of the PXI framework.</summary>
    public static class PxiNamespaces
    {
        /// <summary>The namespace of the PXI system model.</summary>
        public const string SystemModel = "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel";
    }
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Kind of C Series modules in CompactDAQ chassis.</summary>
    public class CompactDAQModuleKind : ModuleKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("CompactDAQModule", CompactDAQDefinitionCatalogItem.Namespace);
    }

    /// <summary>The CompactDAQ slot definition that C Series modules fit.</summary>
    public static class CompactDAQDefinitionCatalogItem
    {
        /// <summary>The namespace of the DAQmx system model.</summary>
        public const string Namespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";

        /// <summary>The name of the slot definition.</summary>
        public static readonly XName Name = XName.Get("CompactDAQDefinition", Namespace);
    }
}

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>Kind of desktop (PCI and PCIe) modules.</summary>
    public class DesktopModuleKind : ModuleKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("DesktopModule", SystemModelNamespaces.Common);
    }
}

namespace NationalInstruments.Desktop.SystemDesign
{
    /// <summary>Kind of stand-alone devices, such as USB devices.</summary>
    public class DeviceKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("Device", SystemModelNamespaces.Common);
    }
}

namespace NationalInstruments.PlatformFramework
{
    /// <summary>
    /// Says which accessory type a catalog item is.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class WithAccessoryMetadataAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithAccessoryMetadataAttribute"/> class.
        /// </summary>
        public WithAccessoryMetadataAttribute(string accessoryType)
        {
            AccessoryType = accessoryType;
        }

        /// <summary>Gets the accessory type.</summary>
        public string AccessoryType { get; }
    }
}

namespace Foundation
{
    /// <summary>
    /// Keeps members from being trimmed away.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class PreserveAttribute : System.Attribute
    {
        /// <summary>Gets or sets whether all members are kept.</summary>
        public bool AllMembers { get; set; }
    }
}
