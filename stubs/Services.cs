// Stand-in for NI SystemDesigner's SDK (which can't be had): the service registry that service
// builders fill, the services they register, and the command content service base.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.SourceModel.Services
{
    /// <summary>
    /// The services registered for each kind, in the order they were registered.
    /// </summary>
    public sealed class ProcessServiceRegistry : IProcessServiceBuilderHelper
    {
        private readonly List<Registration> _registrations = new List<Registration>();

        /// <inheritdoc />
        public void RegisterService<TService, TKind>(TService service) where TKind : Kind
        {
            _registrations.Add(new Registration(GetKind<TKind>(), typeof(TService), service));
        }

        /// <inheritdoc />
        public void RegisterSystemApiResourceChangeService<TKind>(SystemApiResourceChangeService service) where TKind : Kind
        {
            RegisterService<SystemApiResourceChangeService, TKind>(service);
        }

        /// <inheritdoc />
        public KindInfo GetKind<TKind>() where TKind : Kind
        {
            return KindInfo.Get(typeof(TKind));
        }

        /// <summary>Gets the services registered for <paramref name="kind"/>, by the type they were registered as.</summary>
        public IEnumerable<KeyValuePair<Type, object>> GetServices(KindInfo kind)
        {
            return _registrations.Where(r => r.Kind == kind).Select(r => new KeyValuePair<Type, object>(r.ServiceType, r.Service));
        }

        /// <summary>Gets the <typeparamref name="TService"/> registered for <paramref name="kind"/>, or null.</summary>
        public TService GetService<TService>(KindInfo kind) where TService : class
        {
            return GetServices(kind).Where(pair => pair.Key == typeof(TService)).Select(pair => (TService)pair.Value).LastOrDefault();
        }

        private sealed class Registration
        {
            public Registration(KindInfo kind, Type serviceType, object service)
            {
                Kind = kind;
                ServiceType = serviceType;
                Service = service;
            }

            public KindInfo Kind { get; }

            public Type ServiceType { get; }

            public object Service { get; }
        }
    }
}

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>Says how the diagram treats a kind of hardware content.</summary>
    public interface ISystemHardwareContentService
    {
    }

    /// <summary>
    /// The content service of ports, which are selected on their own.
    /// </summary>
    public sealed class SystemHardwareSelectablePortContentService : ISystemHardwareContentService
    {
    }
}

namespace NationalInstruments.PlatformFramework.Common.Initialization
{
    /// <summary>Says which kinds a kind can be physically connected to.</summary>
    public interface ICanPhysicallyConnectService
    {
        /// <summary>Gets the kinds it connects to.</summary>
        IReadOnlyList<KindInfo> ConnectableKinds { get; }

        /// <summary>Gets whether it connects to several at once.</summary>
        bool AllowsMultipleConnections { get; }
    }
}

namespace NationalInstruments.PlatformFramework.Common.UserPreferences
{
    using NationalInstruments.PlatformFramework.Common.Initialization;

    /// <summary>
    /// Physical connection rules over a fixed list of kinds.
    /// </summary>
    public sealed class CanPhysicallyConnectService : ICanPhysicallyConnectService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CanPhysicallyConnectService"/> class.
        /// </summary>
        public CanPhysicallyConnectService(IEnumerable<KindInfo> connectableKinds, bool allowsMultipleConnections)
        {
            ConnectableKinds = connectableKinds.ToList();
            AllowsMultipleConnections = allowsMultipleConnections;
        }

        /// <inheritdoc />
        public IReadOnlyList<KindInfo> ConnectableKinds { get; }

