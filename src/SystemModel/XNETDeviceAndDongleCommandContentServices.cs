/*
 * Supplies configuration pane behavior for XNET hardware. The device service gives the hardware
 * alias a localized device name label and makes it editable. The dongle service reuses the port
 * base service's pane content and then removes the serial number command from the identity group.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.ConfigurationPane;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Command content service that handles all XNET devices and modules.
    /// </summary>
    internal sealed class XNETDeviceCommandContentService : CommandContentService
    {
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return LocalizedStrings.SystemDiagramCommands_DeviceName;
        }

        protected override void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.Editable;
        }
    }

    /// <summary>
    /// Command content service that handles the dongle instrument product.
    /// </summary>
    internal sealed class XNETDongleCommandContentService : XNETPortBaseCommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The base content must be built first so that the identity group and serial number
            // exist before they are removed.
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // Reopens the configuration pane and identity group scopes; each using block closes
            // its scope when it exits.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Remove(IdentityCommands.SerialNumber);
                }
            }
        }
    }
}
