using System.Linq;
using System.Windows;
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SystemManagement;

using XNETStrings = NationalInstruments.XNET.SystemDesigner.Plugin.Resources.LocalizedStrings;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Design;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Methods or constants used in conjunction with updating the XNET commands.
    /// </summary>
    public static class XNETCommandHelpers
    {
        /// <summary>
        /// Used to weight the transceiver type update priority
        /// </summary>
        public const double TransceiverTypeWeight = 0.11;
        /// <summary>
        /// Used to weight the port number update priority
        /// </summary>
        public const double PortNumberWeight = 0.12;
        /// <summary>
        /// Used to weight the protocol type update priority
        /// </summary>
        public const double ProtocolWeight = 0.13;
        /// <summary>
        /// Used to weight the adapter name update priority
        /// </summary>
        public const double AdapterNameWeight = 0.14;
        /// <summary>
        /// Used to weight the adapter description update priority
        /// </summary>
        public const double AdapterDescriptionWeight = 0.15;
        /// <summary>
        /// Used to weight the mac address update priority
        /// </summary>
        public const double MacAddressWeight = 0.16;
        /// <summary>
        /// Used to weight the IP addresses update priority
        /// </summary>
        public const double IPAddressWeight = 0.17;
        /// <summary>
        /// Used to weight the port mode update priority
        /// </summary>
        public const double PortModeWeight = 0.18;
        /// <summary>
        /// Used to weight the phy state update priority
        /// </summary>
        public const double PhyStateWeight = 0.19;
        /// <summary>
        /// Used to weight the link speed configured update priority
        /// </summary>
        public const double LinkSpeedConfiguredWeight = 0.20;
        /// <summary>
        /// Used to weight the link speed update priority
        /// </summary>
        public const double LinkSpeedWeight = 0.21;

        /// <summary>
        /// Used by all text based commands in the setup of their view content
        /// to provide the default formatting.  This only works with commands
        /// that only return the setup view of a command content service.  No 
        /// change view is returned be the echo path.
        /// </summary>
        /// <typeparam name="TValue">The symbol value type to retrieve from the system content</typeparam>
        /// <param name="symbol">The symbol whose value will be requested and updated in the display</param>
        /// <param name="parameter">The command view model from the command designer</param>
        /// <param name="selection">The selected command views on the system diagram</param>
        internal static void UpdateCommandTextWithSymbol<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // Shown whenever the selection has no discovered content or the symbol has no value
            // there.
            string displayValue = XNETStrings.Value_not_available;
            ISystemModelContent discoveryContent;
            TValue value;

            if (TryGetDiscoverySystemModelContent(selection, out discoveryContent) && discoveryContent.TryGetValue(symbol, out value))
            {
                // Plain ToString: an enum TValue shows its member name, not localized text, and an
                // int shows digits, e.g. 1 becomes "1".
                displayValue = value.ToString();
            }

            TextCommandParameter.SetText(parameter, displayValue);
        }

        /// <summary>
        /// Updates the <paramref name="parameter"/> with the <paramref name="symbol"/> value from the
        /// first selected <see cref="ISystemModelContent"/>.  <paramref name="parameter"/> can either
        /// by a combo box or text box.  A text box is updated with "not available" information.
        /// </summary>
        /// <typeparam name="TValue">The value type associated with the <paramref name="symbol"/>.</typeparam>
        /// <param name="symbol">The symbol to retrieve value information for.</param>
        /// <param name="parameter">The command parameter to update.</param>
        /// <param name="selection">Current view model selection.</param>
        internal static void UpdateEnumCommandFromSymbol<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            var choiceParameter = parameter as IChoiceCommandParameter;
            var textParameter = parameter as ITextCommandParameter;

            // Choice and text parameters are handled differently; any other parameter type is left
            // untouched.
            if (choiceParameter != null)
            {
                ISystemModelContent discoveryContent;
                TValue value;

                if (TryGetDiscoverySystemModelContent(selection, out discoveryContent) && discoveryContent.TryGetValue(symbol, out value))
                {
                    // With no discovered content or no value, the previous choice stays as it was.
                    ChoiceCommandParameter.SetChosen(parameter, value);
                }
            }
            else if (textParameter != null)
            {
                // A text box never shows the value, even when one was discovered.
                TextCommandParameter.SetText(textParameter, XNETStrings.Value_not_available);
            }
        }

        /// <summary>
        /// Updates the <paramref name="symbol"/> value on the first <see cref="ISystemModelContent"/> with information
        /// from <paramref name="parameter"/>.
        /// </summary>
        /// <typeparam name="TValue">The value type of the <paramref name="symbol"/>.</typeparam>
        /// <param name="symbol">The symbol to update</param>
        /// <param name="parameter">The parameter to retrieve the chosen value from.</param>
        /// <param name="selection">The current view model selection for the diagram.</param>
        /// <param name="site">The edit site used to apply the change.</param>
        /// <remarks>Currently this uses the first selected element if more than one select.</remarks>
        internal static void UpdateSymbolFromEnumCommand<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            var choiceParameter = parameter as IChoiceCommandParameter;

            // Only choice parameters carry a chosen value to write back.
            if (choiceParameter == null)
            {
                return;
            }

            ISystemModelContent discoveryContent;

            if (TryGetDiscoverySystemModelContent(selection, out discoveryContent))
            {
                // The cast throws unless the choices were built with TValue values, as the Choices
                // lists in XNETCommands are. The write is started without awaiting, so this method
                // returns before the value is set.
                AsyncHelpers.IgnoreAwait(SystemDiagramCommandHelpers.SetValueOnContentAsync(discoveryContent, symbol, (TValue)choiceParameter.Chosen, site));
            }
        }

        /// <summary>
        /// Reads the flag from the port's parent process, not from the port itself; false when
        /// there is no parent or the flag is absent. ethernetPort must not be null, since its
        /// Parent is read directly.
        /// </summary>
        internal static bool PortSupportsMultipleLinkSpeeds(ISystemModelContent ethernetPort)
        {
            IProcess process = ethernetPort.Parent;
            bool supportsMultipleLinkSpeeds;
            if (process != null && process.TryGetValue(XNETSymbols.XNET_EnetSupportsMultipleLinkSpeeds, out supportsMultipleLinkSpeeds))
            {
                return supportsMultipleLinkSpeeds;
            }

            return false;
        }

        /// <summary>
        /// Gets the selected <see cref="ISystemModelContent"/> for a <paramref name="selection"/> and attempts to retrieve
        /// the associated "discovered" <see cref="ISystemModelContent"/> for value symbol information.  If the selected content
        /// is already the discovered content it returns the selected content.
        /// </summary>
        /// <param name="selection">The view model selection.</param>
        /// <param name="discoveryContent">The discovered SystemModelContent.</param>
        /// <returns>True if a selected content is identified, otherwise false.</returns>
        /// <remarks>Currently, this takes the first selected content if more than one is selected.</remarks>
        internal static bool TryGetDiscoverySystemModelContent(IEnumerable<IViewModel> selection, out ISystemModelContent discoveryContent)
        {
            // Only the first selected content counts, matching SupportsMultipleSelection = false
            // on the XNET commands.
            var systemModelContent = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();
            // A false return means no discovered counterpart, so callers fall back to "not
            // available" or leave the choice unchanged.
            discoveryContent = systemModelContent.FindMatchingDiscoveryContent();

            return discoveryContent != null;
        }

        /// <summary>
        /// This is a simple pattern for forming context menu entries that are dependent on static system discovery result
        /// being availability.
        /// </summary>
        /// <param name="context">The command presentation context</param>
        /// <param name="command">The command.</param>
        /// <param name="condition">The boolean condition.</param>
        internal static void AddEnumCommandConditionally(ICommandPresentationContext context, ICommandEx command, bool condition)
        {
            // True gives an editable combo box, false static text; UpdateEnumCommandFromSymbol has
            // a branch for choice and for text parameters.
            ICommandVisualFactory textFactory = condition ?
                ChoiceComboBoxFactory.ForConfigurationPane : StaticTextFactory.ForConfigurationPane;
            context.Add(command, textFactory);
        }
    }
}
