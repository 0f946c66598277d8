/*
 * Turns discovered XNET transceiver cable resources into system model content. A cable type id is
 * read from each resource's property bag. Ids found in a table built by the constructor get new
 * content of the mapped catalog item. The static-port id is instead attached to an existing
 * connector on the content of the resource's link parent. Resources without the id are ignored, as
 * are ids that are neither mapped nor the static-port id.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.XNET.Internal;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This service adds support for XNET Transceiver cables.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SupportedTags", new[] {SysAPIExpert})]
    internal sealed class XNETDongleDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>, IWeightedService
    {
        // Tag under which the service is exported; SupportedTags returns this same single tag.
        private const string SysAPIExpert = "xnet";

        // Cable type id that gets no new content; a resource with this id is matched to a port
        // that already exists on its parent.
        private const int StaticPortDongleID = 13;

        // Maps cable type ids to catalog item names; the constructor fills it, so it is ready
        // before any discovery call.
        private Dictionary<int, XName> _xnetDongleDictionary;
        private readonly AttributeTag _dongleID = XNETSystemAPITags.TransceiverCableType;

        public XNETDongleDiscoveryCreationService()
        {
            BuildDongleDictionary();
        }

        public IEnumerable<string> SupportedTags => new[] { SysAPIExpert };

        public double GetWeight<T>()
        {
            return 0.6;
        }

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            if (bag == null || !bag.ContainsProperty(_dongleID))
                return;

            // The default 0 matches no table entry and not the static-port id, so it leads to no
            // content.
            var dongleId = (int)bag.GetPropertyOrDefault(_dongleID, 0);
            XName dongleXName = null;
            if (_xnetDongleDictionary.TryGetValue(dongleId, out dongleXName))
            {
                // A mapped id such as 2 creates new content of the CANHS_XcvrCable item under the
                // resource's unique discovery address name.
                context.CreateContentForResource(resource, dongleXName, bag.GetDiscoveryAddressItemUniqueName());
                return;
            }

            if (dongleId == StaticPortDongleID)
            {
                ISystemModelContent parentContent = null;
                var linkParent = backEnd.GetLinkParentForResource(resource);
                if (linkParent == null)
                    return;

                // Both the link parent and its model content must exist; otherwise there is
                // nothing to attach the port to.
                parentContent = context.GetAssociatedContentForResource(linkParent);
                if (parentContent == null)
                    return;

                // Try to find if the parent component contains CAN port first.
                if (TryAssociateConnectorWithParent<SubD9ConnectorKind>(bag, parentContent, resource, context))
                    return;

                // This runs only when no SubD9 port matched, and its result is ignored because the
                // method ends either way.
                TryAssociateConnectorWithParent<AutomotiveEthernetConnectorKind>(bag, parentContent, resource, context);
            }
        }

        private void BuildDongleDictionary()
        {
            _xnetDongleDictionary = new Dictionary<int, XName>
            {
                //HighSpeedXCVR
                {
                    0x00000002,
                    XName.Get("CANHS_XcvrCable",
                        XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)
                },
                //LowSpeedXCVR
                {
                    0x00000004,
                    XName.Get("CANXS_XcvrCable",
                        XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)
                },
                //LINXCVR
                {
                    0x00000006,
                    XName.Get("LIN_XcvrCable",
                        XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)
                },
            };
        }

        private bool TryAssociateConnectorWithParent<TConnectorKind>(IReadOnlyPropertyBag bag,
            ISystemModelContent parentContent, IDiscoveryResource resource, IDiscoveryCreationContext context)
            where TConnectorKind : Kind
        {
            // Collects connectors of the requested kind from the parent content and all its
            // descendants.
            var connectors = parentContent.SelfAndDescendantContent.OfKind<TConnectorKind>();
            var modulePosition = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, 0);
            string searchString;
            // With exactly one connector, the slot number is ignored and any name containing Port
            // matches. Otherwise the slot chooses the port: slot 3 searches for Port3, and a
            // missing slot number searches for Port0.
            if (EnumerableHelper.HasExactly(connectors, 1))
                searchString = "Port";
            else
                searchString = $"Port{modulePosition}";
            var connector =
                connectors.FirstOrDefault(x => x.Name.Contains(searchString));
            if (connector != null)
            {
                context.AssociateResourceWithExistingContent(resource, connector, bag.GetDiscoveryAddressItemUniqueName());
                return true;
            }
            return false;
        }
    }
}
