// Stand-in for NI SystemDesigner's SDK (which can't be had): discovery symbols, hardware driver
// services, discovery creation and modification contexts, and resource change descriptors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The properties that discovery and deployment share across plugins.
    /// </summary>
    public static class DiscoverySymbols
    {
        private static readonly XNamespace Namespace = "http://www.ni.com/SystemManagement/Discovery";

        /// <summary>The reset modes a product supports.</summary>
        public static readonly DynamicPropertySymbol<int> SupportedResetModes = DynamicPropertySymbol.CreateBuilder<int>("SupportedResetModes", Namespace)
            .WithSerializer(PropertySerializers.IntegerSerializer).ToSymbol();

        /// <summary>The self-test modes a product supports.</summary>
        public static readonly DynamicPropertySymbol<int> SupportedSelfTestModes = DynamicPropertySymbol.CreateBuilder<int>("SupportedSelfTestModes", Namespace)
            .WithSerializer(PropertySerializers.IntegerSerializer).ToSymbol();

        /// <summary>Whether a connector can be exported out of its product.</summary>
        public static readonly DynamicPropertySymbol<bool> SupportsExport = DynamicPropertySymbol.CreateBuilder<bool>("SupportsExport", Namespace)
            .WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>The name the hardware goes by in the live system.</summary>
        public static readonly DynamicPropertySymbol<string> HardwareAlias = DynamicPropertySymbol.CreateBuilder<string>("HardwareAlias", Namespace)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>The serial number of the hardware.</summary>
        public static readonly DynamicPropertySymbol<string> SerialNumber = DynamicPropertySymbol.CreateBuilder<string>("SerialNumber", Namespace)
            .WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        /// <summary>Whether a system is a remote one.</summary>
        public static readonly DynamicPropertySymbol<bool> IsRemoteSystem = DynamicPropertySymbol.CreateBuilder<bool>("IsRemoteSystem", Namespace)
            .WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();
    }

    /// <summary>Says which driver packages hardware needs.</summary>
    public interface IHardwareDriverService
    {
        /// <summary>Gets the driver packages.</summary>
        IEnumerable<HardwareDriverPackageInfo> Packages { get; }
    }

    /// <summary>
    /// A hardware driver service over a fixed list of packages.
    /// </summary>
    public sealed class SimpleHardwareDriverService : IHardwareDriverService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleHardwareDriverService"/> class.
        /// </summary>
        public SimpleHardwareDriverService(IEnumerable<HardwareDriverPackageInfo> packages, IEnumerable<HardwareDriverPackageInfo> optionalPackages)
        {
            Packages = packages.Concat(optionalPackages ?? Enumerable.Empty<HardwareDriverPackageInfo>()).ToList();
        }

        /// <inheritdoc />
        public IEnumerable<HardwareDriverPackageInfo> Packages { get; }
    }

    /// <summary>
    /// A driver package that hardware needs.
    /// </summary>
    public sealed class HardwareDriverPackageInfo
    {
        private HardwareDriverPackageInfo(string id, string displayName, bool isRequired, string minimumRequiredVersion)
        {
            Id = id;
            DisplayName = displayName;
            IsRequired = isRequired;
            MinimumRequiredVersion = minimumRequiredVersion;
        }

        /// <summary>Gets the driver id.</summary>
        public string Id { get; }

        /// <summary>Gets the driver's name.</summary>
        public string DisplayName { get; }

        /// <summary>Gets whether the driver is required.</summary>
        public bool IsRequired { get; }

        /// <summary>Gets the oldest version that serves.</summary>
        public string MinimumRequiredVersion { get; }

        /// <summary>Starts the description of a driver package.</summary>
        public static Builder CreateBuilder(string hardwareDriverId, string hardwareDriverDisplayName)
        {
            return new Builder(hardwareDriverId, hardwareDriverDisplayName);
        }

        /// <summary>
        /// Builds a <see cref="HardwareDriverPackageInfo"/>.
        /// </summary>
        public sealed class Builder
        {
            private readonly string _id;
            private readonly string _displayName;
            private bool _isRequired;
            private string _minimumRequiredVersion;

            internal Builder(string id, string displayName)
            {
                _id = id;
                _displayName = displayName;
            }

            /// <summary>Sets whether the driver is required.</summary>
            public Builder AsRequired(bool isRequired)
            {
                _isRequired = isRequired;
                return this;
            }

            /// <summary>Sets the oldest version that serves.</summary>
            public Builder WithMinimumRequiredVersion(string version)
            {
                _minimumRequiredVersion = version;
                return this;
            }

            /// <summary>Makes the package description.</summary>
            public HardwareDriverPackageInfo Build()
            {
                return new HardwareDriverPackageInfo(_id, _displayName, _isRequired, _minimumRequiredVersion);
            }
        }
    }

    /// <summary>A resource that a discovery back end reports.</summary>
    public interface IDiscoveryResource
    {
    }

    /// <summary>
    /// Creates content for the resources that a back end of type <typeparamref name="TBackEnd"/> reports.
    /// </summary>
    public interface IDiscoveryCreationService<TBackEnd>
    {
        /// <summary>Creates content for <paramref name="resource"/>, or joins it to content, through <paramref name="context"/>.</summary>
        void CreateContentForResource(TBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context);
    }

    /// <summary>Where discovery creates content and joins resources to it.</summary>
    public interface IDiscoveryCreationContext
    {
        /// <summary>Creates content from catalog item <paramref name="catalogItemName"/> for <paramref name="resource"/>.</summary>
        void CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, string uniqueName);

        /// <summary>Gets the content that <paramref name="resource"/> was joined to, or null.</summary>
        ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

        /// <summary>Joins <paramref name="resource"/> to existing <paramref name="content"/>.</summary>
        void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent content, string uniqueName);
    }

    /// <summary>Where discovery updates content from the values a back end reports.</summary>
    public interface IDiscoveryModificationContext
    {
        /// <summary>Sets <paramref name="symbol"/> on <paramref name="content"/> from the bag's <paramref name="tag"/>, when the bag has it.</summary>
        void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<BagProperty, T> getValue);
    }

    /// <summary>
    /// The discovery session of a system: which content each resource landed on, and the live
    /// content that discovery makes and updates.
    /// </summary>
    public sealed class DiscoveryContext : IDiscoveryCreationContext, IDiscoveryModificationContext
    {
        private readonly Dictionary<IDiscoveryResource, SystemModelContent> _associations = new Dictionary<IDiscoveryResource, SystemModelContent>();
        private readonly Func<XName, string, SystemModelContent> _createContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryContext"/> class that creates
        /// content from catalog items through <paramref name="createContent"/>.
        /// </summary>
        public DiscoveryContext(Func<XName, string, SystemModelContent> createContent)
        {
            _createContent = createContent;
        }

        /// <inheritdoc />
        public void CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, string uniqueName)
        {
            AssociateResourceWithExistingContent(resource, _createContent(catalogItemName, uniqueName), uniqueName);
        }

        /// <inheritdoc />
        public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
        {
            SystemModelContent content;
            return resource != null && _associations.TryGetValue(resource, out content) ? content : null;
        }

        /// <summary>Gets the resource that was joined to <paramref name="content"/>, or null.</summary>
        public IDiscoveryResource GetResourceForContent(ISystemModelContent content)
        {
            return _associations.Where(pair => pair.Value == content).Select(pair => pair.Key).LastOrDefault();
        }

        /// <inheritdoc />
        public void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent content, string uniqueName)
        {
            var goal = (SystemModelContent)content;
            goal.DiscoveryContent = goal.DiscoveryContent ?? goal.CreateDiscoveryContent();
            if (uniqueName != null)
            {
                goal.DiscoveryContent.SetValue(DiscoverySymbols.HardwareAlias, uniqueName);
            }

            var serialNumber = (resource as SystemApiResource)?.Bag.GetPropertyOrDefault<string>(AttributeTag.SerialNumber, null);
            if (serialNumber != null)
            {
                goal.DiscoveryContent.SetValue(DiscoverySymbols.SerialNumber, serialNumber);
            }

            _associations[resource] = goal;
        }

        /// <inheritdoc />
        public void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<BagProperty, T> getValue)
        {
            var property = bag.Properties.FirstOrDefault(p => p.Tag.Equals(tag));
            if (property != null)
            {
                ((SystemModelContent)content).SetValue(symbol, getValue(property));
            }
        }
    }

    /// <summary>What a change to a content asks of the back end.</summary>
    public enum ResourceChangeMode
    {
        /// <summary>The content is new.</summary>
        Creation,
        /// <summary>Values of the content changed.</summary>
        PropertyModification,
        /// <summary>The content was removed.</summary>
        Deletion,
    }

    /// <summary>Where changes are deployed.</summary>
    public interface IResourceChangeContext
    {
    }

    /// <summary>
    /// One change of a content, with the values it sets.
    /// </summary>
    public sealed class ResourceChangeDescriptor
    {
        private readonly Dictionary<DynamicPropertySymbol, object> _values;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceChangeDescriptor"/> class.
        /// </summary>
        public ResourceChangeDescriptor(ISystemModelContent content, ResourceChangeMode mode, IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> values)
        {
            Content = content;
            Mode = mode;
            _values = values.ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>Gets the changed content.</summary>
        public ISystemModelContent Content { get; }

        /// <summary>Gets what the change asks.</summary>
        public ResourceChangeMode Mode { get; }

        /// <summary>Gets the value the change sets for <paramref name="symbol"/>; false when it sets none.</summary>
        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            object stored;
            var found = _values.TryGetValue(symbol, out stored);
            value = found ? (T)stored : default(T);
            return found;
        }
    }
}
