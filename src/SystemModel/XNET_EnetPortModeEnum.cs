using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the enumeration type XNET_EnetPortModeEnum.
	/// </summary>
	public enum XNET_EnetPortModeEnum
	{
		/// <summary>
		/// The Direct enum value.
		/// </summary>
		Direct = 0,
		/// <summary>
		/// The Tap enum value.
		/// </summary>
		Tap = 1,
	}
}
