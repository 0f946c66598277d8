// Stand-in for NI SystemDesigner's SDK (which can't be had): commands, their parameters (text or
// choices), selections of view models, and the edit site that records what commands change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Analysis;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Analysis;
using NationalInstruments.SystemManagement.Commands;

namespace NationalInstruments.Core
{
    /// <summary>A view of a model that can be selected.</summary>
    public interface IViewModel
    {
        /// <summary>Gets the model viewed.</summary>
        object Model { get; }
    }

    /// <summary>What a command shows and takes: text or choices.</summary>
    public interface ICommandParameter
    {
    }

    /// <summary>A command parameter that holds text.</summary>
    public interface ITextCommandParameter : ICommandParameter
    {
        /// <summary>Gets or sets the text.</summary>
        string Text { get; set; }
    }

    /// <summary>A command parameter that holds choices.</summary>
    public interface IChoiceCommandParameter : ICommandParameter
    {
        /// <summary>Gets the value of the chosen choice, or null.</summary>
        object Chosen { get; }
    }

    /// <summary>
    /// The text parameter of a static text or text box.
    /// </summary>
    public sealed class TextCommandParameter : ITextCommandParameter
    {
        /// <inheritdoc />
        public string Text { get; set; }

        /// <summary>Sets the text of <paramref name="parameter"/> when it holds text.</summary>
        public static void SetText(ICommandParameter parameter, string text)
        {
            var textParameter = parameter as ITextCommandParameter;
            if (textParameter != null)
            {
                textParameter.Text = text;
            }
        }
    }

    /// <summary>
    /// One choice of a choice parameter.
    /// </summary>
    public sealed class ChoiceCommandParameterChoice
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceCommandParameterChoice"/> class.
        /// </summary>
        public ChoiceCommandParameterChoice(object value, PlatformImage image, string label)
        {
            Value = value;
            Image = image;
            Label = label;
        }

        /// <summary>Gets the value chosen with this choice.</summary>
        public object Value { get; }

        /// <summary>Gets the image shown with the choice.</summary>
        public PlatformImage Image { get; }

        /// <summary>Gets the label shown for the choice.</summary>
        public string Label { get; }
    }

    /// <summary>
    /// The choice parameter of a combo box.
    /// </summary>
    public sealed class ChoiceCommandParameter : IChoiceCommandParameter
    {
        /// <summary>Gets or sets the choices offered.</summary>
        public IEnumerable<ChoiceCommandParameterChoice> Choices { get; set; }

        /// <summary>Gets or sets the chosen choice.</summary>
        public ChoiceCommandParameterChoice SelectedChoice { get; set; }

        /// <inheritdoc />
        public object Chosen => SelectedChoice?.Value;

        /// <summary>Chooses the choice of <paramref name="parameter"/> whose value is <paramref name="value"/>, when it holds choices.</summary>
        public static void SetChosen(ICommandParameter parameter, object value)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (choiceParameter?.Choices != null)
            {
                choiceParameter.SelectedChoice = choiceParameter.Choices.FirstOrDefault(choice => Equals(choice.Value, value));
            }
        }
    }

    /// <summary>Counting helpers.</summary>
    public static class EnumerableHelper
    {
        /// <summary>Tells whether <paramref name="items"/> has exactly <paramref name="count"/> items.</summary>
        public static bool HasExactly<T>(IEnumerable<T> items, int count)
        {
            return items.Take(count + 1).Count() == count;
        }
    }

    /// <summary>A service that ranks against others of its sort.</summary>
    public interface IWeightedService
    {
        /// <summary>Gets the weight of the service for <typeparamref name="T"/>; heavier runs first.</summary>
        double GetWeight<T>();
    }
}

namespace NationalInstruments.SystemManagement.Commands
{
    /// <summary>An image shown beside a command or choice.</summary>
    public sealed class PlatformImage
    {
        /// <summary>No image.</summary>
        public static readonly PlatformImage NullImage = new PlatformImage(null);

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformImage"/> class.
        /// </summary>
        public PlatformImage(string path)
        {
            Path = path;
        }

        /// <summary>Gets the image's path, or null for no image.</summary>
        public string Path { get; }
    }
}

namespace NationalInstruments.Composition
{
    /// <summary>The host that composes the running parts; commands receive it.</summary>
    public interface ICompositionHost
    {
    }
}

namespace NationalInstruments.Core.Analysis
{
    /// <summary>Tells whether a selection command can run, updating its parameter to show the selection's state.</summary>
    public delegate bool ShellSelectionCanExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
}

