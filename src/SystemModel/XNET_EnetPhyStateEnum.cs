using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the enumeration type XNET_EnetPhyStateEnum.
	/// </summary>
	public enum XNET_EnetPhyStateEnum
	{
		/// <summary>
		/// The Slave enum value.
		/// </summary>
		Slave = 0,
		/// <summary>
		/// The Master enum value.
		/// </summary>
		Master = 1,
	}
}
