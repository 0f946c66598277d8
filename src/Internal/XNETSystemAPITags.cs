/*
 * Declares shared, read-only attribute tags, each pairing a numeric system API attribute
 * identifier with the property type its value carries, so callers can query XNET interface and
 * port attributes through one set of instances instead of repeating raw identifiers.
 */
using NationalInstruments.SystemApi;

namespace NationalInstruments.XNET.Internal
{
    internal static class XNETSystemAPITags
    {
        internal static readonly AttributeTag InterfaceList = new AttributeTag(0x0A008000, PropertyType.String);
        internal static readonly AttributeTag TransceiverCableType = new AttributeTag(0x0A00A000, PropertyType.UnsignedInt);
        /// <summary>
        /// PortNumber is the only tag here typed as a signed Int; every other numeric tag is
        /// UnsignedInt.
        /// </summary>
        internal static readonly AttributeTag PortNumber = new AttributeTag(0x0100B000, PropertyType.Int);
        internal static readonly AttributeTag FirmwareVersion = new AttributeTag(0x0102F000, PropertyType.String);
        internal static readonly AttributeTag TransceiverType = new AttributeTag(0x0A005001, PropertyType.UnsignedInt);
        internal static readonly AttributeTag Protocol = new AttributeTag(0x0A006001, PropertyType.UnsignedInt);

        // Automotive Ethernet attributes
        internal static readonly AttributeTag EnetPortMode = new AttributeTag(0x0A00F000, PropertyType.UnsignedInt);
        /// <summary>
        /// The remaining Ethernet tags mix String values (MAC, IPv4, adapter name and description)
        /// with UnsignedInt values (PHY state and link speeds).
        /// </summary>
        internal static readonly AttributeTag EnetPhyState = new AttributeTag(0x0A010000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag EnetMacAddress = new AttributeTag(0x0A011000, PropertyType.String);
        internal static readonly AttributeTag EnetIpV4Address = new AttributeTag(0x0A014000, PropertyType.String);
        internal static readonly AttributeTag EnetOsAdapterName = new AttributeTag(0x0A015000, PropertyType.String);
        internal static readonly AttributeTag EnetOsAdapterDescription = new AttributeTag(0x0A016000, PropertyType.String);
        /// <summary>
        /// The configured link speed and the link speed are separate tags with distinct
        /// identifiers.
        /// </summary>
        internal static readonly AttributeTag EnetLinkSpeedConfigured = new AttributeTag(0x0A017000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag EnetLinkSpeed = new AttributeTag(0x0A019000, PropertyType.UnsignedInt);
    }
}
