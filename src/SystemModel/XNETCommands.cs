/*
 * Defines the static commands that show and edit port properties of the selected item in the
 * shell's configuration UI. Display-only commands pass null as the execute delegate and use the
 * can-execute callback to hand a symbol to XNETCommandHelpers. Editable commands use combo boxes:
 * their can-execute callbacks build the choice list once per parameter and sync the chosen value
 * from the symbol, and their execute callbacks write the chosen enum back through the
 * DocumentEditSite. The link speed and transceiver commands map discovered enum values to
 * localized text through static dictionaries. They fall back to a "value not available" string
 * when discovery content, the symbol or a dictionary entry is missing.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.Analysis;
using NationalInstruments.Design.ConfigurationPane;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Platform.Controls;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Analysis;
using NationalInstruments.SourceModel.Services;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Class containing commands that are added to the various points in the user interface.
    /// </summary>
    internal class XNETCommands
    {
        #region Port
        /// <summary>
        /// Command to display and edit the port number
        /// </summary>
        public static readonly ICommandEx PortNumber = new ShellSelectionRelayCommand(null, UpdatePortNumber)
        {
            LabelTitle = LocalizedStrings.PortNumber,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_PortNumber)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.PortNumberWeight
        };

        /// <summary>
        /// Runs as the can-execute callback, since the execute slot is null. It passes the int port
        /// number symbol, the parameter and the selection to the shared helper, then returns true
        /// so the command is reported as executable on every query.
        /// </summary>
        private static bool UpdatePortNumber(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol<int>(XNETSymbols.XNET_PortNumber, parameter, selection);
            return true;
        } 

        /// <summary>
        /// Command to display and edit the protocol
        /// </summary>
        public static readonly ICommandEx Protocol = new ShellSelectionRelayCommand(null, UpdateProtocol)
        {
            LabelTitle = LocalizedStrings.Protocol,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_Protocol)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.ProtocolWeight
        };

        /// <summary>
        /// Same pattern as the port number, but typed to XNET_ProtocolEnum so the helper reads the
        /// protocol symbol as that enum.
        /// </summary>
        private static bool UpdateProtocol(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol <XNET_ProtocolEnum> (XNETSymbols.XNET_Protocol, parameter, selection);
            return true;
        }
        
        /// <summary>
        /// Command to display the Ethernet port OS adapter name
        /// </summary>
        public static readonly ICommandEx AdapterName = new ShellSelectionRelayCommand(null, UpdateEnetOsAdapterName)
        {
            LabelTitle = LocalizedStrings.AdapterName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetOsAdapterName)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.AdapterNameWeight,
        };

        /// <summary>
        /// Display-only: the string adapter name symbol is passed to the helper and the method
        /// returns true on every call.
        /// </summary>
        private static bool UpdateEnetOsAdapterName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol<string>(XNETSymbols.XNET_EnetOsAdapterName, parameter, selection);
            return true;
        }

        /// <summary>
        /// Command to display the Ethernet port OS adapter description
        /// </summary>
        public static readonly ICommandEx AdapterDescription = new ShellSelectionRelayCommand(null, UpdateEnetOsAdapterDescription)
        {
            LabelTitle = LocalizedStrings.AdapterDescription,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetOsAdapterDescription)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.AdapterDescriptionWeight,
        };

        /// <summary>
        /// Same display-only pattern, for the adapter description string.
        /// </summary>
        private static bool UpdateEnetOsAdapterDescription(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol<string>(XNETSymbols.XNET_EnetOsAdapterDescription, parameter, selection);
            return true;
        }

        /// <summary>
        /// Command to display the Ethernet port MAC address
        /// </summary>
        public static readonly ICommandEx MacAddress = new ShellSelectionRelayCommand(null, UpdateEnetMacAddress)
        {
            LabelTitle = LocalizedStrings.MacAddress,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetMacAddress)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.MacAddressWeight,
        };

        /// <summary>
        /// Same display-only pattern, for the MAC address string.
        /// </summary>
        private static bool UpdateEnetMacAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol<string>(XNETSymbols.XNET_EnetMacAddress, parameter, selection);
            return true;
        }

        /// <summary>
        /// Command to display the Ethernet port IP address
        /// </summary>
        public static readonly ICommandEx IPAddress = new ShellSelectionRelayCommand(null, UpdateEnetIpAddress)
        {
            LabelTitle = LocalizedStrings.IPAddress,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetIpV4Address)),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.IPAddressWeight,
        };

        /// <summary>
        /// The IPAddress command reads the IPv4 symbol XNET_EnetIpV4Address; no other address
        /// symbol is consulted here.
        /// </summary>
        private static bool UpdateEnetIpAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol<string>(XNETSymbols.XNET_EnetIpV4Address, parameter, selection);
            return true;
        }

        /// <summary>
        /// Command to display and edit the Ethernet port mode (tap or direct)
        /// </summary>
        public static readonly ICommandEx PortMode = new ShellSelectionRelayCommand(ExecutePortMode, CanExecutePortMode)
        {
            LabelTitle = LocalizedStrings.PortMode,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetPortMode)),
            SupportsMultipleSelection = false,
            UIType = UISemanticModel.TypeName.ComboBox,
            Weight = XNETCommandHelpers.PortModeWeight,
        };

        /// <summary>
        /// Fills the combo box and syncs its selection from the port mode symbol; it returns true
        /// whatever the symbol holds.
        /// </summary>
        private static bool CanExecutePortMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as ChoiceCommandParameter;
            // Choices are assigned only while still null, so repeated can-execute queries reuse
            // the same list instead of rebuilding it. A parameter that is not a
            // ChoiceCommandParameter skips this block but still reaches the helper call below.
            if (commandParameter != null && commandParameter.Choices == null)
            {
                commandParameter.Choices = new List<ChoiceCommandParameterChoice>
                    {
                        new ChoiceCommandParameterChoice(XNET_EnetPortModeEnum.Direct, null, LocalizedStrings.Direct),
                        new ChoiceCommandParameterChoice(XNET_EnetPortModeEnum.Tap, null, LocalizedStrings.Tap)
                    };
            }

            // Runs after the choice list exists, so the helper's update of the parameter from the
            // symbol has the Direct and Tap entries available.
            XNETCommandHelpers.UpdateEnumCommandFromSymbol<XNET_EnetPortModeEnum>(XNETSymbols.XNET_EnetPortMode, parameter, selection);
            return true;
        }

        /// <summary>
        /// Passes the edit site so the helper can write the chosen port mode back into the model.
        /// </summary>
        private static void ExecutePortMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateSymbolFromEnumCommand<XNET_EnetPortModeEnum>(XNETSymbols.XNET_EnetPortMode, parameter, selection, site);
        }

        /// <summary>
        /// Command to display and edit the Ethernet physical layer role (master or slave)
        /// </summary>
        public static readonly ICommandEx PhyState = new ShellSelectionRelayCommand(ExecutePhyState, CanExecutePhyState)
        {
            LabelTitle = LocalizedStrings.PhyState,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetPhyState)),
            SupportsMultipleSelection = false,
            UIType = UISemanticModel.TypeName.ComboBox,
            Weight = XNETCommandHelpers.PhyStateWeight,
        };

        /// <summary>
        /// Same combo pattern as port mode, with the Master and Slave choices for the physical
        /// layer role.
        /// </summary>
        private static bool CanExecutePhyState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as ChoiceCommandParameter;
            if (commandParameter != null && commandParameter.Choices == null)
            {
                commandParameter.Choices = new List<ChoiceCommandParameterChoice>
                    {
                        new ChoiceCommandParameterChoice(XNET_EnetPhyStateEnum.Master, null, LocalizedStrings.Master),
                        new ChoiceCommandParameterChoice(XNET_EnetPhyStateEnum.Slave, null, LocalizedStrings.Slave)
                    };
            }

            XNETCommandHelpers.UpdateEnumCommandFromSymbol<XNET_EnetPhyStateEnum>(XNETSymbols.XNET_EnetPhyState, parameter, selection);
            return true;
        }

        /// <summary>
        /// Writes the chosen physical layer role back through the edit site.
        /// </summary>
        private static void ExecutePhyState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateSymbolFromEnumCommand<XNET_EnetPhyStateEnum>(XNETSymbols.XNET_EnetPhyState, parameter, selection, site);
        }

        /// <summary>
        /// Shared by the configured and discovered link speed text paths. LinkDown has display text
        /// here but is absent from the configurable choices, so a discovered LinkDown can be shown
        /// but not chosen. Any enum value missing from this map leaves the "value not available"
        /// text in place.
        /// </summary>
        private static Dictionary<XNET_EnetLinkSpeedEnum, string> _linkSpeedTextDictionary = new Dictionary<XNET_EnetLinkSpeedEnum, string>
        {
            { XNET_EnetLinkSpeedEnum.LinkDown, LocalizedStrings.LinkDown },
            { XNET_EnetLinkSpeedEnum.OneHundredMbs, LocalizedStrings.OneHundredBaseT},
            { XNET_EnetLinkSpeedEnum.OneThousandMbs, LocalizedStrings.OneThousandBaseT }
        };

        /// <summary>
        /// Command to display and edit the configured Ethernet link speed
        /// </summary>
        public static readonly ICommandEx LinkSpeedConfigured = new ShellSelectionRelayCommand(ExecuteLinkSpeedConfigured, CanExecuteLinkSpeedConfigured)
        {
            LabelTitle = LocalizedStrings.LinkSpeedConfigured,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetLinkSpeedConfigured)),
            SupportsMultipleSelection = false,
            UIType = UISemanticModel.TypeName.ComboBox,
            Weight = XNETCommandHelpers.LinkSpeedConfiguredWeight,
        };

        /// <summary>
        /// Handles two parameter shapes: a ChoiceCommandParameter for the combo box, or an
        /// ITextCommandParameter for plain text display. Any other parameter falls through both
        /// branches and the method still returns true.
        /// </summary>
        private static bool CanExecuteLinkSpeedConfigured(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var textParameter = parameter as ITextCommandParameter;
            // The choice branch is tested first, so a parameter that is both kinds of object is
            // treated as a combo box.
            if (choiceParameter != null)
            {
                if (choiceParameter.Choices == null)
                {
                    // Only 100 and 1000 Mb/s are offered; LinkDown is left out because it is a
                    // link state rather than a speed to configure.
                    choiceParameter.Choices = new List<ChoiceCommandParameterChoice>
                    {
                        new ChoiceCommandParameterChoice(XNET_EnetLinkSpeedEnum.OneHundredMbs, null, LocalizedStrings.OneHundredBaseT),
                        new ChoiceCommandParameterChoice(XNET_EnetLinkSpeedEnum.OneThousandMbs, null, LocalizedStrings.OneThousandBaseT)
                    };
                }

                ISystemModelContent content;
                XNET_EnetLinkSpeedEnum linkSpeedConfigured;
                // The chosen value is set only when discovery content exists and holds the
                // configured speed symbol. Otherwise the combo keeps whatever was chosen before.
                if (XNETCommandHelpers.TryGetDiscoverySystemModelContent(selection, out content)
                    && content.TryGetValue(XNETSymbols.XNET_EnetLinkSpeedConfigured, out linkSpeedConfigured))
                {
                    ChoiceCommandParameter.SetChosen(parameter, linkSpeedConfigured);
                }
            }
            else if (textParameter != null)
            {
                // Default shown when no discovery content, no symbol value or no map entry is
                // found.
                string text = LocalizedStrings.Value_not_available;
                ISystemModelContent content;
                if (XNETCommandHelpers.TryGetDiscoverySystemModelContent(selection, out content))
                {
                    XNET_EnetLinkSpeedEnum linkSpeedConfigured;
                    if (content.TryGetValue(XNETSymbols.XNET_EnetLinkSpeedConfigured, out linkSpeedConfigured))
                    {
                        string linkSpeedText;
                        // Example: a configured OneThousandMbs maps to the OneThousandBaseT text.
                        // A value outside the three mapped entries keeps the default text.
                        if (_linkSpeedTextDictionary.TryGetValue(linkSpeedConfigured, out linkSpeedText))
                        {
                            text = linkSpeedText;
                        }
                    }
                    
                }

                // Text is set on every pass, even when only the default is available.
                TextCommandParameter.SetText(textParameter, text);
            }

            return true;
        }

        /// <summary>
        /// Writes the chosen speed back into the configured link speed symbol through the edit
        /// site.
        /// </summary>
        private static void ExecuteLinkSpeedConfigured(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateSymbolFromEnumCommand<XNET_EnetLinkSpeedEnum>(XNETSymbols.XNET_EnetLinkSpeedConfigured, parameter, selection, site);
        }

        /// <summary>
        /// Command to display the discovered link speed. 
        /// This command is only to display the discovered link speed
        /// and is not editable.
        /// </summary>
        public static readonly ICommandEx LinkSpeed = new ShellSelectionRelayCommand(null, CanExecuteLinkSpeed)
        {
            LabelTitle = LocalizedStrings.LinkSpeed,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_EnetLinkSpeed)),
            SupportsMultipleSelection = false,
            UIType = UISemanticModel.TypeName.TextBox,
            Weight = XNETCommandHelpers.LinkSpeedWeight,
        };

        /// <summary>
        /// Reads the discovered XNET_EnetLinkSpeed symbol rather than the configured one. Its text
        /// uses the same map, so a LinkDown state is shown with its LinkDown text.
        /// </summary>
        private static bool CanExecuteLinkSpeed(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            string text = LocalizedStrings.Value_not_available;
            ISystemModelContent content;
            XNET_EnetLinkSpeedEnum linkSpeed;
            if (XNETCommandHelpers.TryGetDiscoverySystemModelContent(selection, out content)
                && content.TryGetValue(XNETSymbols.XNET_EnetLinkSpeed, out linkSpeed))
            {
                string linkSpeedText;
                if (_linkSpeedTextDictionary.TryGetValue(linkSpeed, out linkSpeedText))
                {
                    text = linkSpeedText;
                }

            }

            // The text is set on every call, to the mapped speed or the "value not available"
            // default.
            TextCommandParameter.SetText(parameter, text);
            return true;
        }

        /// <summary>
        /// Maps the three transceiver kinds to localized text for the read-only transceiver
        /// command. Unmapped values fall back to the "value not available" text.
        /// </summary>
        private static Dictionary<XNET_TransceiverTypeEnum, string> _transceiverTypeTextDictionary = new Dictionary<XNET_TransceiverTypeEnum, string>
        {
            { XNET_TransceiverTypeEnum.HighSpeed, LocalizedStrings.TransceiverHighSpeed },
            { XNET_TransceiverTypeEnum.LowSpeed, LocalizedStrings.TransceiverLowSpeed},
            { XNET_TransceiverTypeEnum.SoftwareSelectable, LocalizedStrings.TransceiverSoftwareSelectable }
        };

        /// <summary>
        /// Command to display the transceiver type (e.g. HighSpeed, LowSpeed).
        /// This command only displays the transceiver type,
        /// it is not editable.
        /// </summary>
        public static readonly ICommandEx TransceiverType = new ShellSelectionRelayCommand(null, CanExecuteTransceiverType)
        {
            LabelTitle = LocalizedStrings.TransceiverType,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(XNETCommands), nameof(XNETSymbols.XNET_TransceiverType)),
            SupportsMultipleSelection = false,
            UIType = UISemanticModel.TypeName.TextBox,
            Weight = XNETCommandHelpers.TransceiverTypeWeight,
        };

        /// <summary>
        /// Same lookup-then-map pattern as the discovered link speed. The text stays "value not
        /// available" unless the discovery content, the symbol and a map entry are all found.
        /// </summary>
        private static bool CanExecuteTransceiverType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            string text = LocalizedStrings.Value_not_available;
            ISystemModelContent content;
            XNET_TransceiverTypeEnum transceiverType;
            if (XNETCommandHelpers.TryGetDiscoverySystemModelContent(selection, out content)
                && content.TryGetValue(XNETSymbols.XNET_TransceiverType, out transceiverType))
            {
                string transceiverTypeText;
                if (_transceiverTypeTextDictionary.TryGetValue(transceiverType, out transceiverTypeText))
                {
                    text = transceiverTypeText;
                }
            }
            TextCommandParameter.SetText(parameter, text);
            return true;
        }

        #endregion

    }
}
