// Stand-in for NI SystemDesigner's SDK (which can't be had): namespace schemas, schema versions
// and property serializers.
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Describes a namespace that a plugin persists content in.
    /// </summary>
    public abstract class NamespaceSchema
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceSchema"/> class.
        /// </summary>
        protected NamespaceSchema(Assembly assembly)
        {
            Assembly = assembly;
        }

        /// <summary>Gets the assembly that owns the namespace.</summary>
        public Assembly Assembly { get; }

        /// <summary>Gets or sets the current version of the namespace.</summary>
        public NamespaceVersion Version { get; protected set; }

        /// <summary>Gets or sets the oldest version that files of this version stay compatible with.</summary>
        public NamespaceVersion OldestCompatibleVersion { get; protected set; }

        /// <summary>Gets the name of the feature set the namespace belongs to.</summary>
        public abstract string FeatureSetName { get; }

        /// <summary>Gets the namespace.</summary>
        public abstract string NamespaceName { get; }
    }

    /// <summary>
    /// Exports a namespace schema to the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ParsableNamespaceSchemaAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParsableNamespaceSchemaAttribute"/> class.
        /// </summary>
        public ParsableNamespaceSchemaAttribute(string namespaceName, string version)
            : base(typeof(NamespaceSchema))
        {
            NamespaceName = namespaceName;
            Version = version;
        }

        /// <summary>Gets the namespace.</summary>
        public string NamespaceName { get; }

        /// <summary>Gets the version.</summary>
        public string Version { get; }
    }

    /// <summary>Turns property values into the text they persist as.</summary>
    public interface IPropertySerializer
    {
        /// <summary>Gets the text of <paramref name="value"/>.</summary>
        string Serialize(object value);
    }

    /// <summary>
    /// The serializers of the common value types.
    /// </summary>
    public static class PropertySerializers
    {
        /// <summary>Serializes strings as they are.</summary>
        public static readonly IPropertySerializer StringSerializer = new Serializer(value => (string)value);

        /// <summary>Serializes integers in the invariant culture.</summary>
        public static readonly IPropertySerializer IntegerSerializer = new Serializer(value => ((int)value).ToString(CultureInfo.InvariantCulture));

        /// <summary>Serializes booleans as true or false.</summary>
        public static readonly IPropertySerializer BooleanSerializer = new Serializer(value => (bool)value ? "true" : "false");

        /// <summary>Makes a serializer of <typeparamref name="T"/> values by their names.</summary>
        public static IPropertySerializer CreateEnumSerializer<T>() where T : struct, Enum
        {
            return new Serializer(value => Enum.GetName(typeof(T), value) ?? Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
        }

        private sealed class Serializer : IPropertySerializer
        {
            private readonly Func<object, string> _serialize;

            public Serializer(Func<object, string> serialize)
            {
                _serialize = serialize;
            }

            public string Serialize(object value)
            {
                return _serialize(value);
            }
        }
    }
}

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A namespace version such as 5.1.0f0: major, minor and build numbers, a phase letter
    /// (d, a, b or f for final) and the number within the phase.
    /// </summary>
    public sealed class NamespaceVersion
    {
        internal NamespaceVersion(int major, int minor, int build, char phase, int phaseNumber)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Phase = phase;
            PhaseNumber = phaseNumber;
        }

        /// <summary>Gets the major number.</summary>
        public int Major { get; }

        /// <summary>Gets the minor number.</summary>
        public int Minor { get; }

        /// <summary>Gets the build number.</summary>
        public int Build { get; }

        /// <summary>Gets the phase letter.</summary>
        public char Phase { get; }

        /// <summary>Gets the number within the phase.</summary>
        public int PhaseNumber { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{Major}.{Minor}.{Build}{Phase}{PhaseNumber}";
        }
    }

    /// <summary>
    /// Parses namespace versions.
    /// </summary>
    public static class VersionExtensions
    {
        private static readonly Regex _pattern = new Regex(@"^(\d+)\.(\d+)\.(\d+)([dabf])(\d+)$");

        /// <summary>Parses a version such as 5.1.0f0.</summary>
        public static NamespaceVersion Parse(this string version)
        {
            var match = _pattern.Match(version);
            if (!match.Success)
            {
                throw new FormatException($"'{version}' is not a version such as 5.1.0f0");
            }

            Func<int, int> number = group => int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
            return new NamespaceVersion(number(1), number(2), number(3), match.Groups[4].Value[0], number(5));
        }
    }
}
