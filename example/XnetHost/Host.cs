// The example host: a short stand-in for the NI SystemDesigner host, which loads the XNET plugin and
// drives it from a script of typed commands.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.Diagram;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.PlatformFramework.Common.Initialization;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Services;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace XnetHost
{
    /// <summary>
    /// A short stand-in for NI SystemDesigner: loads the XNET plugin, finds its parts through their
    /// attributes and runs one typed command a line against them.
    /// </summary>
    public sealed class Host
    {
        /// <summary>
        /// Name passed to Assembly.Load in the constructor, so the runtime must be able to find
        /// this assembly by name or constructing a Host fails.
        /// </summary>
        private const string PluginAssemblyName = "NationalInstruments.XNET.SystemDesigner.Nxg.Plugin";
        /// <summary>
        /// When a discover command's bag holds this tag, the resource goes through the plugin's
        /// discovery creation services instead of being tied straight to the named target.
        /// </summary>
        private static readonly AttributeTag TransceiverCableTag = new AttributeTag(0x0A00A000);
        /// <summary>
        /// Word keys that ParseBag accepts in place of TAG:TYPE. "slot" is parsed as an int, while
        /// "name" and "serial" stay text.
        /// </summary>
        private static readonly Dictionary<string, AttributeTag> NamedTags = new Dictionary<string, AttributeTag>
        {
            { "slot", AttributeTag.SlotNumber }, { "name", AttributeTag.UniqueName }, { "serial", AttributeTag.SerialNumber },
        };

        private readonly TextWriter _out;
        private readonly Assembly _plugin;
        /// <summary>
        /// MEF container built over the plugin assembly alone. Service builders, namespace schemas
        /// and discovery creation services are all pulled from it.
        /// </summary>
        private readonly CompositionContainer _container;
        private readonly Catalog _catalog = new Catalog();
        /// <summary>
        /// Catalog item types returned by AddItemsOf. Add finds items here by the local part of
        /// their catalog name, and PrintCatalog lists them in this order.
        /// </summary>
        private readonly IReadOnlyList<Type> _items;
        /// <summary>
        /// Kind types taken from the plugin's ExportKind attributes. PrintCatalog and PrintServices
        /// walk them in this order.
        /// </summary>
        private readonly IReadOnlyList<Type> _kinds;
        /// <summary>
        /// Registry filled once by every exported IProcessServiceBuilder. All later service lookups
        /// go through it by kind.
        /// </summary>
        private readonly ProcessServiceRegistry _services = new ProcessServiceRegistry();
        private readonly SystemApiBackEnd _backEnd = new SystemApiBackEnd("xnet");
        private readonly DiscoveryContext _discovery;
        /// <summary>
        /// Top-level contents keyed by alias. Resolve reads its first path part from this map and
        /// AddToSystem rejects duplicates against it. Content made by discovery lands here under
        /// its unique name.
        /// </summary>
        private readonly Dictionary<string, SystemModelContent> _system = new Dictionary<string, SystemModelContent>();
        /// <summary>
        /// Contents added but not yet deployed. Deploy puts a Creation change in front of their
        /// modifications, and Discover removes the content a resource lands on.
        /// </summary>
        private readonly HashSet<ISystemModelContent> _pendingCreations = new HashSet<ISystemModelContent>();
        /// <summary>
        /// PropertyModification changes queued per content by Choose, in the order made, until
        /// Deploy sends and clears them.
        /// </summary>
        private readonly Dictionary<ISystemModelContent, List<ResourceChangeDescriptor>> _pendingModifications = new Dictionary<ISystemModelContent, List<ResourceChangeDescriptor>>();
        /// <summary>
        /// Message set by CreateDiscoveredContent while creation services run. Discover reads it to
        /// report a creation instead of an association.
        /// </summary>
        private string _created;

        /// <summary>
        /// Initializes a new instance of the <see cref="Host"/> class, loading the plugin and
        /// running its service builders; the host prints to <paramref name="output"/>.
        /// </summary>
        public Host(TextWriter output)
        {
            _out = output;
            _plugin = Assembly.Load(PluginAssemblyName);
            _container = new CompositionContainer(new AssemblyCatalog(_plugin));
            // Kinds are registered with KindInfo before items are added and services built, so the
            // later KindInfo.Get calls in PrintCatalog and PrintServices find them.
            _kinds = Exported<ExportKindAttribute>().Select(export => export.KindType).ToList();
            foreach (var kind in _kinds)
            {
                KindInfo.Register(kind);
            }

            _items = _catalog.AddItemsOf(_plugin);
            // Every exported builder adds its services to the one shared registry.
            foreach (var builder in _container.GetExportedValues<IProcessServiceBuilder>())
            {
                builder.Build(_services);
            }

            // The context calls back into CreateDiscoveredContent, so any content a creation
            // service makes goes through AddToSystem and sets _created.
            _discovery = new DiscoveryContext(CreateDiscoveredContent);
        }

        /// <summary>Runs every line of <paramref name="script"/>.</summary>
        public void Run(TextReader script)
        {
            string line;
            // Reads until ReadLine returns null at end of input. A failing line does not stop the
            // script, because Execute catches its exception.
            while ((line = script.ReadLine()) != null)
            {
                Execute(line);
            }
        }

        /// <summary>Runs one command line: echoes it, then prints its result or one error line.</summary>
        public void Execute(string line)
        {
            // Split keeps double-quoted text together, so a label with spaces such as "Bit Rate"
            // arrives as one word.
            var words = Split(line);
            // Blank lines and lines whose first word starts with # are skipped without being
            // echoed.
            if (words.Count == 0 || words[0].StartsWith("#", StringComparison.Ordinal))
            {
                return;
            }

            _out.WriteLine("> " + line.Trim());
            try
            {
                // Every command except discover checks its exact word count through Expect first.
                // Discover checks its own words, since it takes any number of properties.
                switch (words[0])
                {
                    case "catalog": Expect(words, 1, "catalog"); PrintCatalog(); break;
                    case "services": Expect(words, 1, "services"); PrintServices(); break;
                    case "add": Expect(words, 3, "add ITEM ALIAS"); Add(words[1], words[2]); break;
                    case "discover": Discover(words); break;
                    case "pane": Expect(words, 2, "pane PATH"); PrintPane(Resolve(words[1])); break;
                    case "choose": Expect(words, 4, "choose PATH LABEL CHOICE"); Choose(Resolve(words[1]), words[2], words[3]); break;
                    case "deploy": Expect(words, 2, "deploy PATH"); Deploy(Resolve(words[1])); break;
                    default: throw new InvalidOperationException($"unknown command '{words[0]}'");
                }
            }
            catch (Exception e)
            {
                // Any exception, usage errors included, becomes one "error:" line, and the script
                // goes on with the next line.
                _out.WriteLine("error: " + e.Message);
            }
        }

        /// <summary>Finds the content at <paramref name="path"/>: an alias, optionally followed by /CONNECTOR.</summary>
        public SystemModelContent Resolve(string path)
        {
            // A path is ALIAS or ALIAS/NAME. More parts than that, or an unknown alias, throws.
            var parts = path.Split('/');
            SystemModelContent content;
            if (parts.Length > 2 || !_system.TryGetValue(parts[0], out content))
            {
                throw new InvalidOperationException($"no content at '{path}'");
            }

            // The ?? binds only to the second branch. For "dev/Port1" the search skips dev itself
            // and returns the first descendant named Port1 in SelfAndDescendantContent order,
            // throwing when there is none.
            return parts.Length == 1 ? content : content.SelfAndDescendantContent.Skip(1).OfType<SystemModelContent>().FirstOrDefault(c => c.Name == parts[1])
                ?? throw new InvalidOperationException($"no content at '{path}'");
        }

        /// <summary>Runs one change of <paramref name="change"/>'s content through the resource change service of its kind and describes the result.</summary>
        public string Deploy(ResourceChangeDescriptor change)
        {
            // The service is looked up by the kind of the change's content. A missing service
            // yields a message, not an error.
            var service = _services.GetService<SystemApiResourceChangeService>(change.Content.Kind);
            if (service == null)
            {
                return $"{change.Mode}: {change.Content.Kind.Name} has no resource change service";
            }

            // Modes the service does not deploy are reported rather than applied.
            if (!service.Deploys(change.Mode))
            {
                return $"{change.Mode}: not deployed";
            }

            // The service writes what it would send into a fresh bag. The back end is passed both
            // as the back end and as the fourth argument.
            var bag = new PropertyBag();
            service.ApplyChange(_backEnd, change, bag, _backEnd);
            // Values are formatted with the invariant culture, so a change that writes nothing
            // prints as "Creation: empty bag".
            var sent = string.Join(", ", bag.Properties.Select(p => $"{p.Tag} = {Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
            return $"{change.Mode}: {(sent.Length == 0 ? "empty bag" : sent)}";
        }

        private void PrintCatalog()
        {
            _out.WriteLine("kinds");
            foreach (var kind in _kinds.Select(KindInfo.Get))
            {
                // The base kind prints empty when it is null.
                _out.WriteLine($"  {kind.Name} : {kind.BaseKind?.Name}");
            }

            _out.WriteLine("namespace schemas");
            foreach (var schema in _container.GetExportedValues<NamespaceSchema>())
            {
                // LayerName is read by reflection, so a schema type without that property prints
                // an empty layer.
                var layer = schema.GetType().GetProperty("LayerName")?.GetValue(schema);
                _out.WriteLine($"  {schema.NamespaceName} version {schema.Version}, oldest compatible {schema.OldestCompatibleVersion}, feature set \"{schema.FeatureSetName}\", layer {layer}");
            }

            // Each plugin type marked ExportSymbols is instantiated through its parameterless
            // constructor, and each of its symbols' defaults is serialized.
            foreach (var type in _plugin.GetTypes().Where(t => t.GetCustomAttribute<ExportSymbolsAttribute>() != null))
            {
                _out.WriteLine($"symbols {type.GetCustomAttribute<ExportSymbolsAttribute>().NamespaceName} ({type.Name})");
                foreach (var symbol in ((SymbolsExport)Activator.CreateInstance(type)).Symbols)
                {
                    _out.WriteLine($"  {symbol.Name.LocalName} default {symbol.Serializer.Serialize(symbol.DefaultValueObject)}");
                }
            }

            _out.WriteLine($"items ({_items.Count})");
            foreach (var item in _items)
            {
                // Every item line starts with the local name, the kind and the access modifier
                // from its ExportItemToCatalog attribute.
                var line = new StringBuilder($"  {Catalog.GetName(item).LocalName}: {Catalog.GetKind(item).Name}, {item.GetCustomAttribute<ExportItemToCatalogAttribute>().AccessModifier}");
                var hardware = item.GetCustomAttribute<WithHardwareIdentifierMetadataAttribute>()?.HardwareIdentifier;
                var module = item.GetCustomAttribute<WithModuleMetadataAttribute>();
                var accessory = item.GetCustomAttribute<WithAccessoryMetadataAttribute>();
                var connector = item.GetCustomAttribute<WithConnectorMetadataAttribute>();
                // Each optional metadata attribute adds its clause only when the item carries it.
                line.Append(hardware == null ? string.Empty : $", hardware {hardware.BusType}/{hardware.VendorId}/{hardware.ProductId}");
                line.Append(module == null ? string.Empty : $", module in {Catalog.GetName(module.SlotConnectorItem).LocalName} width {module.SlotWidth} offset {module.SlotOffset}");
                line.Append(accessory == null ? string.Empty : $", accessory \"{accessory.AccessoryType}\"");
                line.Append(connector == null ? string.Empty : $", connector with {KindInfo.Get(connector.PortKind).Name}");
                _out.WriteLine(line);
                // The addendum is the first plugin type marked AddMetadataToCatalog that
                // implements ICatalogMetadataAddendum closed over this exact item type.
                var addendum = _plugin.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<AddMetadataToCatalogAttribute>() != null
                    && t.GetInterfaces().Contains(typeof(ICatalogMetadataAddendum<>).MakeGenericType(item)));
                if (addendum != null)
                {
                    PrintDisplayInfo(addendum);
                }
            }
        }

        private void PrintDisplayInfo(Type addendum)
        {
            var display = addendum.GetCustomAttribute<WithPaletteDisplayInfoMetadataAttribute>();
            // The icons attribute may be absent, which leaves its three paths null.
            var icons = addendum.GetCustomAttribute<WithDiagramIconsMetadataAttribute>();
            _out.WriteLine($"    display \"{DisplayedName(display)}\" ({display.DisplayedNameEntryName}), weight {display.Weight.ToString(CultureInfo.InvariantCulture)}, palette {string.Join(" | ", display.ParentCategories.Select(CategoryChain))}");
            var paths = new[] { ("small", display.SmallIconPath), ("palette", display.PaletteIconPath), ("search", icons?.SearchIconPath), ("parts view", icons?.PartsViewIconPath), ("icon view", icons?.IconViewIconPath) };
            // Null paths are dropped, and paths shared by several roles are grouped so each is
            // checked once. If small and palette use the same path, one line lists "small,
            // palette".
            foreach (var icon in paths.Where(p => p.Item2 != null).GroupBy(p => p.Item2, p => p.Item1))
            {
                // The manifest resource name is the text after ";component/" in the icon path. It
                // is then looked up among the plugin's manifest resources.
                var resource = icon.Key.Substring(icon.Key.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
                var found = _plugin.GetManifestResourceNames().Contains(resource);
                _out.WriteLine($"    icon {icon.Key} ({string.Join(", ", icon)}): {(found ? "in assembly" : "missing")}");
            }
        }

        private string CategoryChain(Type category)
        {
            var display = category.GetCustomAttribute<WithPaletteDisplayInfoMetadataAttribute>();
            // Each category type keeps its XName in a public static field called Name.
            var name = ((XName)category.GetField("Name").GetValue(null)).LocalName;
            // Recurses through ParentCategory until a category without display info, which
            // contributes its bare name. A root R with child C gives R > C "Label".
            return display == null ? name : $"{CategoryChain(display.ParentCategory)} > {name} \"{DisplayedName(display)}\"";
        }

        private static string DisplayedName(WithPaletteDisplayInfoMetadataAttribute display)
        {
            var assembly = display.OwnerType.Assembly;
            // The owner's assembly must hold exactly one resource ending in ".resources", since
            // Single throws otherwise. Its base name without that suffix, for example X.Strings
            // from X.Strings.resources, feeds the ResourceManager.
            var resources = assembly.GetManifestResourceNames().Single(name => name.EndsWith(".resources", StringComparison.Ordinal));
            return new ResourceManager(resources.Substring(0, resources.Length - ".resources".Length), assembly).GetString(display.DisplayedNameEntryName);
        }

        private void PrintServices()
        {
            // Maps each service instance to the kind it was first printed under, so a later kind
            // that shares the instance can point back to it.
            var printed = new Dictionary<object, KindName>();
            foreach (var kind in _kinds.Select(KindInfo.Get))
            {
                _out.WriteLine(kind.Name);
                foreach (var pair in _services.GetServices(kind))
                {
                    var line = $"  {pair.Key.Name}: {pair.Value.GetType().Name}";
                    var connect = pair.Value as ICanPhysicallyConnectService;
                    var driver = pair.Value as IHardwareDriverService;
                    line += connect == null ? string.Empty : $", connectable kinds {string.Join(", ", connect.ConnectableKinds.Select(k => k.Name))}, multiple connections {(connect.AllowsMultipleConnections ? "allowed" : "not allowed")}";
                    line += driver == null ? string.Empty : string.Concat(driver.Packages.Select(p => $", driver {p.Id} \"{p.DisplayName}\" {(p.IsRequired ? "required" : "optional")}, minimum version {p.MinimumRequiredVersion}"));
                    KindName first;
                    // On a repeat, first already holds the original kind, and the assignment below
                    // keeps it. With one instance under kinds A then B, B's line ends "(same
                    // instance as for A)".
                    line += printed.TryGetValue(pair.Value, out first) ? $" (same instance as for {first})" : string.Empty;
                    printed[pair.Value] = first ?? kind.Name;
                    _out.WriteLine(line);
                }
            }
        }

        private void Add(string item, string alias)
        {
            // The first item whose catalog name has this local part wins.
            var itemType = _items.FirstOrDefault(t => Catalog.GetName(t).LocalName == item) ?? throw new InvalidOperationException($"no catalog item '{item}'");
            var content = AddToSystem(Catalog.GetName(itemType), alias);
            // The new content and every descendant are marked for creation. Deploy checks the
            // exact content it is given, so each one gets its own Creation change.
            _pendingCreations.UnionWith(content.SelfAndDescendantContent);
            PrintTree(content, "");
        }

        private SystemModelContent AddToSystem(XName item, string alias)
        {
            // The duplicate check comes before Build, so nothing is built for a repeated alias.
            if (_system.ContainsKey(alias))
            {
                throw new InvalidOperationException($"'{alias}' is already in the system");
            }

            // A new content is built on every call, then named after the alias that Resolve uses
            // to find it.
            var content = _catalog.Build(item);
            content.Name = alias;
            _system[alias] = content;
            return content;
        }

        private void PrintTree(SystemModelContent content, string indent)
        {
            // The direction clause appears only when the content has a direction.
            _out.WriteLine($"{indent}{content.Name} \"{content.DisplayName}\" {content.Kind.Name}{(content.Direction == null ? string.Empty : $", direction {content.Direction}")}");
            PrintValues(content, indent + "  ");
            foreach (var slot in content.SlotConnectors)
            {
                _out.WriteLine($"{indent}  slot connector {slot.Name} for {slot.DefinitionName.LocalName}");
            }

            foreach (var slot in content.AccessorySlots)
            {
                _out.WriteLine($"{indent}  accessory slot {slot.Index} {slot.Name} accepts {string.Join(", ", slot.AcceptedTypes.Select(t => $"\"{t}\""))}, caption {slot.Caption}");
            }

            // Children are indented by two more spaces at each level.
            foreach (SystemModelContent child in content.Subprocesses)
            {
                PrintTree(child, indent + "  ");
            }
        }

        private void PrintValues(SystemModelContent content, string indent)
        {
            foreach (var pair in content.Values)
            {
                // Each value is written with its own symbol's serializer.
                _out.WriteLine($"{indent}{pair.Key.Name.LocalName} = {pair.Key.Serializer.Serialize(pair.Value)}");
            }
        }

        private void Discover(IReadOnlyList<string> words)
        {
            if (words.Count < 2)
            {
                throw new InvalidOperationException("usage: discover PATH TAG=VALUE ...");
            }

            var target = Resolve(words[1]);
            // "remote=" words are taken out before parsing, and only the exact word remote=true is
            // accepted. All other words go to ParseBag.
            var remote = words.Skip(2).Where(word => word.StartsWith("remote=", StringComparison.Ordinal)).ToList();
            var wrong = remote.FirstOrDefault(word => word != "remote=true");
            if (wrong != null)
            {
                throw new InvalidOperationException($"'{wrong}' is not remote=true");
            }

            var bag = ParseBag(words.Skip(2).Except(remote));
            SystemModelContent landed;
            if (bag.ContainsProperty(TransceiverCableTag))
            {
                // The bag is reported as a resource, together with the resource the discovery
                // context already ties to the target.
                var resource = _backEnd.Report(bag, _discovery.GetResourceForContent(target));
                // Cleared so that a message left by an earlier discover is not printed again.
                _created = null;
                // Only creation services whose SupportedTags metadata includes the back end's
                // expert tag take part. They run heaviest first, services without a weight count
                // as zero, and OrderByDescending keeps export order for ties.
                var services = _container.GetExports<IDiscoveryCreationService<ISystemApiBackEnd>, IDictionary<string, object>>()
                    .Where(export => ((IEnumerable<string>)export.Metadata["SupportedTags"]).Contains(_backEnd.ExpertTag))
                    .Select(export => export.Value)
                    .OrderByDescending(service => (service as IWeightedService)?.GetWeight<ISystemApiBackEnd>() ?? 0);
                foreach (var service in services)
                {
                    // Every matching service is offered the resource. Afterwards the context tells
                    // which content, if any, the resource joined.
                    service.CreateContentForResource(_backEnd, resource, _discovery);
                }

                landed = (SystemModelContent)_discovery.GetAssociatedContentForResource(resource);
                // There are three outcomes: no content means ignored, a callback during the
                // services means created, otherwise associated.
                _out.WriteLine(landed == null ? "ignored: the resource joined no content" : _created ?? $"associated with {PathOf(landed)}");
            }
            else
            {
                landed = target;
                // Without the cable tag the resource is tied directly to the target, under the
                // unique name taken from the bag.
                _discovery.AssociateResourceWithExistingContent(_backEnd.Report(bag, null), landed, bag.GetDiscoveryAddressItemUniqueName());
                _out.WriteLine($"associated with {PathOf(landed)}");
            }

            if (landed == null)
            {
                return;
            }

            if (remote.Count > 0)
            {
                // The remote flag is set on the topmost ancestor of the content the resource
                // landed on.
                Root(landed).SetValue(DiscoverySymbols.IsRemoteSystem, true);
            }

            // Content a resource has landed on no longer counts as pending creation, so a later
            // deploy sends it no Creation change.
            _pendingCreations.Remove(landed);
            var changeService = _services.GetService<SystemApiResourceChangeService>(landed.Kind);
            if (changeService == null)
            {
                _out.WriteLine($"  {landed.Kind.Name} has no resource change service: values kept");
            }
            else
            {
                // The change service updates the discovery content from the bag. Without such a
                // service the values already there stay as they are.
                changeService.UpdateContent(_backEnd, landed.DiscoveryContent, bag, _discovery);
            }

            PrintValues(landed.DiscoveryContent, "  ");
        }

        private SystemModelContent CreateDiscoveredContent(XName item, string uniqueName)
        {
            // The unique name becomes the alias, so a name already in the system throws through
            // AddToSystem.
            var content = AddToSystem(item, uniqueName);
            _created = $"created {item.LocalName} as {uniqueName}";
            return content;
        }

        private static SystemModelContent Root(SystemModelContent content)
        {
            return content.Parent == null ? content : Root((SystemModelContent)content.Parent);
        }

        private string PathOf(SystemModelContent content)
        {
            // Walks up the parents, so child Port1 of alias dev gives "dev/Port1", the form
            // Resolve accepts for one level.
            return content.Parent == null ? content.Name : $"{PathOf((SystemModelContent)content.Parent)}/{content.Name}";
        }

        private static PropertyBag ParseBag(IEnumerable<string> properties)
        {
            var bag = new PropertyBag();
            foreach (var property in properties)
            {
                var equals = property.IndexOf('=');
                var key = equals < 0 ? property : property.Substring(0, equals);
                // Without '=', equals is -1 and text becomes the whole word, but the check below
                // throws for that case anyway.
                var text = property.Substring(equals + 1);
                var typed = key.Split(':');
                AttributeTag named;
                // Rejects a word with no '=', a key that is neither TAG:TYPE nor a named key, and
                // an empty serial.
                if (equals < 0 || (typed.Length != 2 && !NamedTags.ContainsKey(key)) || (key == "serial" && text.Length == 0))
                {
                    throw new InvalidOperationException($"'{property}' is not TAG:TYPE=VALUE, slot=N, name=TEXT, serial=TEXT or remote=true");
                }

                if (NamedTags.TryGetValue(key, out named))
                {
                    // "slot=3" sets SlotNumber to the int 3. Name and serial values are stored as
                    // strings.
                    bag[named] = key == "slot" ? (object)int.Parse(text, CultureInfo.InvariantCulture) : text;
                    continue;
                }

                // The tag is read as hex after every "0x" is removed, so "1F:int=-2" sets tag 0x1F
                // to the int -2.
                var tag = new AttributeTag(uint.Parse(typed[0].Replace("0x", string.Empty), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                switch (typed[1])
                {
                    case "uint": bag[tag] = uint.Parse(text, CultureInfo.InvariantCulture); break;
                    case "int": bag[tag] = int.Parse(text, CultureInfo.InvariantCulture); break;
                    case "string": bag[tag] = text; break;
                    default: throw new InvalidOperationException($"unknown type '{typed[1]}' (uint, int or string)");
                }
            }

            return bag;
        }

        private CommandContentService ContentService(SystemModelContent content)
        {
            // A kind without this service throws, and Execute turns that into an error line.
            return _services.GetService<CommandContentService>(content.Kind)
                ?? throw new InvalidOperationException($"{content.Kind.Name} has no command content service");
        }

        private IReadOnlyList<PaneGroup> BuildPane(SystemModelContent content)
        {
            // A fresh context is made on every call, so each pane and Choose call works with newly
            // created commands.
            var context = new CommandPresentationContext();
            ContentService(content).CreateConfigurationPaneCommandContent(context, content);
            return context.Groups;
        }

        private void PrintPane(SystemModelContent content)
        {
            var selection = new IViewModel[] { new ContentViewModel(content) };
            foreach (var group in BuildPane(content))
            {
                _out.WriteLine(group.Group.LabelTitle + (group.LayoutFactory == null ? string.Empty : $" ({group.LayoutFactory.Name})"));
                foreach (var pair in group.Commands)
                {
                    _out.WriteLine($"  {pair.Key.LabelTitle} [{pair.Value.Name}]: {Show(pair.Key, pair.Value, selection)}");
                }
            }

            // Alias settings are asked for the discovery content when there is one, otherwise for
            // the content itself.
            var settings = ContentService(content).GetHardwareAliasSettings(content.DiscoveryContent ?? content);
            var choices = settings.ChoiceCommandParameter;
            _out.WriteLine($"alias \"{settings.Label}\": {settings.DisplayType}"
                + (choices == null ? string.Empty : $", choices {string.Join(", ", choices.Choices.Select(c => c.Label))}; selected {choices.SelectedChoice?.Label ?? "none"}"));
        }

        private static string Show(ICommandEx command, ICommandVisualFactory visual, IViewModel[] selection)
        {
            // A combo box gets a choice parameter that CanExecute fills. Every other control gets
            // a text parameter: static text prints that text, and anything else prints only
            // whether the command is enabled.
            if (visual == ChoiceComboBoxFactory.ForConfigurationPane)
            {
                var choices = new ChoiceCommandParameter();
                command.CanExecute(choices, selection, null, new DocumentEditSite());
                return $"choices {string.Join(", ", choices.Choices.Select(c => c.Label))}; chosen {choices.SelectedChoice?.Label ?? "none"}";
            }

            var text = new TextCommandParameter();
            var enabled = command.CanExecute(text, selection, null, new DocumentEditSite());
            return visual == StaticTextFactory.ForConfigurationPane ? text.Text : enabled ? "enabled" : "disabled";
        }

        private void Choose(SystemModelContent content, string label, string choice)
        {
            // Takes the first command across all groups with this label. When none matches, the
            // default pair's Key is null.
            var entry = BuildPane(content).SelectMany(group => group.Commands).FirstOrDefault(pair => pair.Key.LabelTitle == label);
            if (entry.Key == null || entry.Value != ChoiceComboBoxFactory.ForConfigurationPane)
            {
                throw new InvalidOperationException(entry.Key == null ? $"the pane has no command '{label}'" : $"'{label}' is shown as {entry.Value.Name}, not a combo box");
            }

            var selection = new IViewModel[] { new ContentViewModel(content) };
            var parameter = new ChoiceCommandParameter();
            var site = new DocumentEditSite();
            // CanExecute has to run first, because Choices stays null until it fills the
            // parameter.
            entry.Key.CanExecute(parameter, selection, null, site);
            parameter.SelectedChoice = parameter.Choices.FirstOrDefault(c => c.Label == choice)
                ?? throw new InvalidOperationException($"'{label}' offers no choice '{choice}'");
            // Runs with the same parameter, selection and site used by CanExecute, so the site
            // collects the edits made.
            entry.Key.Execute(parameter, selection, null, site);
            // Each edit becomes its own PropertyModification holding just that symbol and value.
            // It is queued under the chosen content, whatever content the edit names.
            foreach (var edit in site.Edits)
            {
                var values = new Dictionary<DynamicPropertySymbol, object> { { edit.Symbol, edit.Value } };
                Pending(content).Add(new ResourceChangeDescriptor(content, ResourceChangeMode.PropertyModification, values));
                var live = (SystemModelContent)edit.Content;
                // The printed value is read back from the edited content, showing what it now
                // holds.
                _out.WriteLine($"{edit.Symbol.Name.LocalName} = {edit.Symbol.Serializer.Serialize(live.Values[edit.Symbol])}");
            }
        }

        private List<ResourceChangeDescriptor> Pending(ISystemModelContent content)
        {
            List<ResourceChangeDescriptor> changes;
            if (!_pendingModifications.TryGetValue(content, out changes))
            {
                // The list is created on first use, so even Deploy's lookup adds an empty entry,
                // which Deploy then removes.
                _pendingModifications[content] = changes = new List<ResourceChangeDescriptor>();
            }

            return changes;
        }

        private void Deploy(SystemModelContent content)
        {
            // A pending creation sends a Creation change with the content's current values first,
            // followed by the queued modifications in the order Choose recorded them.
            var changes = _pendingCreations.Contains(content)
                ? new[] { new ResourceChangeDescriptor(content, ResourceChangeMode.Creation, content.Values) }.Concat(Pending(content)).ToList()
                : Pending(content).ToList();
            // Each change goes through Deploy(change), one result per line.
            _out.WriteLine(changes.Count == 0 ? "nothing pending" : string.Join(Environment.NewLine, changes.Select(Deploy)));
            // Both pending states are cleared once every change has been described, including
            // changes reported as not deployed.
            _pendingCreations.Remove(content);
            _pendingModifications.Remove(content);
        }

        private IEnumerable<T> Exported<T>() where T : Attribute
        {
            // Types without attribute T are skipped.
            return _plugin.GetTypes().Select(t => t.GetCustomAttribute<T>()).Where(attribute => attribute != null);
        }

        private static void Expect(IReadOnlyList<string> words, int count, string usage)
        {
            // The count includes the command word, so "add X" has two words where add expects
            // three.
            if (words.Count != count)
            {
                throw new InvalidOperationException("usage: " + usage);
            }
        }

        private static List<string> Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            var quoted = false;
            // The extra space at the end flushes the last word.
            foreach (var c in line + " ")
            {
                if (c == '"')
                {
                    // Quote marks toggle quoting and are dropped. A bare "" adds nothing, because
                    // an empty word is never added.
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                }
                else
                {
                    word.Append(c);
                }
            }

            return words;
        }
    }
}
