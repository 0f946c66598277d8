/*
 * Describes a PCI module of the XNETPCIModuleKind kind with two FlexRay ports for the hardware
 * catalog. Build asks the builder for module and connector helpers, creates the root from the kind
 * name, a localized label and a fixed name, and then records reset and self-test support. Each
 * port is a SubD9 connector instance that is created separately, attached to the module and
 * flagged as exportable. The two ports differ only in label and name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Metadata;
using NationalInstruments.SystemManagement;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI8517_2CatalogItem))]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x73BF)]
    public class NIPCI8517_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>
    {
        /// <summary>
        /// Public qualified name for this catalog entry; its local part matches the fixed name
        /// given to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI8517_2", XNETSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var hardwareHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = hardwareHelper.CreateRoot(
                XNETPCIModuleKind.Name,
                Resources.LocalizedStrings.NIPCI8517_2,
                "NIPCI8517_2");
            // Both capability enums are cast to int before they are stored on the module.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.Initialize);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var subD9connector1 = connectorHelper.CreateInstance(SubD9CatalogItem.Name, Resources.LocalizedStrings.FlexRayPort1, "FlexRayPort1");
            hardwareHelper.AddConnector(module, subD9connector1);
            builder.SetValue(subD9connector1, DiscoverySymbols.SupportsExport, true);           
            
            var subD9connector2 = connectorHelper.CreateInstance(SubD9CatalogItem.Name, Resources.LocalizedStrings.FlexRayPort2, "FlexRayPort2");
            hardwareHelper.AddConnector(module, subD9connector2);
            builder.SetValue(subD9connector2, DiscoverySymbols.SupportsExport, true);
        }
    }
}