namespace NationalInstruments.SourceModel.Analysis
{
    /// <summary>Runs a selection command with the parameter's value.</summary>
    public delegate void ShellSelectionExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
}

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A command shown in the host's user interface.
    /// </summary>
    public interface ICommandEx
    {
        /// <summary>Gets or sets the label.</summary>
        string LabelTitle { get; set; }

        /// <summary>Gets or sets the id that context help finds the command by.</summary>
        string UniqueId { get; set; }

        /// <summary>Gets or sets whether the command runs on several selected items.</summary>
        bool SupportsMultipleSelection { get; set; }

        /// <summary>Gets or sets the weight that orders commands.</summary>
        double Weight { get; set; }

        /// <summary>Gets or sets the semantic type of the command's control.</summary>
        string UIType { get; set; }

        /// <summary>Tells whether the command can run on <paramref name="selection"/>, updating <paramref name="parameter"/>.</summary>
        bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        /// <summary>Runs the command on <paramref name="selection"/> with <paramref name="parameter"/>.</summary>
        void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
    }

    /// <summary>
    /// A value that an edit set on a content.
    /// </summary>
    public sealed class ContentEdit
    {
        internal ContentEdit(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            Content = content;
            Symbol = symbol;
            Value = value;
        }

        /// <summary>Gets the edited content.</summary>
        public ISystemModelContent Content { get; }

        /// <summary>Gets the symbol set.</summary>
        public DynamicPropertySymbol Symbol { get; }

        /// <summary>Gets the value set.</summary>
        public object Value { get; }
    }

    /// <summary>
    /// Where commands edit the document; it records each edit.
    /// </summary>
    public sealed class DocumentEditSite
    {
        private readonly List<ContentEdit> _edits = new List<ContentEdit>();

        /// <summary>Gets the edits made through the site, in order.</summary>
        public IReadOnlyList<ContentEdit> Edits => _edits;

        /// <summary>Records that <paramref name="symbol"/> was set to <paramref name="value"/> on <paramref name="content"/>.</summary>
        public void Record(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            _edits.Add(new ContentEdit(content, symbol, value));
        }
    }
}

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A command over the current selection, run through delegates.
    /// </summary>
    public sealed class ShellSelectionRelayCommand : ICommandEx
    {
        private readonly ShellSelectionExecuteHandler _execute;
        private readonly ShellSelectionCanExecuteHandler _canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class; a null
        /// <paramref name="canExecute"/> means the command can always run.
        /// </summary>
        public ShellSelectionRelayCommand(ShellSelectionExecuteHandler execute, ShellSelectionCanExecuteHandler canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <inheritdoc />
        public string LabelTitle { get; set; }

        /// <inheritdoc />
        public string UniqueId { get; set; }

        /// <inheritdoc />
        public bool SupportsMultipleSelection { get; set; }

        /// <inheritdoc />
        public double Weight { get; set; }

        /// <inheritdoc />
        public string UIType { get; set; }

        /// <inheritdoc />
        public bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return _canExecute == null || _canExecute(parameter, selection, host, site);
        }

        /// <inheritdoc />
        public void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (_execute == null)
            {
                throw new InvalidOperationException($"{LabelTitle} only shows a value");
            }

            _execute(parameter, selection, host, site);
        }
    }
}

namespace NationalInstruments.Platform.Controls
{
    /// <summary>The semantic model of controls.</summary>
    public static class UISemanticModel
    {
        /// <summary>The semantic types of controls.</summary>
        public static class TypeName
        {
            /// <summary>A combo box.</summary>
            public const string ComboBox = "ComboBox";

            /// <summary>A text box.</summary>
            public const string TextBox = "TextBox";
        }
    }
}

namespace NationalInstruments.Design.ConfigurationPane
{
    /// <summary>Context help ids.</summary>
    public static class ContextHelpHelper
    {
        /// <summary>Makes the help id of command <paramref name="commandName"/> of <paramref name="owner"/>.</summary>
        public static string CreateCommandHelpId(string owner, string commandName)
        {
            return owner + "." + commandName;
        }
    }
}

namespace NationalInstruments.Linking
{
    /// <summary>
    /// The view model of a system model content, as the diagram selects it.
    /// </summary>
    public sealed class ContentViewModel : IViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentViewModel"/> class.
        /// </summary>
        public ContentViewModel(ISystemModelContent content)
        {
            Model = content;
        }

        /// <inheritdoc />
        public object Model { get; }
    }
}

namespace NationalInstruments.Restricted
{
    /// <summary>Helpers for tasks that are started and not awaited.</summary>
    public static class AsyncHelpers
    {
        /// <summary>Lets <paramref name="task"/> run on unawaited, observing its failure so it is not lost.</summary>
        public static void IgnoreAwait(Task task)
        {
            task.ContinueWith(t => Console.Error.WriteLine(t.Exception.GetBaseException().Message), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
