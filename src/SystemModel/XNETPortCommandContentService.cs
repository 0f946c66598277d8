/*
 * Builds the configuration pane and hardware alias settings for XNET ports. The base service adds
 * port number and protocol to the identity group. It also adds transceiver type when the port's
 * parent allows changing it or when the port is a high- or low-speed CAN transceiver cable. The
 * content's interface list becomes a drop-down of alias choices, or the alias is shown read-only
 * when no list exists. The sealed subclass adds model name and advanced commands before running
 * the base pane logic, and it supplies its own alias label.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.Commands;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    internal class XNETPortBaseCommandContentService : CommandContentService
    {
        /// <summary>
        /// Product ids that IsCANTransceiverCable compares against a dongle's hardware identifier
        /// metadata.
        /// </summary>
        private const int HighSpeedCANTransceiverCableProductId = 2;
        private const int LowSpeedCANTransceiverCableProductId = 4;

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
                                                                          ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(XNETCommands.PortNumber, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.Protocol, StaticTextFactory.ForConfigurationPane);
                    if (ShouldShowTransceiverType(content))
                    {
                        context.Add(XNETCommands.TransceiverType, StaticTextFactory.ForConfigurationPane);
                    }
                }
            }
        }

        protected override void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            base.ConfigureHardwareAliasCommandCore(content, settings);
            // Choice display is set first and is switched to read-only below when the content has
            // no interface list.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.UseChoiceCommandParameter;

            string interfaceList;
            content.TryGetValue(XNETSymbols.XNET_interfaceList, out interfaceList);

            if (interfaceList != null)
            {
                // Asterisks are dropped before splitting on commas, so CAN1*,CAN2 gives the
                // choices CAN1 and CAN2. An empty list gives one empty choice.
                var choices = interfaceList.Replace("*", string.Empty).Split(',').ToList();
                var choiceCommandParameter = new ChoiceCommandParameter
                {
                    Choices = choices.Select(val => new ChoiceCommandParameterChoice(val, PlatformImage.NullImage, val))
                };
                settings.ChoiceCommandParameter = choiceCommandParameter;

                string currentAlias;
                if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out currentAlias))
                {
                    // The selection is the choice whose label equals the stored alias, or null
                    // when that alias is not in the list.
                    settings.ChoiceCommandParameter.SelectedChoice =
                        choiceCommandParameter.Choices.FirstOrDefault(
                            x => x.Label == currentAlias);
                }
            }
            else
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnly;
            }
        }

        private static bool ShouldShowTransceiverType(ISystemModelContent content)
        {
            return IsCANDevicePort(content) || IsCANTransceiverCable(content);
        }

        /// <summary>
        /// Figures out if this port is from the CAN device and it supports changing transceiver type.
        /// </summary>
        private static bool IsCANDevicePort(ISystemModelContent content)
        {
            // The flag is read from the parent, so a port without a parent counts as not
            // supporting the change; a parent without the flag also yields false.
            if (content.Parent == null)
            {
                return false;
            }

            bool supportsTransceiverTypeChange;

            if (content.Parent.TryGetValue(XNETSymbols.XNET_SupportsTransceiverType, out supportsTransceiverTypeChange))
            {
                return supportsTransceiverTypeChange;
            }

            return false;
        }

        /// <summary>
        /// Figures out if this port belongs to a high-speed or low-speed CAN transceiver cable.
        /// </summary>
        private static bool IsCANTransceiverCable(ISystemModelContent content)
        {
            // Only dongle content is checked, and its product id comes from the hardware
            // identifier metadata on the content.
            if (content.IsKind(XNETDongleKind.Name))
            {
                var hardwareIdentifier = HardwareIdentifierMetadata.GetFrom(content.GetMetadata()).HardwareIdentifier;

                return hardwareIdentifier.ProductId == HighSpeedCANTransceiverCableProductId || hardwareIdentifier.ProductId == LowSpeedCANTransceiverCableProductId;
            }

            return false;
        }
    }

    internal sealed class XNETPortCommandContentService : XNETPortBaseCommandContentService
    {
        /// <summary>
        /// Adds model name to the identity group and a collapsed advanced group, then calls the
        /// base to add the port fields.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
                                                                          ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.ModelName, StaticTextFactory.ForConfigurationPane);
                }

                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(AdvancedCommands.FindInLiveSystem);

                    // FindInLiveSystem is always added, but the LaunchMax command is added only
                    // when the content is not in a remote system.
                    if (!DiagramDiscoveryUtilities.IsInRemoteSystem(content))
                    {
                        context.Add(AdvancedCommands.LaunchMax);
                    }
                }
            }

            base.CreateConfigurationPaneCommandContentCore(context, content);
        }

        /// <summary>
        /// Replaces the base alias label with the localized device name string.
        /// </summary>
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return LocalizedStrings.SystemDiagramCommands_DeviceName;
        }
    }
}
