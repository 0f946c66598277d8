using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the enumeration type XNET_TransceiverTypeEnum.
	/// </summary>
	public enum XNET_TransceiverTypeEnum
	{
		/// <summary>
		/// The HighSpeed enum value.
		/// </summary>
		HighSpeed = 0,
		/// <summary>
		/// The LowSpeed enum value.
		/// </summary>
		LowSpeed = 1,
		/// <summary>
		/// The Unused enum value.
		/// </summary>
		Unused = 2,
		/// <summary>
		/// The SoftwareSelectable enum value.
		/// </summary>
		SoftwareSelectable = 3,
		/// <summary>
		/// The HSOverLS enum value.
		/// </summary>
		HSOverLS = 4,
	}
}
