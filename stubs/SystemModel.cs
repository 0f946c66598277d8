// Stand-in for NI SystemDesigner's SDK (which can't be had): the system model's kinds, the
// catalog, the catalog item builder with its high level helpers, and the content tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>Kind of hardware modules.</summary>
    public class ModuleKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("Module", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of accessories, such as cables, that plug into accessory slots.</summary>
    public class AccessoryKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("Accessory", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of connectors.</summary>
    public class ConnectorKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("Connector", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of the port that a connector carries.</summary>
    public class ConnectorPortKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("ConnectorPort", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of cables between connectors.</summary>
    public class CableKind : Kind
    {
        /// <summary>The name of the kind.</summary>
        public static readonly KindName Name = KindName.Get("Cable", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of USB connectors.</summary>
    public class UsbConnectorKind : ConnectorKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("UsbConnector", SystemModelNamespaces.Common);
    }

    /// <summary>Kind of USB ports.</summary>
    public class UsbPortKind : ConnectorPortKind
    {
        /// <summary>The name of the kind.</summary>
        public new static readonly KindName Name = KindName.Get("UsbPort", SystemModelNamespaces.Common);
    }

    /// <summary>Namespaces of the host's own system model.</summary>
    public static class SystemModelNamespaces
    {
        /// <summary>The namespace of the common system model.</summary>
        public const string Common = "http://www.ni.com/SystemDesigner/Common/SystemModel";
    }

    /// <summary>
    /// The USB connector that USB devices are plugged in with.
    /// </summary>
    [ExportItemToCatalog(typeof(UsbConnectorCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesignerOnly)]
    public sealed class UsbConnectorCatalogItem : ICatalogItemExport<UsbConnectorKind>
    {
        /// <summary>The name of the catalog item.</summary>
        public static readonly XName Name = XName.Get("UsbConnector", SystemModelNamespaces.Common);

        /// <summary>The name shown for the connector.</summary>
        public const string DisplayName = "USB";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(UsbConnectorKind.Name, UsbPortKind.Name, CableKind.Name, "UsbConnector");
        }
    }

    /// <summary>The direction of a connector.</summary>
    public enum ConnectorDirection
    {
        /// <summary>Connects to a parent.</summary>
        Directed,
        /// <summary>Connects to a computer.</summary>
        Compute,
    }

    /// <summary>
    /// The connector by which a module sits in a slot.
    /// </summary>
    public sealed class SlotConnectorInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotConnectorInfo"/> class.
        /// </summary>
        public SlotConnectorInfo(string name, XName definitionName)
        {
            Name = name;
            DefinitionName = definitionName;
        }

        /// <summary>Gets the connector's name.</summary>
        public string Name { get; }

        /// <summary>Gets the name of the slot definition the connector fits.</summary>
        public XName DefinitionName { get; }
    }

    /// <summary>
    /// A slot that accessories of the accepted types plug into.
    /// </summary>
    public sealed class AccessorySlot
    {
        internal AccessorySlot(string name, int index, IEnumerable<string> acceptedTypes, string caption)
        {
            Name = name;
            Index = index;
            AcceptedTypes = acceptedTypes.ToList();
            Caption = caption;
        }

        /// <summary>Gets the slot's connector name.</summary>
        public string Name { get; }

        /// <summary>Gets the physical index of the slot.</summary>
        public int Index { get; }

        /// <summary>Gets the accessory types the slot accepts.</summary>
        public IReadOnlyList<string> AcceptedTypes { get; }

        /// <summary>Gets the caption shown above the slot.</summary>
        public string Caption { get; }
    }

    /// <summary>Adds accessory slots to hardware.</summary>
    public interface IAccessoryConnectorHighLevelHelper
    {
        /// <summary>Adds an accessory slot to <paramref name="hardware"/>.</summary>
        void AddAccessorySlot(IProcess hardware, string connectorName, int connectorIndex, IEnumerable<string> supportedAccessoryTypes, string caption);
    }

    /// <summary>Builds modules.</summary>
    public interface IModuleHighLevelHelper : IAccessoryConnectorHighLevelHelper
    {
        /// <summary>Creates the module's root process.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name, string description = null, int slotWidth = 1);

        /// <summary>Adds the connector by which the module sits in a slot.</summary>
        void AddModuleConnector(IProcess module, SlotConnectorInfo connectorInfo);

        /// <summary>Adds a connector to the module.</summary>
        void AddConnector(IProcess parent, IProcess connector);
    }

    /// <summary>Builds devices.</summary>
    public interface IDeviceHighLevelHelper
    {
        /// <summary>Creates the device's root process.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name);

        /// <summary>Adds a connector to the device.</summary>
        void AddConnector(IProcess parent, IProcess connector);
    }

    /// <summary>Builds accessories.</summary>
    public interface IAccessoryHighLevelHelper
    {
        /// <summary>Creates the accessory's root process.</summary>
        IProcess CreateRoot(KindName kind, string displayName, string name);

        /// <summary>Adds a connector to the accessory.</summary>
        void AddConnector(IProcess parent, IProcess connector);
    }

    /// <summary>Builds connectors.</summary>
    public interface IConnectorHighLevelHelper
    {
        /// <summary>Creates a connector root carrying a port, connectable by cables of <paramref name="cableKind"/>.</summary>
        IProcess CreateRoot(KindName connectorKind, KindName portKind, KindName cableKind, string name);

        /// <summary>Builds the connector catalog item <paramref name="catalogItemName"/> as a connector named <paramref name="name"/>.</summary>
        IProcess CreateInstance(XName catalogItemName, string displayName, string name);

        /// <summary>Sets the direction of a connector.</summary>
        void SetConnectorDirection(IProcess connector, ConnectorDirection direction);
    }

    /// <summary>
    /// A content of the system: a process with values, connectors, slots and, once discovered,
    /// its live counterpart.
    /// </summary>
    public sealed class SystemModelContent : ISystemModelContent
    {
        private readonly List<SystemModelContent> _subprocesses = new List<SystemModelContent>();
        private readonly Dictionary<DynamicPropertySymbol, object> _values = new Dictionary<DynamicPropertySymbol, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelContent"/> class.
        /// </summary>
        public SystemModelContent(KindInfo kind, string name, string displayName, Type catalogItemType)
        {
            Kind = kind;
            Name = name;
            DisplayName = displayName;
            CatalogItemType = catalogItemType;
        }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public string DisplayName { get; set; }

        /// <inheritdoc />
        public KindInfo Kind { get; }

        /// <summary>Gets the catalog item the content was built from.</summary>
        public Type CatalogItemType { get; }

        /// <inheritdoc />
        public IProcess Parent { get; private set; }

        /// <inheritdoc />
        public IEnumerable<IProcess> Subprocesses => _subprocesses;

        /// <inheritdoc />
        public IEnumerable<ISystemModelContent> SelfAndDescendantContent =>
            new[] { this }.Concat(_subprocesses.SelectMany(child => child.SelfAndDescendantContent));

        /// <summary>Gets the values set on the content, in the order they were first set.</summary>
        public IReadOnlyDictionary<DynamicPropertySymbol, object> Values => _values;

        /// <summary>Gets the slot connectors of a module.</summary>
        public List<SlotConnectorInfo> SlotConnectors { get; } = new List<SlotConnectorInfo>();

        /// <summary>Gets the accessory slots.</summary>
        public List<AccessorySlot> AccessorySlots { get; } = new List<AccessorySlot>();

        /// <summary>Gets or sets the direction of a connector.</summary>
        public ConnectorDirection? Direction { get; set; }

        /// <summary>Gets or sets the kind of cables a connector takes.</summary>
        public KindName CableKind { get; set; }

        /// <summary>Gets or sets the description given at creation.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the number of slots a module takes.</summary>
        public int SlotWidth { get; set; } = 1;

        /// <summary>Gets or sets the live content discovered for this content.</summary>
        public SystemModelContent DiscoveryContent { get; set; }

        /// <summary>Adds <paramref name="child"/> as a subprocess.</summary>
        public void Add(SystemModelContent child)
        {
            child.Parent = this;
            _subprocesses.Add(child);
        }

        /// <summary>Sets the value of <paramref name="symbol"/>.</summary>
        public void SetValue(DynamicPropertySymbol symbol, object value)
        {
            _values[symbol] = value;
        }

        /// <inheritdoc />
        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            object stored;
            var found = _values.TryGetValue(symbol, out stored);
            value = found ? (T)stored : default(T);
            return found;
        }

        /// <inheritdoc />
        public bool IsKind<TKind>() where TKind : Kind
        {
            return Kind.Is(typeof(TKind));
        }

        /// <inheritdoc />
        public bool IsKind(KindName kindName)
        {
            for (var kind = Kind; kind != null; kind = kind.BaseKind)
            {
                if (kind.Name.Equals(kindName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc />
        public IEnumerable<object> GetMetadata()
        {
            return CatalogItemType.GetCustomAttributes(true);
        }

        /// <summary>Makes an empty live counterpart of this content: same kind, name and catalog item.</summary>
        public SystemModelContent CreateDiscoveryContent()
        {
            return new SystemModelContent(Kind, Name, DisplayName, CatalogItemType);
        }
    }

    /// <summary>
    /// The catalog: the items exported to it, found by name, and built into contents.
    /// </summary>
    public sealed class Catalog
    {
        private readonly Dictionary<XName, Type> _items = new Dictionary<XName, Type>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Catalog"/> class holding the host's own items.
        /// </summary>
        public Catalog()
        {
            AddItemsOf(typeof(Catalog).Assembly);
        }

        /// <summary>Adds every item that <paramref name="assembly"/> exports to the catalog.</summary>
        public IReadOnlyList<Type> AddItemsOf(Assembly assembly)
        {
            var added = new List<Type>();
            foreach (var type in assembly.GetTypes())
            {
                var export = type.GetCustomAttribute<ExportItemToCatalogAttribute>();
                if (export != null)
                {
                    _items[GetName(export.ItemType)] = export.ItemType;
                    added.Add(export.ItemType);
                }
            }

            return added;
        }

        /// <summary>Gets the name that a catalog item class holds in its static Name field.</summary>
        public static XName GetName(Type itemType)
        {
            return (XName)itemType.GetField("Name", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        /// <summary>Gets the kind of the roots an item builds.</summary>
        public static KindInfo GetKind(Type itemType)
        {
            var export = itemType.GetInterfaces().Single(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICatalogItemExport<>));
            return KindInfo.Get(export.GetGenericArguments()[0]);
        }

        /// <summary>Finds an item by name; null when the catalog has none.</summary>
        public Type Find(XName name)
        {
            Type itemType;
            return _items.TryGetValue(name, out itemType) ? itemType : null;
        }

        /// <summary>Builds the item named <paramref name="name"/> and returns its root.</summary>
        public SystemModelContent Build(XName name)
        {
            var itemType = Find(name);
            if (itemType == null)
            {
                throw new KeyNotFoundException($"the catalog has no item {name}");
            }

            var builder = new CatalogItemBuilder(this, itemType);
            ((ICatalogItemExport)Activator.CreateInstance(itemType)).Build(builder);
            return builder.Root;
        }
    }

    /// <summary>
    /// Builds one catalog item into contents; it is its own high level helper of every sort.
    /// </summary>
    public sealed class CatalogItemBuilder : ICatalogItemBuilder, IModuleHighLevelHelper, IDeviceHighLevelHelper, IAccessoryHighLevelHelper, IConnectorHighLevelHelper
    {
        private readonly Catalog _catalog;
        private readonly Type _itemType;

        internal CatalogItemBuilder(Catalog catalog, Type itemType)
        {
            _catalog = catalog;
            _itemType = itemType;
        }

        /// <summary>Gets the root that the item created.</summary>
        public SystemModelContent Root { get; private set; }

        /// <inheritdoc />
        public T GetHighLevelHelper<T>() where T : class
        {
            return this as T ?? throw new NotSupportedException($"no high level helper {typeof(T).Name}");
        }

        /// <inheritdoc />
        public void SetValue<T>(IProcess process, DynamicPropertySymbol<T> symbol, T value)
        {
            ((SystemModelContent)process).SetValue(symbol, value);
        }

        /// <inheritdoc />
        public IProcess CreateRoot(KindName kind, string displayName, string name, string description = null, int slotWidth = 1)
        {
            Root = new SystemModelContent(KindInfo.Get(kind), name, displayName, _itemType)
            {
                Description = description,
                SlotWidth = slotWidth,
            };
            return Root;
        }

        /// <inheritdoc />
        public IProcess CreateRoot(KindName kind, string displayName, string name)
        {
            return CreateRoot(kind, displayName, name, null, 1);
        }

        /// <inheritdoc />
        public IProcess CreateRoot(KindName connectorKind, KindName portKind, KindName cableKind, string name)
        {
            CreateRoot(connectorKind, name, name);
            Root.CableKind = cableKind;
            Root.Add(new SystemModelContent(KindInfo.Get(portKind), "Port", name, _itemType));
            return Root;
        }

        /// <inheritdoc />
        public IProcess CreateInstance(XName catalogItemName, string displayName, string name)
        {
            var connector = _catalog.Build(catalogItemName);
            connector.Name = name;
            connector.DisplayName = displayName;
            return connector;
        }

        /// <inheritdoc />
        public void SetConnectorDirection(IProcess connector, ConnectorDirection direction)
        {
            ((SystemModelContent)connector).Direction = direction;
        }

        /// <inheritdoc />
        public void AddModuleConnector(IProcess module, SlotConnectorInfo connectorInfo)
        {
            ((SystemModelContent)module).SlotConnectors.Add(connectorInfo);
        }

        /// <inheritdoc />
        public void AddConnector(IProcess parent, IProcess connector)
        {
            ((SystemModelContent)parent).Add((SystemModelContent)connector);
        }

        /// <inheritdoc />
        public void AddAccessorySlot(IProcess hardware, string connectorName, int connectorIndex, IEnumerable<string> supportedAccessoryTypes, string caption)
        {
            ((SystemModelContent)hardware).AccessorySlots.Add(new AccessorySlot(connectorName, connectorIndex, supportedAccessoryTypes, caption));
        }
    }
}
