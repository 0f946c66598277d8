/*
 * Registers the plugin's per-kind services for content in the plugin's system model namespace,
 * which the ProcessServiceBuilder attribute names with the same string as ParsableNamespaceName.
 * Build creates each service and binds it through the helper to one or more content kinds. These
 * are a selectable-port content service, command content services for dongles, ports and devices,
 * a system API resource change service, and a physical-connection service for SubD9 ports. Several
 * instances are shared across kinds, so any state one of them holds is seen by every kind it
 * serves. The Shared creation policy keeps one builder per container.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Windows;
using NationalInstruments.PlatformFramework.Common;
using NationalInstruments.PlatformFramework.Common.Initialization;
using NationalInstruments.PlatformFramework.Common.UserPreferences;
using NationalInstruments.XNET.Internal;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Service builder for the XNET system designer plugin
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")]
    public class XNETSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers services for types of content in the XNETSystemDesigner Plugin system model namespace.
        /// </summary>
        /// <param name="helper">A helper class for registering services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Register SubD9ContentService
            var subD9ContentService = new SystemHardwareSelectablePortContentService();
            // The same SystemHardwareSelectablePortContentService instance serves SubD9 ports here
            // and automotive Ethernet ports on the next registration.
            helper.RegisterService<ISystemHardwareContentService, SubD9PortKind>(subD9ContentService);

            // Register the same content service for automotive ethernet ports
            helper.RegisterService<ISystemHardwareContentService, AutomotiveEthernetPortKind>(subD9ContentService);

            // Register XNETDongleCommandContentService
            helper.RegisterService<CommandContentService, XNETDongleKind>(new XNETDongleCommandContentService());

            // Register XNETPortCommandContentService
            helper.RegisterService<CommandContentService, SubD9ConnectorKind>(new XNETPortCommandContentService());

            // Register service when connector kind is auto eth
            helper.RegisterService<CommandContentService, AutomotiveEthernetConnectorKind>(new AutomotiveEthernetPortCommandContentService());

            var systemApiResourceChangeService = new XNETSystemApiResourceChangeService();
            // One XNETSystemApiResourceChangeService serves dongles, SubD9 connectors and
            // automotive Ethernet connectors. It deploys only Creation and PropertyModification
            // changes, and it assigns a default PortNumber only to content of ConnectorKind that
            // has none in the bag.
            helper.RegisterSystemApiResourceChangeService<XNETDongleKind>(systemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<SubD9ConnectorKind>(systemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<AutomotiveEthernetConnectorKind>(systemApiResourceChangeService);

            // The list of port kinds is resolved through helper.GetKind at registration time and
            // holds only SubD9PortKind.
            helper.RegisterService<ICanPhysicallyConnectService, SubD9PortKind>(new CanPhysicallyConnectService(new[] { helper.GetKind<SubD9PortKind>()}, false));

            var deviceCommandContentService = new XNETDeviceCommandContentService();
            // One XNETDeviceCommandContentService instance covers USB devices and C Series, PCI
            // and PXI modules alike.
            helper.RegisterService<CommandContentService, XNETUSBDeviceKind>(deviceCommandContentService);
            helper.RegisterService<CommandContentService, XNETcSeriesModuleKind>(deviceCommandContentService);
            helper.RegisterService<CommandContentService, XNETPCIModuleKind>(deviceCommandContentService);
            helper.RegisterService<CommandContentService, XNETPXIModuleKind>(deviceCommandContentService);
        }
    }
}
