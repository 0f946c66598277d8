// Stand-in for NI SystemDesigner's SDK (which can't be had): kinds, catalog exports, processes,
// dynamic property symbols and the service-builder contract, written from the plugin's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base of every kind of content; a kind names itself through a static <c>Name</c> field.
    /// </summary>
    public abstract class Kind
    {
    }

    /// <summary>
    /// The qualified name of a kind.
    /// </summary>
    public sealed class KindName : IEquatable<KindName>
    {
        private readonly XName _name;

        private KindName(XName name)
        {
            _name = name;
        }

        /// <summary>
        /// Gets the kind name with the given local name in the given namespace.
        /// </summary>
        public static KindName Get(string localName, string namespaceName)
        {
            return new KindName(XName.Get(localName, namespaceName));
        }

        /// <summary>
        /// Converts a kind name to the XName it stands for.
        /// </summary>
        public static implicit operator XName(KindName name)
        {
            return name?._name;
        }

        /// <inheritdoc />
        public bool Equals(KindName other)
        {
            return other != null && other._name == _name;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as KindName);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _name.LocalName;
        }
    }

    /// <summary>
    /// A registered kind: its name, its class and the kind it extends.
    /// </summary>
    public sealed class KindInfo
    {
        private static readonly Dictionary<Type, KindInfo> _byType = new Dictionary<Type, KindInfo>();
        private static readonly Dictionary<KindName, KindInfo> _byName = new Dictionary<KindName, KindInfo>();

        static KindInfo()
        {
            foreach (var type in typeof(Kind).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Kind))))
            {
                Register(type);
            }
        }

        private KindInfo(Type kindType, KindName name, KindInfo baseKind)
        {
            KindType = kindType;
            Name = name;
            BaseKind = baseKind;
        }

        /// <summary>
        /// Gets the class of the kind.
        /// </summary>
        public Type KindType { get; }

        /// <summary>
        /// Gets the name of the kind.
        /// </summary>
        public KindName Name { get; }

        /// <summary>
        /// Gets the kind that this kind extends, or null for a direct <see cref="Kind"/>.
        /// </summary>
        public KindInfo BaseKind { get; }

        /// <summary>
        /// Registers a kind class (and the kinds it extends) under the name its static Name field holds.
        /// </summary>
        public static KindInfo Register(Type kindType)
        {
            KindInfo info;
            if (_byType.TryGetValue(kindType, out info))
            {
                return info;
            }

            var baseKind = kindType.BaseType != typeof(Kind) ? Register(kindType.BaseType) : null;
            var nameField = kindType.GetField("Name", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            info = new KindInfo(kindType, (KindName)nameField.GetValue(null), baseKind);
            _byType[kindType] = info;
            _byName[info.Name] = info;
            return info;
        }

        /// <summary>
        /// Gets the registered kind of the given class.
        /// </summary>
        public static KindInfo Get(Type kindType)
        {
            return Register(kindType);
        }

        /// <summary>
        /// Gets the registered kind with the given name.
        /// </summary>
        public static KindInfo Get(KindName name)
        {
            KindInfo info;
            if (!_byName.TryGetValue(name, out info))
            {
                throw new KeyNotFoundException($"no kind is registered as {name}");
            }

            return info;
        }

        /// <summary>
        /// Tells whether this kind is the given kind class or extends it.
        /// </summary>
        public bool Is(Type kindType)
        {
            return kindType.IsAssignableFrom(KindType);
        }
    }

    /// <summary>
    /// Exports a kind to the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportKindAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportKindAttribute"/> class.
        /// </summary>
        public ExportKindAttribute(Type kindType)
        {
            KindType = kindType;
        }

        /// <summary>
        /// Gets the exported kind class.
        /// </summary>
        public Type KindType { get; }
    }

    /// <summary>
    /// Who may see a catalog item.
    /// </summary>
    public enum CatalogAccessModifier
    {
        /// <summary>Everybody.</summary>
        Public,
        /// <summary>Only its own plugin.</summary>
        Private,
        /// <summary>Nobody browsing the catalog.</summary>
        Hidden,
        /// <summary>Only SystemDesigner.</summary>
        SystemDesignerOnly,
    }

    /// <summary>
    /// Exports a catalog item to the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportItemToCatalogAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemToCatalogAttribute"/> class.
        /// </summary>
        public ExportItemToCatalogAttribute(Type itemType)
        {
            ItemType = itemType;
        }

        /// <summary>
        /// Gets the exported catalog item class.
        /// </summary>
        public Type ItemType { get; }

        /// <summary>
        /// Gets or sets who may see the item.
        /// </summary>
        public CatalogAccessModifier AccessModifier { get; set; }
    }

    /// <summary>
    /// Gives the hardware identifier that discovery matches a catalog item by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithHardwareIdentifierMetadataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithHardwareIdentifierMetadataAttribute"/> class.
        /// </summary>
        public WithHardwareIdentifierMetadataAttribute(int busType, int vendorId, int productId)
        {
            HardwareIdentifier = new HardwareIdentifier(busType, vendorId, productId);
        }

        /// <summary>
        /// Gets the hardware identifier.
        /// </summary>
        public HardwareIdentifier HardwareIdentifier { get; }
    }

    /// <summary>
    /// Says which slot connector a module fits and how many slots it takes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithModuleMetadataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithModuleMetadataAttribute"/> class.
        /// </summary>
        public WithModuleMetadataAttribute(Type slotConnectorItem, int slotWidth = 1, int slotOffset = 0)
        {
            SlotConnectorItem = slotConnectorItem;
            SlotWidth = slotWidth;
            SlotOffset = slotOffset;
        }

        /// <summary>Gets the catalog item of the slot connector the module fits.</summary>
        public Type SlotConnectorItem { get; }

        /// <summary>Gets the number of slots the module takes.</summary>
        public int SlotWidth { get; }

        /// <summary>Gets the slot offset of the module connector.</summary>
        public int SlotOffset { get; }
    }

    /// <summary>
    /// Says which port kind a connector catalog item carries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WithConnectorMetadataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithConnectorMetadataAttribute"/> class.
        /// </summary>
        public WithConnectorMetadataAttribute(Type portKind)
        {
            PortKind = portKind;
        }

        /// <summary>Gets the port kind class.</summary>
        public Type PortKind { get; }
    }

    /// <summary>
    /// A catalog item: builds one product or connector.
    /// </summary>
    public interface ICatalogItemExport
    {
        /// <summary>
        /// Builds the item's processes.
        /// </summary>
        void Build(ICatalogItemBuilder builder);
    }

    /// <summary>
    /// A catalog item whose root is of kind <typeparamref name="TKind"/>.
    /// </summary>
    public interface ICatalogItemExport<TKind> : ICatalogItemExport
        where TKind : Kind
    {
    }

    /// <summary>
    /// What a catalog item builds with: high level helpers and property values.
    /// </summary>
    public interface ICatalogItemBuilder
    {
        /// <summary>Gets the helper of type <typeparamref name="T"/>.</summary>
        T GetHighLevelHelper<T>() where T : class;

        /// <summary>Sets the value of <paramref name="symbol"/> on <paramref name="process"/>.</summary>
        void SetValue<T>(IProcess process, DynamicPropertySymbol<T> symbol, T value);
    }

    /// <summary>
    /// A node of the system model.
    /// </summary>
    public interface IProcess
    {
        /// <summary>Gets the name of the process.</summary>
        string Name { get; }

        /// <summary>Gets the name shown for the process.</summary>
        string DisplayName { get; }

        /// <summary>Gets the kind of the process.</summary>
        KindInfo Kind { get; }

        /// <summary>Gets the process that holds this one, or null for a root.</summary>
        IProcess Parent { get; }

        /// <summary>Gets the processes this one holds.</summary>
        IEnumerable<IProcess> Subprocesses { get; }

        /// <summary>
        /// Gets the value set for <paramref name="symbol"/>; false when none is set.
        /// </summary>
        bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value);
    }

    /// <summary>
    /// A content of the system model, with its kind and catalog metadata.
    /// </summary>
    public interface ISystemModelContent : IProcess
    {
        /// <summary>Gets this content and all it holds.</summary>
        IEnumerable<ISystemModelContent> SelfAndDescendantContent { get; }

        /// <summary>Tells whether the content's kind is or extends <typeparamref name="TKind"/>.</summary>
        bool IsKind<TKind>() where TKind : Kind;

        /// <summary>Tells whether the content's kind is or extends the kind named <paramref name="kindName"/>.</summary>
        bool IsKind(KindName kindName);

        /// <summary>Gets the metadata of the catalog item the content was built from.</summary>
        IEnumerable<object> GetMetadata();
    }

    /// <summary>
    /// Filters of processes by kind.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// Gets the contents whose kind is or extends <typeparamref name="TKind"/>.
        /// </summary>
        public static IEnumerable<ISystemModelContent> OfKind<TKind>(this IEnumerable<ISystemModelContent> contents)
            where TKind : Kind
        {
            return contents.Where(content => content.IsKind<TKind>());
        }

        /// <summary>
        /// Gets, in order, the processes whose kind is or extends <paramref name="kind"/>.
        /// </summary>
        public static IList<T> OfKind<T>(this IEnumerable<IProcess> processes, KindInfo kind)
        {
            return processes.Where(process => process.Kind.Is(kind.KindType)).OfType<T>().ToList();
        }
    }

    /// <summary>
    /// A named, typed property of processes, with its default value and serializer.
    /// </summary>
    public abstract class DynamicPropertySymbol
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPropertySymbol"/> class.
        /// </summary>
        protected DynamicPropertySymbol(XName name, IPropertySerializer serializer)
        {
            Name = name;
            Serializer = serializer;
        }

        /// <summary>Gets the qualified name of the symbol.</summary>
        public XName Name { get; }

        /// <summary>Gets the serializer of the symbol's values.</summary>
        public IPropertySerializer Serializer { get; }

        /// <summary>Gets the default value, boxed.</summary>
        public abstract object DefaultValueObject { get; }

        /// <summary>
        /// Starts a symbol named <paramref name="name"/> in <paramref name="xmlNamespace"/>.
        /// </summary>
        public static DynamicPropertySymbolBuilder<T> CreateBuilder<T>(string name, XNamespace xmlNamespace)
        {
            return new DynamicPropertySymbolBuilder<T>(xmlNamespace + name);
        }
    }

    /// <summary>
    /// A property symbol whose values are of type <typeparamref name="T"/>.
    /// </summary>
    public sealed class DynamicPropertySymbol<T> : DynamicPropertySymbol
    {
        internal DynamicPropertySymbol(XName name, T defaultValue, IPropertySerializer serializer)
            : base(name, serializer)
        {
            DefaultValue = defaultValue;
        }

        /// <summary>Gets the default value.</summary>
        public T DefaultValue { get; }

        /// <inheritdoc />
        public override object DefaultValueObject => DefaultValue;
    }

    /// <summary>
    /// Builds a <see cref="DynamicPropertySymbol{T}"/>.
    /// </summary>
    public sealed class DynamicPropertySymbolBuilder<T>
    {
        private readonly XName _name;
        private T _defaultValue;
        private IPropertySerializer _serializer;

        internal DynamicPropertySymbolBuilder(XName name)
        {
            _name = name;
        }

        /// <summary>Sets the default value.</summary>
        public DynamicPropertySymbolBuilder<T> WithDefaultValue(T defaultValue)
        {
            _defaultValue = defaultValue;
            return this;
        }

        /// <summary>Sets the serializer.</summary>
        public DynamicPropertySymbolBuilder<T> WithSerializer(IPropertySerializer serializer)
        {
            _serializer = serializer;
            return this;
        }

        /// <summary>Makes the symbol.</summary>
        public DynamicPropertySymbol<T> ToSymbol()
        {
            return new DynamicPropertySymbol<T>(_name, _defaultValue, _serializer);
        }
    }

    /// <summary>
    /// Exports the property symbols of a namespace: the static symbol fields of the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportSymbolsAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportSymbolsAttribute"/> class.
        /// </summary>
        public ExportSymbolsAttribute(string namespaceName)
        {
            NamespaceName = namespaceName;
        }

        /// <summary>Gets the namespace of the symbols.</summary>
        public string NamespaceName { get; }
    }

    /// <summary>
    /// Base of a class that holds property symbols in static fields.
    /// </summary>
    public abstract class SymbolsExport
    {
        /// <summary>
        /// Gets the symbols that the class holds, in declaration order.
        /// </summary>
        public IEnumerable<DynamicPropertySymbol> Symbols => GetType()
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(symbolField => typeof(DynamicPropertySymbol).IsAssignableFrom(symbolField.FieldType))
            .Select(symbolField => (DynamicPropertySymbol)symbolField.GetValue(null));
    }

    /// <summary>
    /// Exports a builder of the services of a namespace's kinds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProcessServiceBuilderAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessServiceBuilderAttribute"/> class.
        /// </summary>
        public ProcessServiceBuilderAttribute(string namespaceName)
            : base(typeof(IProcessServiceBuilder))
        {
            NamespaceName = namespaceName;
        }

        /// <summary>Gets the namespace whose kinds the builder serves.</summary>
        public string NamespaceName { get; }
    }

    /// <summary>
    /// Registers services for kinds.
    /// </summary>
    public interface IProcessServiceBuilder
    {
        /// <summary>Registers the services.</summary>
        void Build(IProcessServiceBuilderHelper helper);
    }

    /// <summary>
    /// The registry that service builders register with.
    /// </summary>
    public interface IProcessServiceBuilderHelper
    {
        /// <summary>Registers <paramref name="service"/> as the <typeparamref name="TService"/> of kind <typeparamref name="TKind"/>.</summary>
        void RegisterService<TService, TKind>(TService service) where TKind : Kind;

        /// <summary>Registers the service that moves data between contents of kind <typeparamref name="TKind"/> and the system API back end.</summary>
        void RegisterSystemApiResourceChangeService<TKind>(SystemApiResourceChangeService service) where TKind : Kind;

        /// <summary>Gets the registered kind of class <typeparamref name="TKind"/>.</summary>
        KindInfo GetKind<TKind>() where TKind : Kind;
    }
}
