using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Holds catalog information for the standard 9-pin serial port connector used by all XNET interfaces.
    /// </summary>
    [ExportItemToCatalog(typeof(SubD9CatalogItem), AccessModifier = CatalogAccessModifier.SystemDesignerOnly)]
    [WithConnectorMetadata(typeof(SubD9PortKind))]
    public class SubD9CatalogItem : ICatalogItemExport<SubD9ConnectorKind>
    {
        /// <summary>
        /// Builds a catalog item for the standard 9-pin serial port connector.
        /// </summary>
        /// <param name="builder"></param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Every CAN and LIN port on the USB device items is created from this item's Name, so
            // changes here reach all of them. The port kind passed here matches the one in
            // WithConnectorMetadata.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(
                    SubD9ConnectorKind.Name,
                    SubD9PortKind.Name,
                    CableKind.Name,
                    "SubD9");
        }
        /// <summary>
        /// The <see cref="XName"/> associated with the standard 9-pin serial port catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("SubD9", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Holds catalog information for the automotive ethernet connector used by the ENET-T
    /// </summary>
    [ExportItemToCatalog(typeof(AEPortCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesignerOnly)]
    [WithConnectorMetadata(typeof(AutomotiveEthernetPortKind))]

    public class AEPortCatalogItem : ICatalogItemExport<AutomotiveEthernetConnectorKind>
    {
        /// <summary>
        /// Builds a catalog item for the automotive ethernet connector
        /// </summary>
        /// <param name="builder"></param>
        public void Build(ICatalogItemBuilder builder)
        {
            // As with SubD9CatalogItem, the port kind passed here matches the one in
            // WithConnectorMetadata, and the connector is paired with CableKind.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(
                    AutomotiveEthernetConnectorKind.Name,
                    AutomotiveEthernetPortKind.Name,
                    CableKind.Name,
                    "AEPort");
        }

        /// <summary>
        /// The <see cref="XName"/> associated with the automotive ethernet catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("AEPort", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
