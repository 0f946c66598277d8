/*
 * Drives the plugin's host with scripted text commands and checks the transcript it prints. Each
 * test passes command lines to Run, which executes them in order in one Host, so later commands
 * see the state earlier ones left behind: placed items, discovered resources and chosen values.
 * Commands that fail print an error and do not stop the script. Assertions match exact fragments
 * of the echoed transcript, and After narrows the text to the latest run of a repeated command.
 * The final test calls Execute, Resolve and Deploy on a Host directly, without a script.
 */
using System.IO;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using Xunit;

namespace XnetPlugin.Tests
{
    /// <summary>
    /// Runs the jobs of the plugin through the example host, as a script would.
    /// </summary>
    public class HostTests
    {
        /// <summary>
        /// A discover line for the first Ethernet connector of a module in PXI1Slot2, naming the
        /// resource ENET1 and carrying values in TAG:TYPE=VALUE form. It only joins a port once a
        /// module with that port has been placed in PXI1Slot2, so tests add that module first.
        /// </summary>
        private const string DiscoverEthernetPort = "discover PXI1Slot2/AEPort1 name=ENET1 0x0A015000:string=eth3 0x0A016000:string=Intel "
            + "0x0A011000:string=00:80:2F:00:00:01 0x0A014000:string=169.254.10.2 0x0A00F000:uint=1 0x0A010000:uint=0 0x0A019000:uint=2 "
            + "0x0A017000:uint=1 0x0A006001:uint=3 0x0100B000:int=1 0x0A008000:string=ENET1,ENET2*";

        /// <summary>
        /// Discover line for PXI1Slot3/CANHSPort1 named CAN1, in the same TAG:TYPE=VALUE form; it
        /// needs a module with that port already placed in PXI1Slot3.
        /// </summary>
        private const string DiscoverCanPort = "discover PXI1Slot3/CANHSPort1 name=CAN1 0x0100B000:int=1 0x0A006001:uint=0 0x0A005001:uint=1 0x0A008000:string=CAN1,CAN2*";

        /// <summary>
        /// Builds a fresh Host for every call, so tests share no state, and feeds it all lines at
        /// once as one newline-joined script.
        /// </summary>
        private static string Run(params string[] lines)
        {
            var output = new StringWriter();
            new XnetHost.Host(output).Run(new StringReader(string.Join("\n", lines)));
            // Newlines written by the host may be "\r\n", so they are folded to "\n" and the
            // expected strings can use "\n" alone.
            return output.ToString().Replace("\r\n", "\n");
        }

        /// <summary>
        /// Returns the transcript from the last "&gt; command" echo to the end, so a check sees
        /// only the latest run of that command and whatever follows. If the command was never
        /// echoed, LastIndexOf gives -1 and Substring throws, failing the test.
        /// </summary>
        private static string After(string output, string command)
        {
            return output.Substring(output.LastIndexOf("> " + command, System.StringComparison.Ordinal));
        }

        [Fact]
        public void CatalogShowsDisplayInfoFromResourcesWithIconsInTheAssembly()
        {
            var output = Run("catalog");

            // The first assertion checks the item count in the catalog header. The second checks
            // one item's full three-line block, including that its icon resource resolves inside
            // the assembly.
            Assert.Contains("items (38)", output);
            Assert.Contains("  NIPXI8512: XNET.XNETPXIModule, Public, hardware 1/4243/29610, module in PxiHybridConnector width 1 offset 0\n"
                + "    display \"NI PXI-8512\" (NI_PXI8512), weight 0.02, palette PxiVehicleCommunicationBuses > XNETPXIPalette \"NI-XNET DAQmx\"\n"
                + "    icon pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/XNETModule_16x16.xml (small, palette, search, parts view, icon view): in assembly", output);
            Assert.Contains("palette DesktopVehicleCommunicationBuses > XNETDesktopPalette \"NI-XNET DAQmx\"", output);
            Assert.Contains("palette CSeriesVehicleCommunicationBuses > XNETCSeriesPalette \"NI-XNET DAQmx\"", output);
            // No catalog entry may report a missing resource or icon.
            Assert.DoesNotContain("missing", output);
        }

