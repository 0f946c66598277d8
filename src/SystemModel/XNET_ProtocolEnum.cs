using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the enumeration type XNET_ProtocolEnum.
	/// </summary>
	public enum XNET_ProtocolEnum
	{
		/// <summary>
		/// The CAN enum value.
		/// </summary>
		CAN = 0,
		/// <summary>
		/// The FlexRay enum value.
		/// </summary>
		FlexRay = 1,
		/// <summary>
		/// The LIN enum value.
		/// </summary>
		LIN = 2,
		/// <summary>
		/// The Ethernet enum value.
		/// </summary>
		Ethernet = 3,
	}
}
