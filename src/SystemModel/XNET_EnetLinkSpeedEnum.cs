using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the enumeration type XNET_EnetLinkSpeedEnum.
	/// </summary>
	public enum XNET_EnetLinkSpeedEnum
	{
		/// <summary>
		/// The LinkDown enum value.
		/// </summary>
		LinkDown = 0,
		/// <summary>
		/// The OneHundredMbs enum value.
		/// </summary>
		OneHundredMbs = 1,
		/// <summary>
		/// The OneThousandMbs enum value.
		/// </summary>
		OneThousandMbs = 2,
	}
}