        [Fact]
        public void CatalogShowsNamespaceSchemasAndSymbolDefaults()
        {
            var output = Run("catalog");

            Assert.Contains("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel version 5.1.0f0, oldest compatible 5.1.0f0, feature set \"NI-XNET SD Plugin-SystemModel\"", output);
            Assert.Contains("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemDiagram version 5.1.0f0, oldest compatible 5.1.0f0, feature set \"NI-XNET SD Plugin-SystemDiagram\"", output);
            // Symbol defaults print two spaces of indent, one per line, in this order.
            Assert.Contains("  XNET_TransceiverType default HighSpeed\n  XNET_PortNumber default 1\n", output);
            // Kinds print with their base kind after a colon.
            Assert.Contains("  XNET.XNETPCIModule : DesktopModule", output);
        }

        [Fact]
        public void PlacingAProductBuildsItsModel()
        {
            var output = Run("add NIPXIe8523 PXI1Slot2");

            // Placing one product prints its properties, its slot connector and its child
            // connectors, each child one level deeper with its own properties and port.
            Assert.Contains("PXI1Slot2 \"NI PXIe-8523\" XNET.XNETPXIModule\n  SupportedResetModes = 0\n  SupportedSelfTestModes = 1\n"
                + "  XNET_EnetSupportsMultipleLinkSpeeds = true\n  XNET_EnetLinkSpeedConfigured = OneThousandMbs\n  XNET_EnetLinkSpeed = OneThousandMbs\n"
                + "  slot connector PXIeConnector for CompactPciePeripheralConnector\n"
                + "  AEPort1 \"Automotive Ethernet Port 1\" XNET.AutomotiveEthernetConnector\n    SupportsExport = true\n    Port \"AEPort\" XNET.AutomotiveEthernetPort\n", output);
            // A fourth Ethernet connector shows that the product gets every numbered port, not
            // just the first.
            Assert.Contains("  AEPort4 \"Automotive Ethernet Port 4\" XNET.AutomotiveEthernetConnector", output);
        }

        [Fact]
        public void ProductsNamingTheConnectorByKindGetSubD9Connectors()
        {
            var output = Run("add NIPCI8516_2 PCI1", "add NIPXI8511 PXI1Slot4");

            // Both the numbered LIN port of one product and the single low-speed CAN port of the
            // other come out as SubD9 connectors.
            Assert.Contains("  LINPort2 \"LIN Port 2\" XNET.SubD9Connector\n    SupportsExport = true\n    Port \"SubD9\" XNET.SubD9Port\n", output);
            Assert.Contains("  CANLSPort \"CAN Low Speed Port\" XNET.SubD9Connector\n    SupportsExport = true\n", output);
        }

        [Fact]
        public void PlacingRejectsUnknownItemsAndUsedAliases()
        {
            // NI0000 is not in the catalog, and Mod1 is taken by the first add, so only the first
            // command succeeds.
            var output = Run("add NI9860 Mod1", "add NI0000 Mod2", "add NI9862 Mod1", "frobnicate");

            Assert.Contains("accessory slot 2 Port2 accepts \"XNET Transceiver Cable\", caption Port2", output);
            Assert.Contains("> add NI0000 Mod2\nerror: no catalog item 'NI0000'\n", output);
            Assert.Contains("> add NI9862 Mod1\nerror: 'Mod1' is already in the system\n", output);
            // The unknown command runs last and its error closes the transcript, which shows that
            // the earlier errors did not stop the script.
            Assert.EndsWith("> frobnicate\nerror: unknown command 'frobnicate'\n", output);
        }

        [Fact]
        public void ServicesAreRegisteredPerKind()
        {
            var output = Run("services");

            // A service instance shared between kinds is reported as the same instance instead of
            // being listed twice.
            Assert.Contains("XNET.SubD9Connector\n"
                + "  IHardwareDriverService: SimpleHardwareDriverService, driver ni-xnet \"NI-XNET\" required, minimum version 19.1.0 (same instance as for XNET.XNETPXIModule)\n"
                + "  CommandContentService: XNETPortCommandContentService\n"
                + "  SystemApiResourceChangeService: XNETSystemApiResourceChangeService (same instance as for XNET.XNETDongle)\n", output);
            Assert.Contains("ICanPhysicallyConnectService: CanPhysicallyConnectService, connectable kinds XNET.SubD9Port", output);
            // Takes the services output after the XNET.XNETDongle header and cuts it at the first
            // mention of XNET.SubD9Port; no kind listed in that span may have a driver service.
            Assert.DoesNotContain("IHardwareDriverService", After(output, "services").Split("XNET.XNETDongle\n")[1].Split("XNET.SubD9Port")[0]);
        }

