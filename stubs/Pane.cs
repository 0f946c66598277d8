// Stand-in for NI SystemDesigner's SDK (which can't be had): the configuration pane that command
// content services build, its visuals and standard commands, discovery lookups of the diagram,
// and the command content service base.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Design
{
    /// <summary>Makes the visual that shows a command or lays out a group.</summary>
    public interface ICommandVisualFactory
    {
        /// <summary>Gets what the visual is.</summary>
        string Name { get; }
    }

    /// <summary>A visual factory known by name.</summary>
    public sealed class CommandVisualFactory : ICommandVisualFactory
    {
        /// <summary>A button, for commands added without a factory.</summary>
        public static readonly ICommandVisualFactory Button = new CommandVisualFactory("button");

        internal CommandVisualFactory(string name)
        {
            Name = name;
        }

        /// <inheritdoc />
        public string Name { get; }
    }

    /// <summary>Static text visuals.</summary>
    public static class StaticTextFactory
    {
        /// <summary>Static text in the configuration pane.</summary>
        public static readonly ICommandVisualFactory ForConfigurationPane = new CommandVisualFactory("static text");
    }

    /// <summary>Combo box visuals.</summary>
    public static class ChoiceComboBoxFactory
    {
        /// <summary>A combo box in the configuration pane.</summary>
        public static readonly ICommandVisualFactory ForConfigurationPane = new CommandVisualFactory("combo box");
    }

    /// <summary>Wrap panel layouts of groups.</summary>
    public static class WrapPanelLayoutFactory
    {
        /// <summary>A wrap panel in the configuration pane, collapsed at first.</summary>
        public static readonly ICommandVisualFactory ForConfigurationPaneCollapsed = new CommandVisualFactory("collapsed wrap panel");
    }

    /// <summary>Where command content services put commands.</summary>
    public interface ICommandPresentationContext
    {
        /// <summary>Opens the configuration pane's content until disposed.</summary>
        IDisposable AddConfigurationPaneContent();

        /// <summary>Opens <paramref name="group"/>, adding it when new, until disposed.</summary>
        IDisposable AddGroup(ICommandEx group);

        /// <summary>Opens <paramref name="group"/> laid out by <paramref name="layoutFactory"/>, adding it when new, until disposed.</summary>
        IDisposable AddGroup(ICommandEx group, ICommandVisualFactory layoutFactory);

        /// <summary>Adds <paramref name="command"/> to the open group as a button.</summary>
        void Add(ICommandEx command);

        /// <summary>Adds <paramref name="command"/> to the open group, shown by <paramref name="visualFactory"/>.</summary>
        void Add(ICommandEx command, ICommandVisualFactory visualFactory);

        /// <summary>Removes <paramref name="command"/> from the open group.</summary>
        void Remove(ICommandEx command);
    }

    /// <summary>The identity group and its standard commands.</summary>
    public static class IdentityCommands
    {
        /// <summary>The identity group.</summary>
        public static readonly ICommandEx Group = new ShellSelectionRelayCommand(null, null) { LabelTitle = "Identity" };

        /// <summary>Shows the model of the product the selection belongs to.</summary>
        public static readonly ICommandEx ModelName = new ShellSelectionRelayCommand(null, (parameter, selection, host, site) =>
        {
            IProcess product = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();
            while (product?.Parent != null)
            {
                product = product.Parent;
            }

            TextCommandParameter.SetText(parameter, product?.DisplayName);
            return product != null;
        }) { LabelTitle = "Model name" };

        /// <summary>Shows the serial number that discovery found for the selection.</summary>
        public static readonly ICommandEx SerialNumber = new ShellSelectionRelayCommand(null, (parameter, selection, host, site) =>
        {
            string serialNumber = null;
            var discovered = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault().FindMatchingDiscoveryContent();
            var found = discovered != null && discovered.TryGetValue(DiscoverySymbols.SerialNumber, out serialNumber);
            TextCommandParameter.SetText(parameter, found ? serialNumber : "Value not available");
            return true;
        }) { LabelTitle = "Serial number" };
    }

    /// <summary>The advanced group and its standard commands.</summary>
    public static class AdvancedCommands
    {
        /// <summary>The advanced group.</summary>
        public static readonly ICommandEx Group = new ShellSelectionRelayCommand(null, null) { LabelTitle = "Advanced" };

        /// <summary>Shows the selection's live counterpart; enabled once discovered.</summary>
        public static readonly ICommandEx FindInLiveSystem = new ShellSelectionRelayCommand(null, (parameter, selection, host, site) =>
            SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault().FindMatchingDiscoveryContent() != null)
        { LabelTitle = "Find in live system" };

        /// <summary>Opens Measurement &amp; Automation Explorer.</summary>
        public static readonly ICommandEx LaunchMax = new ShellSelectionRelayCommand(null, null) { LabelTitle = "Launch MAX" };
    }
}