        /// <inheritdoc />
        public bool AllowsMultipleConnections { get; }
    }
}

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>How the hardware alias of a content is shown.</summary>
    public enum SystemDocumentCommandHardwareNameDisplayType
    {
        /// <summary>A text box the user edits.</summary>
        Editable,
        /// <summary>Text the user can't change.</summary>
        ReadOnly,
        /// <summary>A combo box of the settings' choice parameter.</summary>
        UseChoiceCommandParameter,
    }

    /// <summary>
    /// How the hardware alias of a content is shown: label, display type and choices.
    /// </summary>
    public sealed class HardwareAliasDisplaySettings
    {
        /// <summary>Gets or sets the label.</summary>
        public string Label { get; set; }

        /// <summary>Gets or sets how the alias is shown.</summary>
        public SystemDocumentCommandHardwareNameDisplayType DisplayType { get; set; }

        /// <summary>Gets or sets the choices of a combo box.</summary>
        public NationalInstruments.Core.ChoiceCommandParameter ChoiceCommandParameter { get; set; }
    }

    /// <summary>
    /// Builds the commands that the host shows for a kind of content.
    /// </summary>
    public abstract class CommandContentService
    {
        /// <summary>
        /// Builds the configuration pane of <paramref name="content"/>: the host's serial number in
        /// the identity group, then the service's own content.
        /// </summary>
        public void CreateConfigurationPaneCommandContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.SerialNumber, StaticTextFactory.ForConfigurationPane);
                }
            }

            CreateConfigurationPaneCommandContentCore(context, content);
        }

        /// <summary>Gets how the hardware alias of <paramref name="content"/> is shown.</summary>
        public HardwareAliasDisplaySettings GetHardwareAliasSettings(ISystemModelContent content)
        {
            var settings = new HardwareAliasDisplaySettings { Label = GetUserFacingHardwareAliasStringCore(content) };
            ConfigureHardwareAliasCommandCore(content, settings);
            return settings;
        }

        /// <summary>Adds the service's commands; by default the model name in the identity group.</summary>
        protected virtual void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(IdentityCommands.ModelName, StaticTextFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>Configures how the alias is shown; by default editable.</summary>
        protected virtual void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.Editable;
        }

        /// <summary>Gets the label of the alias; by default "Alias".</summary>
        protected virtual string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return "Alias";
        }
    }
}

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Adds the metadata of the attributed class to a catalog item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddMetadataToCatalogAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddMetadataToCatalogAttribute"/> class.
        /// </summary>
        public AddMetadataToCatalogAttribute(Type addendumType)
        {
            AddendumType = addendumType;
        }

        /// <summary>Gets the class holding the metadata.</summary>
        public Type AddendumType { get; }
    }

    /// <summary>Metadata added to catalog item <typeparamref name="TItem"/>.</summary>
    public interface ICatalogMetadataAddendum<TItem>
    {
    }

    /// <summary>A palette category.</summary>
    public interface IPaletteCategoryExport
    {
    }

    /// <summary>
    /// Exports a palette category to the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportPaletteCategoryAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportPaletteCategoryAttribute"/> class.
        /// </summary>
        public ExportPaletteCategoryAttribute(Type categoryType)
        {
            CategoryType = categoryType;
        }

        /// <summary>Gets the category class.</summary>
        public Type CategoryType { get; }
    }

    /// <summary>
    /// How an item or category shows in the palette: its name (a resource entry of its assembly),
    /// icons, parent categories and weight.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithPaletteDisplayInfoMetadataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithPaletteDisplayInfoMetadataAttribute"/> class.
        /// </summary>
        public WithPaletteDisplayInfoMetadataAttribute(Type ownerType, string displayedNameEntryName)
        {
            OwnerType = ownerType;
            DisplayedNameEntryName = displayedNameEntryName;
        }

        /// <summary>Gets the class whose assembly holds the displayed name.</summary>
        public Type OwnerType { get; }

        /// <summary>Gets the resource entry of the displayed name.</summary>
        public string DisplayedNameEntryName { get; }

        /// <summary>Gets or sets the small icon.</summary>
        public string SmallIconPath { get; set; }

        /// <summary>Gets or sets the palette icon.</summary>
        public string PaletteIconPath { get; set; }

        /// <summary>Gets or sets the parent category.</summary>
        public Type ParentCategory
        {
            get => ParentCategories?.FirstOrDefault();
            set => ParentCategories = new[] { value };
        }

        /// <summary>Gets or sets the parent categories.</summary>
        public Type[] ParentCategories { get; set; }

        /// <summary>Gets or sets the weight that orders the palette.</summary>
        public double Weight { get; set; }
    }

    /// <summary>
    /// The icons of an item on the diagram.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithDiagramIconsMetadataAttribute : Attribute
    {
        /// <summary>Gets or sets the search icon.</summary>
        public string SearchIconPath { get; set; }

        /// <summary>Gets or sets the parts view icon.</summary>
        public string PartsViewIconPath { get; set; }

        /// <summary>Gets or sets the icon view icon.</summary>
        public string IconViewIconPath { get; set; }
    }

    /// <summary>
    /// The examples an item is shown with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithExampleIdentifierMetadataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithExampleIdentifierMetadataAttribute"/> class.
        /// </summary>
        public WithExampleIdentifierMetadataAttribute(string exampleIdentifier)
        {
            ExampleIdentifier = exampleIdentifier;
        }

        /// <summary>Gets the example's identifier.</summary>
        public string ExampleIdentifier { get; }
    }

    /// <summary>The category of items that the palette doesn't show.</summary>
    public sealed class NotInPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>The name of the category.</summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NotInPalette", NationalInstruments.SystemModel.SystemModelNamespaces.Common);
    }

    /// <summary>The desktop palette's vehicle communication buses category.</summary>
    public sealed class DesktopVehicleCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>The name of the category.</summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("DesktopVehicleCommunicationBuses", NationalInstruments.SystemModel.SystemModelNamespaces.Common);
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>The C Series palette's vehicle communication buses category.</summary>
    public sealed class CSeriesVehicleCommunicationBusesPaletteCategory : NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport
    {
        /// <summary>The name of the category.</summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("CSeriesVehicleCommunicationBuses", NationalInstruments.SystemModel.SystemModelNamespaces.Common);
    }

    /// <summary>The PXI palette's vehicle communication buses category.</summary>
    public sealed class PxiVehicleCommunicationBusesPaletteCategory : NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport
    {
        /// <summary>The name of the category.</summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("PxiVehicleCommunicationBuses", NationalInstruments.SystemModel.SystemModelNamespaces.Common);
    }
}