        [Fact]
        public void PortPaneShowsLiveValuesOnceDiscovered()
        {
            // The script shows the CAN port pane before and after discovery, tries a bad remote
            // value, marks the module remote, then shows the other port's pane.
            var output = Run("add NIPXI8512_2 PXI1Slot3", "pane PXI1Slot3/CANHSPort1", DiscoverCanPort, "pane PXI1Slot3/CANHSPort1",
                "discover PXI1Slot3 remote=maybe", "discover PXI1Slot3 name=PXI1Slot3 remote=true", "pane PXI1Slot3/CANHSPort2");

            // Before discovery every identity value is a placeholder, and the alias can only be
            // read.
            Assert.Contains("> pane PXI1Slot3/CANHSPort1\nIdentity\n  Serial number [static text]: Value not available\n"
                + "  Model name [static text]: NI PXI-8512 Port 2\n  Port Number [static text]: Value not available\n"
                + "  Protocol [static text]: Value not available\n  Type [static text]: Value not available\n"
                + "Advanced (collapsed wrap panel)\n  Find in live system [button]: disabled\n  Launch MAX [button]: enabled\n"
                + "alias \"Device Name\": ReadOnly\n", output);
            // Uses the second pane of CANHSPort1, which comes after the discover line, to check
            // the discovered values.
            Assert.Contains("  Port Number [static text]: 1\n  Protocol [static text]: CAN\n  Type [static text]: Low Speed\n", After(output, "pane PXI1Slot3/CANHSPort1"));
            // Once discovered, the alias offers the names from the interface list; the trailing
            // asterisk is not part of any choice.
            Assert.Contains("alias \"Device Name\": UseChoiceCommandParameter, choices CAN1, CAN2; selected CAN1\n", output);
            Assert.Contains("> discover PXI1Slot3 remote=maybe\nerror: 'remote=maybe' is not remote=true\n", output);
            // After the module is marked remote, the last pane ends with the read-only alias and
            // no launch button.
            Assert.EndsWith("  Find in live system [button]: disabled\nalias \"Device Name\": ReadOnly\n", output);
        }

        [Fact]
        public void TransceiverTypeShowsOnlyWhereTheParentSupportsItOrOnCanCables()
        {
            var output = Run("add NIPXI8516_2 PXI1Slot6", "pane PXI1Slot6/LINPort1",
                "add CANXS_XcvrCable Cable1", "pane Cable1", "add LIN_XcvrCable Cable2", "pane Cable2");

            // Splitting at the next "> add" keeps only the LINPort1 pane; that product gives the
            // port no Type row.
            Assert.DoesNotContain("Type", After(output, "pane PXI1Slot6/LINPort1").Split("> add")[0]);
            // A CAN transceiver cable shows Type even without a parent module, but it has no
            // serial number row.
            Assert.Contains("> pane Cable1\nIdentity\n  Port Number [static text]: Value not available\n"
                + "  Protocol [static text]: Value not available\n  Type [static text]: Value not available\nalias", output);
            Assert.DoesNotContain("Type", After(output, "pane Cable2"));
            Assert.DoesNotContain("Serial number", After(output, "pane Cable1"));
        }

        [Fact]
        public void EthernetPaneOffersChoicesOnceDiscoveredAndAChoiceLandsOnTheLiveContent()
        {
            var output = Run("add NIPXIe8523 PXI1Slot2", "pane PXI1Slot2/AEPort1", DiscoverEthernetPort, "pane PXI1Slot2/AEPort1",
                "choose PXI1Slot2/AEPort1 \"Port Mode\" Direct", "choose PXI1Slot2/AEPort1 \"Link Speed Configured\" 1000Base-T", "pane PXI1Slot2/AEPort1",
                "discover PXI1Slot2 name=PXI1Slot2 remote=true", "pane PXI1Slot2/AEPort2");

            // Before discovery the Ethernet-only rows are placeholders as well.
            Assert.Contains("  Port Mode [static text]: Value not available\n  Phy State [static text]: Value not available\n"
                + "  Link Speed Configured [static text]: Value not available\n  Port Number [static text]: Value not available\n", output);
            Assert.Contains("alias \"Interface Name\": ReadOnly\n", output);
            // After discovery, rows with several allowed values become combo boxes listing their
            // choices and the discovered value as chosen.
            Assert.Contains("  Adapter [static text]: eth3\n  Adapters [static text]: Intel\n  Mac Address [static text]: 00:80:2F:00:00:01\n"
                + "  IP Address [static text]: 169.254.10.2\n  Link Speed [static text]: 1000Base-T\n"
                + "  Port Mode [combo box]: choices Direct, Tap; chosen Tap\n  Phy State [combo box]: choices Master, Slave; chosen Slave\n"
                + "  Link Speed Configured [combo box]: choices 100Base-T, 1000Base-T; chosen 100Base-T\n"
                + "  Port Number [static text]: 1\n  Protocol [static text]: Ethernet\n", output);
            Assert.Contains("alias \"Interface Name\": UseChoiceCommandParameter, choices ENET1, ENET2; selected ENET1\n", output);
            // A choice echoes the property it wrote and the property's new value.
            Assert.Contains("\"Port Mode\" Direct\nXNET_EnetPortMode = Direct\n", output);
            Assert.Contains("1000Base-T\nXNET_EnetLinkSpeedConfigured = OneThousandMbs\n", output);
            // The third pane of AEPort1 shows the chosen Direct, not the discovered Tap.
            Assert.Contains("Port Mode [combo box]: choices Direct, Tap; chosen Direct\n", After(output, "pane PXI1Slot2/AEPort1"));
            Assert.Contains("  Launch MAX [button]: enabled\n", After(output, "pane PXI1Slot2/AEPort1"));
            // After the module is marked remote, the AEPort2 pane has no launch button.
            Assert.DoesNotContain("Launch MAX", After(output, "pane PXI1Slot2/AEPort2"));
        }