namespace NationalInstruments.Design.Diagram
{
    /// <summary>
    /// A group of the configuration pane, with its layout and commands in order.
    /// </summary>
    public sealed class PaneGroup
    {
        internal PaneGroup(ICommandEx group, ICommandVisualFactory layoutFactory)
        {
            Group = group;
            LayoutFactory = layoutFactory;
        }

        /// <summary>Gets the group command.</summary>
        public ICommandEx Group { get; }

        /// <summary>Gets the layout, or null for the default one.</summary>
        public ICommandVisualFactory LayoutFactory { get; internal set; }

        /// <summary>Gets the commands with the visual each is shown by.</summary>
        public List<KeyValuePair<ICommandEx, ICommandVisualFactory>> Commands { get; } = new List<KeyValuePair<ICommandEx, ICommandVisualFactory>>();
    }

    /// <summary>
    /// The configuration pane being built: its groups, in the order they were first added.
    /// </summary>
    public sealed class CommandPresentationContext : ICommandPresentationContext
    {
        private readonly List<PaneGroup> _groups = new List<PaneGroup>();
        private int _paneDepth;
        private PaneGroup _openGroup;

        /// <summary>Gets the groups.</summary>
        public IReadOnlyList<PaneGroup> Groups => _groups;

        /// <inheritdoc />
        public IDisposable AddConfigurationPaneContent()
        {
            _paneDepth++;
            return new Scope(() => _paneDepth--);
        }

        /// <inheritdoc />
        public IDisposable AddGroup(ICommandEx group)
        {
            return AddGroup(group, null);
        }

        /// <inheritdoc />
        public IDisposable AddGroup(ICommandEx group, ICommandVisualFactory layoutFactory)
        {
            if (_paneDepth == 0)
            {
                throw new InvalidOperationException("groups go inside the configuration pane content");
            }

            var previous = _openGroup;
            _openGroup = _groups.FirstOrDefault(g => g.Group == group);
            if (_openGroup == null)
            {
                _openGroup = new PaneGroup(group, layoutFactory);
                _groups.Add(_openGroup);
            }

            _openGroup.LayoutFactory = layoutFactory ?? _openGroup.LayoutFactory;
            return new Scope(() => _openGroup = previous);
        }

        /// <inheritdoc />
        public void Add(ICommandEx command)
        {
            Add(command, CommandVisualFactory.Button);
        }

        /// <inheritdoc />
        public void Add(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            OpenGroup.Commands.Add(new KeyValuePair<ICommandEx, ICommandVisualFactory>(command, visualFactory));
        }

        /// <inheritdoc />
        public void Remove(ICommandEx command)
        {
            OpenGroup.Commands.RemoveAll(entry => entry.Key == command);
        }

        private PaneGroup OpenGroup => _openGroup ?? throw new InvalidOperationException("commands go inside a group");

        private sealed class Scope : IDisposable
        {
            private Action _close;

            public Scope(Action close)
            {
                _close = close;
            }

            public void Dispose()
            {
                _close?.Invoke();
                _close = null;
            }
        }
    }
}

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Finds what discovery found for the contents of the diagram.
    /// </summary>
    public static class DiagramDiscoveryUtilities
    {
        /// <summary>Gets the live content discovered for <paramref name="content"/>, or null before discovery.</summary>
        public static ISystemModelContent FindMatchingDiscoveryContent(this ISystemModelContent content)
        {
            return (content as SystemModelContent)?.DiscoveryContent;
        }

        /// <summary>Tells whether <paramref name="content"/> belongs to a remote system.</summary>
        public static bool IsInRemoteSystem(ISystemModelContent content)
        {
            IProcess root = content;
            while (root.Parent != null)
            {
                root = root.Parent;
            }

            bool isRemote;
            return root.TryGetValue(DiscoverySymbols.IsRemoteSystem, out isRemote) && isRemote;
        }
    }

    /// <summary>
    /// Helpers of the system diagram's commands.
    /// </summary>
    public static class SystemDiagramCommandHelpers
    {
        /// <summary>Gets the system model contents that <paramref name="selection"/> views.</summary>
        public static IEnumerable<ISystemModelContent> GetSelectedSystemModelContents(IEnumerable<IViewModel> selection)
        {
            return selection.Select(viewModel => viewModel.Model).OfType<ISystemModelContent>();
        }

        /// <summary>Sets <paramref name="symbol"/> to <paramref name="value"/> on <paramref name="content"/> through <paramref name="site"/>.</summary>
        public static Task SetValueOnContentAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value, DocumentEditSite site)
        {
            ((SystemModelContent)content).SetValue(symbol, value);
            site.Record(content, symbol, value);
            return Task.CompletedTask;
        }
    }
}
