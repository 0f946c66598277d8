/*
 * Declares the typed dynamic property symbols that the XNET plugin uses on system model processes,
 * all in one XML namespace. Each symbol is built by the same chain: CreateBuilder with a name and
 * the namespace, then a default value, then a serializer that matches the value type, then
 * ToSymbol. The serializer is a string, integer or boolean serializer, or an enum serializer
 * created for that enum. The PXIe catalog items set the link speed and multiple-speed symbols on
 * their module processes, overriding the defaults declared here.
 */
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The namespace in this attribute is a separate literal from XmlNamespace below, although both
    /// hold the same string. The catalog items also use this string to name their AEPort type.
    /// </summary>
    [ExportSymbols("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")]
    public sealed class XNETSymbols : SymbolsExport
    {
        /// <summary>
        /// XmlNamespace is assigned from a string through XNamespace's implicit conversion and is
        /// shared by every symbol below.
        /// </summary>
        private static readonly XNamespace XmlNamespace = "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel";

        /// <summary>
        /// The string symbols here default to the literal text "{0}" rather than to null, and they
        /// use the string serializer.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> XNET_interfaceList = DynamicPropertySymbol.CreateBuilder<string>("XNET_interfaceList", XmlNamespace)
            .WithDefaultValue("{0}")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        /// <summary>
        /// Each enum symbol gets a serializer built for its own enum type, and this one defaults to
        /// HighSpeed.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_TransceiverTypeEnum> XNET_TransceiverType = DynamicPropertySymbol.CreateBuilder<XNET_TransceiverTypeEnum>("XNET_TransceiverType", XmlNamespace)
            .WithDefaultValue( XNET_TransceiverTypeEnum.HighSpeed )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_TransceiverTypeEnum>())
            .ToSymbol();

        /// <summary>
        /// This integer symbol defaults to 1.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> XNET_PortNumber = DynamicPropertySymbol.CreateBuilder<int>("XNET_PortNumber", XmlNamespace)
            .WithDefaultValue(1)
            .WithSerializer(PropertySerializers.IntegerSerializer)
            .ToSymbol();

        /// <summary>
        /// The protocol defaults to CAN.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_ProtocolEnum> XNET_Protocol = DynamicPropertySymbol.CreateBuilder<XNET_ProtocolEnum>("XNET_Protocol", XmlNamespace)
            .WithDefaultValue( XNET_ProtocolEnum.CAN )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_ProtocolEnum>())
            .ToSymbol();

        /// <summary>
        /// The Ethernet port mode defaults to Direct.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_EnetPortModeEnum> XNET_EnetPortMode = DynamicPropertySymbol.CreateBuilder<XNET_EnetPortModeEnum>("XNET_EnetPortMode", XmlNamespace)
            .WithDefaultValue( XNET_EnetPortModeEnum.Direct )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetPortModeEnum>())
            .ToSymbol();

        /// <summary>
        /// The PHY state defaults to Master.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_EnetPhyStateEnum> XNET_EnetPhyState = DynamicPropertySymbol.CreateBuilder<XNET_EnetPhyStateEnum>("XNET_EnetPhyState", XmlNamespace)
            .WithDefaultValue( XNET_EnetPhyStateEnum.Master )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetPhyStateEnum>())
            .ToSymbol();

        /// <summary>
        /// The MAC, IPv4, adapter name and adapter description symbols follow the same string
        /// pattern as XNET_interfaceList, and each defaults to "{0}".
        /// </summary>
        public static readonly DynamicPropertySymbol<string> XNET_EnetMacAddress = DynamicPropertySymbol.CreateBuilder<string>("XNET_EnetMacAddress", XmlNamespace)
            .WithDefaultValue("{0}")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        public static readonly DynamicPropertySymbol<string> XNET_EnetIpV4Address = DynamicPropertySymbol.CreateBuilder<string>("XNET_EnetIpV4Address", XmlNamespace)
            .WithDefaultValue("{0}")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        public static readonly DynamicPropertySymbol<string> XNET_EnetOsAdapterName = DynamicPropertySymbol.CreateBuilder<string>("XNET_EnetOsAdapterName", XmlNamespace)
            .WithDefaultValue("{0}")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        public static readonly DynamicPropertySymbol<string> XNET_EnetOsAdapterDescription = DynamicPropertySymbol.CreateBuilder<string>("XNET_EnetOsAdapterDescription", XmlNamespace)
            .WithDefaultValue("{0}")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        /// <summary>
        /// The current link speed defaults to OneHundredMbs. The 8522 and 8523 items set it to
        /// OneThousandMbs, while the 8521 item leaves it unset.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_EnetLinkSpeedEnum> XNET_EnetLinkSpeed = DynamicPropertySymbol.CreateBuilder<XNET_EnetLinkSpeedEnum>("XNET_EnetLinkSpeed", XmlNamespace)
            .WithDefaultValue( XNET_EnetLinkSpeedEnum.OneHundredMbs )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetLinkSpeedEnum>())
            .ToSymbol();

        /// <summary>
        /// The configured speed has the same type and default as XNET_EnetLinkSpeed. The catalog
        /// items that set one of the two also set the other to the same value.
        /// </summary>
        public static readonly DynamicPropertySymbol<XNET_EnetLinkSpeedEnum> XNET_EnetLinkSpeedConfigured = DynamicPropertySymbol.CreateBuilder<XNET_EnetLinkSpeedEnum>("XNET_EnetLinkSpeedConfigured", XmlNamespace)
            .WithDefaultValue( XNET_EnetLinkSpeedEnum.OneHundredMbs )
            .WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetLinkSpeedEnum>())
            .ToSymbol();

        /// <summary>
        /// This symbol defaults to false, and of the three catalog items only the 8523 item's Build
        /// sets it to true.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> XNET_EnetSupportsMultipleLinkSpeeds = DynamicPropertySymbol.CreateBuilder<bool>("XNET_EnetSupportsMultipleLinkSpeeds", XmlNamespace)
            .WithDefaultValue( false )
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// This symbol defaults to false, and none of the three catalog items sets it.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> XNET_SupportsTransceiverType = DynamicPropertySymbol.CreateBuilder<bool>("XNET_SupportsTransceiverType", XmlNamespace)
            .WithDefaultValue( false )
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

    }
}