        [Fact]
        public void LinkSpeedConfiguredStaysTextOnAModuleWithOneLinkSpeed()
        {
            var output = Run("add NIPXIe8522 PXI1Slot2", DiscoverEthernetPort, "pane PXI1Slot2/AEPort1",
                "choose PXI1Slot2/AEPort1 \"Link Speed Configured\" 1000Base-T", "choose PXI1Slot2/AEPort1 \"Port Mode\" Sideways");

            // This module supports one link speed, so the configured speed stays static text even
            // after discovery.
            Assert.Contains("  Link Speed Configured [static text]: 100Base-T\n", output);
            // Choosing on a static text row is rejected by name.
            Assert.Contains("error: 'Link Speed Configured' is shown as static text, not a combo box\n", output);
            // A value outside the offered choices is rejected and ends the transcript.
            Assert.EndsWith("error: 'Port Mode' offers no choice 'Sideways'\n", output);
        }

        [Fact]
        public void DevicesShowAnEditableDeviceName()
        {
            var output = Run("add NIUSB8502 USB1", "pane USB1", "discover USB1 serial=", "discover USB1 name=USB1 serial=01A2B3C4", "pane USB1");

            // A device alias is editable, unlike the read-only port alias before discovery.
            Assert.Contains("> pane USB1\nIdentity\n  Serial number [static text]: Value not available\n  Model name [static text]: NI USB-8502\nalias \"Device Name\": Editable\n", output);
            // An empty serial value is rejected, and the error lists every accepted argument form.
            Assert.Contains("> discover USB1 serial=\nerror: 'serial=' is not TAG:TYPE=VALUE, slot=N, name=TEXT, serial=TEXT or remote=true\n", output);
            Assert.Contains("  Serial number [static text]: 01A2B3C4\n", After(output, "pane USB1"));
        }

        [Fact]
        public void CableIdsCreateTheirCablesAndOtherIdsAreIgnored()
        {
            // Three cable ids each create a cable named after the resource; the fourth id creates
            // nothing.
            var output = Run("add NI9860 Mod1", "discover Mod1 name=Mod1",
                "discover Mod1 name=CAN1 slot=1 0x0A00A000:uint=2", "discover Mod1 name=CAN2 slot=2 0x0A00A000:uint=4",
                "discover Mod1 name=LIN1 slot=2 0x0A00A000:uint=6", "discover Mod1 name=X slot=2 0x0A00A000:uint=9", "pane LIN1");

            Assert.Contains("created CANHS_XcvrCable as CAN1\n", output);
            Assert.Contains("created CANXS_XcvrCable as CAN2\n", output);
            Assert.Contains("created LIN_XcvrCable as LIN1\n", output);
            Assert.Contains("> discover Mod1 name=X slot=2 0x0A00A000:uint=9\nignored: the resource joined no content\n", output);
            // The module kind has no resource change service, so its discovered values are kept as
            // they are.
            Assert.Contains("  XNET.XNETcSeriesModule has no resource change service: values kept\n", output);
        }

