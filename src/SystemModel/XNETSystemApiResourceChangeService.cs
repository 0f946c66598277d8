using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.Internal;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Moves data between the system api topology in the goal content and the back end.
    /// </summary>
    public class XNETSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <inheritdoc />
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Copies each XNET tag in the bag into its matching symbol on the content. The tag and
            // symbol pairs here and in ApplyChangeToBag must stay in step, or a property travels
            // only one way between content and back end.
            context.UpdateSymbolFromBag<string>(bag, XNETSystemAPITags.InterfaceList, XNETSymbols.XNET_interfaceList, content, x => (string)x.Value);
            // Each enum symbol is unboxed as UInt32 first and only then converted to the enum. A
            // bag value boxed as any other type throws InvalidCastException at that unboxing.
            context.UpdateSymbolFromBag<XNET_ProtocolEnum>(bag, XNETSystemAPITags.Protocol, XNETSymbols.XNET_Protocol, content, x => (XNET_ProtocolEnum)(System.UInt32)x.Value);
            context.UpdateSymbolFromBag<XNET_TransceiverTypeEnum>(bag, XNETSystemAPITags.TransceiverType, XNETSymbols.XNET_TransceiverType, content, x => (XNET_TransceiverTypeEnum)(System.UInt32)x.Value);
            // PortNumber is unboxed as int, not UInt32, which matches the int that
            // ApplyChangeToBag writes for it.
            context.UpdateSymbolFromBag<int>(bag, XNETSystemAPITags.PortNumber, XNETSymbols.XNET_PortNumber, content, x => (int)x.Value);

            context.UpdateSymbolFromBag<XNET_EnetPortModeEnum>(bag, XNETSystemAPITags.EnetPortMode, XNETSymbols.XNET_EnetPortMode, content, x => (XNET_EnetPortModeEnum)(System.UInt32)x.Value);
            context.UpdateSymbolFromBag<XNET_EnetPhyStateEnum>(bag, XNETSystemAPITags.EnetPhyState, XNETSymbols.XNET_EnetPhyState, content, x => (XNET_EnetPhyStateEnum)(System.UInt32)x.Value);
            context.UpdateSymbolFromBag<string>(bag, XNETSystemAPITags.EnetIpV4Address, XNETSymbols.XNET_EnetIpV4Address, content, x => (string)x.Value);
            context.UpdateSymbolFromBag<string>(bag, XNETSystemAPITags.EnetMacAddress, XNETSymbols.XNET_EnetMacAddress, content, x => (string)x.Value);
            context.UpdateSymbolFromBag<string>(bag, XNETSystemAPITags.EnetOsAdapterName, XNETSymbols.XNET_EnetOsAdapterName, content, x => (string)x.Value);
            context.UpdateSymbolFromBag<string>(bag, XNETSystemAPITags.EnetOsAdapterDescription, XNETSymbols.XNET_EnetOsAdapterDescription, content, x => (string)x.Value);
            context.UpdateSymbolFromBag<XNET_EnetLinkSpeedEnum>(bag, XNETSystemAPITags.EnetLinkSpeedConfigured, XNETSymbols.XNET_EnetLinkSpeedConfigured, content, x => (XNET_EnetLinkSpeedEnum)(System.UInt32)x.Value);
            context.UpdateSymbolFromBag<XNET_EnetLinkSpeedEnum>(bag, XNETSystemAPITags.EnetLinkSpeed, XNETSymbols.XNET_EnetLinkSpeed, content, x => (XNET_EnetLinkSpeedEnum)(System.UInt32)x.Value);
        }

        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only property changes and creation are deployed through this service; every other
            // ResourceChangeMode gives false.
            return mode == ResourceChangeMode.PropertyModification || mode == ResourceChangeMode.Creation;
        }

        /// <inheritdoc />
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            bag.UpdateBagFromChangeDescriptor<string>(XNETSystemAPITags.InterfaceList, XNETSymbols.XNET_interfaceList, changeDescriptor, x => x);
            // Enum symbols go into the bag as UInt32 so that the UInt32 unboxing in
            // UpdateContentFromBag reads them back.
            bag.UpdateBagFromChangeDescriptor<XNET_ProtocolEnum>(XNETSystemAPITags.Protocol, XNETSymbols.XNET_Protocol, changeDescriptor, x => (System.UInt32)x);
            bag.UpdateBagFromChangeDescriptor<XNET_TransceiverTypeEnum>(XNETSystemAPITags.TransceiverType, XNETSymbols.XNET_TransceiverType, changeDescriptor, x => (System.UInt32)x);
            bag.UpdateBagFromChangeDescriptor<int>(XNETSystemAPITags.PortNumber, XNETSymbols.XNET_PortNumber, changeDescriptor, x => x);

            bag.UpdateBagFromChangeDescriptor<XNET_EnetPortModeEnum>(XNETSystemAPITags.EnetPortMode, XNETSymbols.XNET_EnetPortMode, changeDescriptor, x => (System.UInt32)x);
            bag.UpdateBagFromChangeDescriptor<XNET_EnetPhyStateEnum>(XNETSystemAPITags.EnetPhyState, XNETSymbols.XNET_EnetPhyState, changeDescriptor, x => (System.UInt32)x);
            bag.UpdateBagFromChangeDescriptor<string>(XNETSystemAPITags.EnetMacAddress, XNETSymbols.XNET_EnetMacAddress, changeDescriptor, x => x);
            bag.UpdateBagFromChangeDescriptor<string>(XNETSystemAPITags.EnetIpV4Address, XNETSymbols.XNET_EnetIpV4Address, changeDescriptor, x => x);
            bag.UpdateBagFromChangeDescriptor<string>(XNETSystemAPITags.EnetOsAdapterName, XNETSymbols.XNET_EnetOsAdapterName, changeDescriptor, x => x);
            bag.UpdateBagFromChangeDescriptor<string>(XNETSystemAPITags.EnetOsAdapterDescription, XNETSymbols.XNET_EnetOsAdapterDescription, changeDescriptor, x => x);
            bag.UpdateBagFromChangeDescriptor<XNET_EnetLinkSpeedEnum>(XNETSystemAPITags.EnetLinkSpeedConfigured, XNETSymbols.XNET_EnetLinkSpeedConfigured, changeDescriptor, x => (System.UInt32)x);
            bag.UpdateBagFromChangeDescriptor<XNET_EnetLinkSpeedEnum>(XNETSystemAPITags.EnetLinkSpeed, XNETSymbols.XNET_EnetLinkSpeed, changeDescriptor, x => (System.UInt32)x);

            // The PortNumber value must be set when deploying ports to the backend.
            // Nodes are identified by the index in the SubProcesses collection.
            // To minimize work when transitioning to the new TMM system, 
            // we will use the Goal system model as the canonical source of port numbers,
            // updating it only if a port number is not already provided.
            // Due to the number of places new connectors are created, it is not sufficient to set the value within XNETSubD9Port. Also the a ConnectorSynchronizer does not provide enough information (it lacks the parent process of a newly added connector.)
            // The Topology viewmodel also does not provide enough information.
            // Therefore, this logic has been placed here.
            ISystemModelContent content = changeDescriptor.Content;
            // This runs after the copies above, so a PortNumber the change descriptor already put
            // in the bag is kept. A number is derived only when it is missing, and only for
            // connectors.
            if (content.IsKind<ConnectorKind>() && !bag.ContainsProperty(XNETSystemAPITags.PortNumber))
            {
                // The index counts only siblings of the connector's own kind, so subprocesses of
                // other kinds don't shift it. The connector must have a parent, since Parent is
                // read without a check.
                int portNumber = content.Parent.Subprocesses.OfKind<IProcess>(content.Kind).IndexOf(content);
                // Port numbers start at 1: the first connector of its kind (index 0) gets 1, and
                // the third (index 2) gets 3. The value is stored as a boxed int, the type
                // UpdateContentFromBag unboxes PortNumber as.
                bag[XNETSystemAPITags.PortNumber] = (portNumber + 1);
            }

        }
    }
}
