using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ControlModel;
using NationalInstruments.Compatibility;
using NationalInstruments.Data;
using NationalInstruments.ModelFramework;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CompilerAuthoring;
using NationalInstruments.ControlModel.Cords.Constant;
using NationalInstruments.CompilerAuthoring.Sal;
using NationalInstruments.ControlModel.Segments.Constant;
using NationalInstruments.ControlModel.Segments;
using NationalInstruments.ControlModel.CustomProperties;
using NationalInstruments.Interop.CAPI;
using NationalInstruments.CAPI;
using NationalInstruments.CAPI.SAL;
using NationalInstruments.VI.ModelCreation;
using NationalInstruments.VI.GeneratedCode;
using ExampleData = NationalInstruments.CompilerAuthoring.Sal.ExampleData;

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