        [Fact]
        public void StaticPortCableJoinsThePortOfItsSlot()
        {
            var output = Run("add NIPXI8512_2 PXI1Slot3", "discover PXI1Slot3 name=CAN2 slot=2 0x0A00A000:uint=13",
                "discover PXI1Slot3 name=PXI1Slot3", "discover PXI1Slot3 name=CAN2 slot=2 0x0A00A000:uint=13 0x0A005001:uint=1 0x0100B000:int=2",
                "add NIPXI8512 PXI1Slot7", "discover PXI1Slot7 name=PXI1Slot7", "discover PXI1Slot7 name=CAN7 slot=3 0x0A00A000:uint=13",
                "add NIPXIe8523 PXI1Slot2", "discover PXI1Slot2 name=PXI1Slot2", "discover PXI1Slot2 name=ENET4 slot=4 0x0A00A000:uint=13");

            // A port resource sent before the module itself was discovered joins nothing.
            Assert.Contains("> discover PXI1Slot3 name=CAN2 slot=2 0x0A00A000:uint=13\nignored: the resource joined no content\n", output);
            // After the module's own discover line, the same resource associates with the port at
            // slot 2 and its values land in properties.
            Assert.Contains("associated with PXI1Slot3/CANHSPort2\n  HardwareAlias = CAN2\n  XNET_TransceiverType = LowSpeed\n  XNET_PortNumber = 2\n", output);
            // A single-port product uses its unnumbered port for slot 3.
            Assert.Contains("associated with PXI1Slot7/CANHSPort\n", output);
            Assert.Contains("associated with PXI1Slot2/AEPort4\n", output);
        }

        [Fact]
        public void EveryTagOfTheBagLandsInItsProperty()
        {
            // EndsWith makes the association report the last output, with every value of the bag
            // listed in this order.
            var output = Run("add NIPXIe8523 PXI1Slot2", DiscoverEthernetPort);

            Assert.EndsWith("associated with PXI1Slot2/AEPort1\n  HardwareAlias = ENET1\n  XNET_interfaceList = ENET1,ENET2*\n"
                + "  XNET_Protocol = Ethernet\n  XNET_PortNumber = 1\n  XNET_EnetPortMode = Tap\n  XNET_EnetPhyState = Slave\n"
                + "  XNET_EnetIpV4Address = 169.254.10.2\n  XNET_EnetMacAddress = 00:80:2F:00:00:01\n  XNET_EnetOsAdapterName = eth3\n"
                + "  XNET_EnetOsAdapterDescription = Intel\n  XNET_EnetLinkSpeedConfigured = OneHundredMbs\n  XNET_EnetLinkSpeed = OneThousandMbs\n", output);
        }

        [Fact]
        public void DeployingSendsChosenValuesWithThePortPosition()
        {
            var output = Run("add NIPXIe8523 PXI1Slot2", DiscoverEthernetPort, "choose PXI1Slot2/AEPort1 \"Port Mode\" Direct",
                "deploy PXI1Slot2/AEPort1", "deploy PXI1Slot2/AEPort1", "add NIPXI8512_2 PXI1Slot4", "deploy PXI1Slot4/CANHSPort2",
                "add SubD9 Loose", "deploy Loose", "deploy Loose", "add CANHS_XcvrCable Cable1", "deploy Cable1");

            // The first deploy sends the chosen value along with the position value; the second
            // finds nothing left to send, so deploying clears the pending change.
            Assert.Contains("> deploy PXI1Slot2/AEPort1\nPropertyModification: 0x0A00F000 = 0, 0x0100B000 = 1\n> deploy PXI1Slot2/AEPort1\nnothing pending\n", output);
            // A placed port that was never discovered deploys as a creation whose bag holds only
            // its position, 2 for CANHSPort2.
            Assert.Contains("> deploy PXI1Slot4/CANHSPort2\nCreation: 0x0100B000 = 2\n", output);
            // Neither deploy of the loose connector reports nothing pending.
            Assert.DoesNotContain("> deploy Loose\nnothing pending", output);
            // A placed cable deploys as a creation with nothing in its bag.
            Assert.EndsWith("> deploy Cable1\nCreation: empty bag\n", output);
        }

        [Fact]
        public void DeletionsAreNotDeployed()
        {
            var host = new XnetHost.Host(new StringWriter());
            host.Execute("add NIPXI8512_2 PXI1Slot4");
            // Resolve looks up a placed element by its path, the same form the scripts use.
            var port = host.Resolve("PXI1Slot4/CANHSPort1");

            // Builds a deletion from the port's current values and passes it straight to Deploy,
            // since no script command creates a deletion.
            var result = host.Deploy(new ResourceChangeDescriptor(port, ResourceChangeMode.Deletion, port.Values));

            Assert.Equal("Deletion: not deployed", result);
        }
    }
}
