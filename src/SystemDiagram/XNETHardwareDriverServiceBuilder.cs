/*
 * Declares the NI-XNET driver as a requirement of the XNET hardware kinds in the system model.
 * Build creates one hardware driver service around a single package description and registers that
 * same instance as the IHardwareDriverService for each module, device, port and connector kind it
 * lists, so they all report the same driver.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using Foundation;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Under a shared creation policy, the composition container creates one instance of this
    /// builder and reuses it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")]
    public class XNETHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// This method registers services with the ProcessServiceBuilder for the provided set of <see cref="SourceModelKind"/>s.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The package list holds one entry, marked required and needing at least version
            // 19.1.0.
            var deviceHardwareDriverPackageInfo = new SimpleHardwareDriverService(new[] { HardwareDriverPackageInfo.CreateBuilder(hardwareDriverId: "ni-xnet", hardwareDriverDisplayName: "NI-XNET")
                .AsRequired(isRequired: true)
                .WithMinimumRequiredVersion("19.1.0")
                .Build() }, null);
            // Because every kind shares this one instance, a change to the package description
            // applies to all of them; a kind left out of this list gets no driver requirement from
            // this builder.
            helper.RegisterService<IHardwareDriverService, XNETPCIModuleKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, XNETPXIModuleKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, XNETUSBDeviceKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, XNETcSeriesModuleKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, SubD9PortKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, SubD9ConnectorKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, AutomotiveEthernetPortKind>(deviceHardwareDriverPackageInfo);
            helper.RegisterService<IHardwareDriverService, AutomotiveEthernetConnectorKind>(deviceHardwareDriverPackageInfo);
        }
    }
}
