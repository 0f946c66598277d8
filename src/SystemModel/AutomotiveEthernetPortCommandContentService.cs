using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

using XNETStrings = NationalInstruments.XNET.SystemDesigner.Plugin.Resources.LocalizedStrings;
using NationalInstruments.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Builds the configuration pane commands for an automotive Ethernet port, then appends
    /// whatever the base port service adds.
    /// </summary>
    internal sealed class AutomotiveEthernetPortCommandContentService : XNETPortBaseCommandContentService
    {
        /// <summary>
        /// Called when asking for a command content to display in property browser pane.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // Retrieve the static discovery info if any. (This may return null)
            var staticDiscoveryInfo = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(XNETCommands.AdapterName, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.AdapterDescription, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.MacAddress, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.IPAddress, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.LinkSpeed, StaticTextFactory.ForConfigurationPane);
                    // Port mode and PHY state are added only when matching discovery content
                    // exists. FindMatchingDiscoveryContent can return null.
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.PortMode, staticDiscoveryInfo != null);
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.PhyState, staticDiscoveryInfo != null);

                    bool supportsMultipleLinkSpeeds = XNETCommandHelpers.PortSupportsMultipleLinkSpeeds(content);
                    // Configured link speed needs both discovery content and a port that supports
                    // more than one link speed.
                    XNETCommandHelpers.AddEnumCommandConditionally(context, XNETCommands.LinkSpeedConfigured, staticDiscoveryInfo != null && supportsMultipleLinkSpeeds);
                }

                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(AdvancedCommands.FindInLiveSystem);
                    // Find in live system is always offered, but LaunchMax is left out for ports
                    // in a remote system.
                    if (!DiagramDiscoveryUtilities.IsInRemoteSystem(content))
                    {
                        context.Add(AdvancedCommands.LaunchMax);
                    }
                }
            }

            // Base content is added after these groups, so it comes after them in the context.
            base.CreateConfigurationPaneCommandContentCore(context, content);
        }

        /// <summary>
        /// Returns the hardware alias string for display.
        /// This is purely overridable for provide the XNET string.
        /// </summary>
        /// <param name="content">The content (port) we are reading and returning the info for</param>
        /// <returns>The localized hardware alias name.</returns>
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            // Every port gets the same localized interface name, and content is not read.
            return XNETStrings.InterfaceName;
        }
    }
}
