// Stand-in for NI SystemDesigner's SDK (which can't be had): the system API's attribute tags and
// property bags, its back end of reported resources, and the resource change service base.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi
{
    /// <summary>The type of a system API property.</summary>
    public enum PropertyType
    {
        /// <summary>Text.</summary>
        String,
        /// <summary>An unsigned 32-bit integer.</summary>
        UnsignedInt,
        /// <summary>A signed 32-bit integer.</summary>
        Int,
    }

    /// <summary>
    /// The id of a system API property.
    /// </summary>
    public sealed class AttributeTag : IEquatable<AttributeTag>
    {
        /// <summary>The slot a resource sits in.</summary>
        public static readonly AttributeTag SlotNumber = new AttributeTag(0x01014000, PropertyType.Int);

        /// <summary>The unique name of a resource's discovery address item.</summary>
        public static readonly AttributeTag UniqueName = new AttributeTag(0x01015000, PropertyType.String);

        /// <summary>The serial number of a resource.</summary>
        public static readonly AttributeTag SerialNumber = new AttributeTag(0x01016000, PropertyType.String);

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeTag"/> class of unknown type.
        /// </summary>
        public AttributeTag(uint id)
        {
            Id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeTag"/> class.
        /// </summary>
        public AttributeTag(uint id, PropertyType type)
            : this(id)
        {
            Type = type;
        }

        /// <summary>Gets the id.</summary>
        public uint Id { get; }

        /// <summary>Gets the type of the property, when known.</summary>
        public PropertyType? Type { get; }

        /// <inheritdoc />
        public bool Equals(AttributeTag other)
        {
            return other != null && other.Id == Id;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as AttributeTag);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "0x" + Id.ToString("X8", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A property in a bag.</summary>
    public sealed class BagProperty
    {
        internal BagProperty(AttributeTag tag, object value)
        {
            Tag = tag;
            Value = value;
        }

        /// <summary>Gets the property's tag.</summary>
        public AttributeTag Tag { get; }

        /// <summary>Gets the property's value.</summary>
        public object Value { get; internal set; }
    }

    /// <summary>The properties the system API reports for a resource.</summary>
    public interface IReadOnlyPropertyBag
    {
        /// <summary>Gets the properties in the order they were set.</summary>
        IEnumerable<BagProperty> Properties { get; }

        /// <summary>Tells whether the bag has <paramref name="tag"/>.</summary>
        bool ContainsProperty(AttributeTag tag);

        /// <summary>Gets the value of <paramref name="tag"/> as a <typeparamref name="T"/>, or <paramref name="defaultValue"/> when the bag has none.</summary>
        T GetPropertyOrDefault<T>(AttributeTag tag, T defaultValue);
    }

    /// <summary>
    /// A bag of system API properties.
    /// </summary>
    public sealed class PropertyBag : IReadOnlyPropertyBag
    {
        private readonly List<BagProperty> _properties = new List<BagProperty>();

        /// <inheritdoc />
        public IEnumerable<BagProperty> Properties => _properties;

        /// <summary>Gets or sets the value of <paramref name="tag"/>.</summary>
        public object this[AttributeTag tag]
        {
            get => Find(tag)?.Value;
            set
            {
                var property = Find(tag);
                if (property == null)
                {
                    _properties.Add(new BagProperty(tag, value));
                }
                else
                {
                    property.Value = value;
                }
            }
        }

        /// <inheritdoc />
        public bool ContainsProperty(AttributeTag tag)
        {
            return Find(tag) != null;
        }

        /// <inheritdoc />
        public T GetPropertyOrDefault<T>(AttributeTag tag, T defaultValue)
        {
            var property = Find(tag);
            return property == null ? defaultValue : (T)Convert.ChangeType(property.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        private BagProperty Find(AttributeTag tag)
        {
            return _properties.FirstOrDefault(p => p.Tag.Equals(tag));
        }
    }

    /// <summary>
    /// Reading discovery addresses from bags and writing changes into them.
    /// </summary>
    public static class PropertyBagExtensions
    {
        /// <summary>Gets the unique name of the resource's discovery address item, or null.</summary>
        public static string GetDiscoveryAddressItemUniqueName(this IReadOnlyPropertyBag bag)
        {
            return bag.GetPropertyOrDefault<string>(AttributeTag.UniqueName, null);
        }

        /// <summary>Puts the value that <paramref name="changeDescriptor"/> sets for <paramref name="symbol"/> into the bag as <paramref name="tag"/>, when it sets one.</summary>
        public static void UpdateBagFromChangeDescriptor<T>(this PropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ResourceChangeDescriptor changeDescriptor, Func<T, object> toBagValue)
        {
            T value;
            if (changeDescriptor.TryGetValue(symbol, out value))
            {
                bag[tag] = toBagValue(value);
            }
        }
    }
}

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>A system API back end: the resources it reports and their properties.</summary>
    public interface ISystemApiBackEnd
    {
        /// <summary>Gets the properties reported for <paramref name="resource"/>.</summary>
        IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource);

        /// <summary>Gets the resource that <paramref name="resource"/> hangs off, or null.</summary>
        IDiscoveryResource GetLinkParentForResource(IDiscoveryResource resource);
    }

    /// <summary>
    /// A resource that a system API back end reports.
    /// </summary>
    public sealed class SystemApiResource : IDiscoveryResource
    {
        internal SystemApiResource(PropertyBag bag, IDiscoveryResource linkParent)
        {
            Bag = bag;
            LinkParent = linkParent;
        }

        /// <summary>Gets the reported properties.</summary>
        public PropertyBag Bag { get; }

        /// <summary>Gets the resource this one hangs off.</summary>
        public IDiscoveryResource LinkParent { get; }
    }

    /// <summary>
    /// A system API back end, named by its expert tag, holding the resources reported to it.
    /// </summary>
    public sealed class SystemApiBackEnd : ISystemApiBackEnd, IResourceChangeContext
    {
        private readonly List<SystemApiResource> _resources = new List<SystemApiResource>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemApiBackEnd"/> class.
        /// </summary>
        public SystemApiBackEnd(string expertTag)
        {
            ExpertTag = expertTag;
        }

        /// <summary>Gets the expert tag that names the back end.</summary>
        public string ExpertTag { get; }

        /// <summary>Reports a resource with its properties, hanging off <paramref name="linkParent"/>.</summary>
        public SystemApiResource Report(PropertyBag bag, IDiscoveryResource linkParent)
        {
            var resource = new SystemApiResource(bag, linkParent);
            _resources.Add(resource);
            return resource;
        }

        /// <inheritdoc />
        public IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource)
        {
            return Reported(resource)?.Bag;
        }

        /// <inheritdoc />
        public IDiscoveryResource GetLinkParentForResource(IDiscoveryResource resource)
        {
            return Reported(resource)?.LinkParent;
        }

        private SystemApiResource Reported(IDiscoveryResource resource)
        {
            return _resources.FirstOrDefault(r => r == resource);
        }
    }

    /// <summary>
    /// Moves data between contents and a system API back end: values in on discovery, changes out on deploy.
    /// </summary>
    public abstract class SystemApiResourceChangeService
    {
        /// <summary>Updates <paramref name="content"/> from the properties reported for it.</summary>
        public void UpdateContent(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            UpdateContentFromBag(backEnd, content, bag, context);
        }

        /// <summary>Tells whether changes of <paramref name="mode"/> are deployed.</summary>
        public bool Deploys(ResourceChangeMode mode)
        {
            return SupportsChangeModeForDeployment(mode);
        }

        /// <summary>Writes <paramref name="changeDescriptor"/> into <paramref name="bag"/> for the back end.</summary>
        public void ApplyChange(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            ApplyChangeToBag(backEnd, changeDescriptor, bag, context);
        }

        /// <summary>Updates <paramref name="content"/> from <paramref name="bag"/>.</summary>
        protected abstract void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context);

        /// <summary>Tells whether changes of <paramref name="mode"/> are deployed.</summary>
        protected abstract bool SupportsChangeModeForDeployment(ResourceChangeMode mode);

        /// <summary>Writes <paramref name="changeDescriptor"/> into <paramref name="bag"/>.</summary>
        protected abstract void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context);
    }
}
