/*
 * Bundles one plugin's full set of records for a single MessagePack transfer, with a PluginDto
 * header at key 0 and one list per record type at keys 1 to 37. The records refer to each other
 * through string fields such as Control, Query or Connector instead of object references, so the
 * lists carry no nested object graph. The constructor creates every list up front so a builder can
 * add entries straight away. The header stays null until it is assigned.
 */
using MessagePack;
using Selriria.Common.Interfaces.Dto.DataLayer;
using System.Collections.Generic;

namespace Selriria.Common.Interfaces.Dto
{
    /// <summary>
    /// With integer keys the bundle is written as an array of 38 entries, one per key. A
    /// collection's meaning therefore depends on its index, and existing keys must not be reordered
    /// or reused.
    /// </summary>
    [MessagePackObject()]
    public class SiPluginTransferDto
    {
        /// <summary>
        /// Creates each of the 37 lists empty so that callers can add entries without null checks.
        /// Plugin is not initialized here and remains null until it is set.
        /// </summary>
        public SiPluginTransferDto()
        {
           Actions=new List<ActionDto>();
           Assemblys=new List<AssemblyDto>();
           AssemblyInfos=new List<AssemblyInfoDto>();
           Connectors=new List<ConnectorDto>();
           ConnectorTypes=new List<ConnectorTypeDto>();
           ControlActions=new List<ControlActionRelationDto>();
           ControlActionsParameters=new List<ControlActionRelationParametersDto>();
           Controls=new List<ControlDto>();
           ControlLayouts=new List<ControlLayoutDto>();
           ControlRelations=new List<ControlRelationDto>();
           ControlReportRelations=new List<ControlReportRelationDto>();
           ControlTemplates=new List<ControlTemplateDto>();
           ControlTypes=new List<ControlTypeDto>();
           CoreQueries=new List<CoreQueryConfigDto>();
           Exceptions=new List<ExceptionDto>();
           FilterDefinitions=new List<FilterDefinitionDto>();
           FilterParameters=new List<FilterParameterDto>();
           Icons=new List<IconDto>();
           Lookups=new List<LookupDto>();
           Metadatas=new List<MetadataDto>();
           Navigations=new List<NavigationDto>();
           Propertys=new List<PropertyDto>();
           Querys=new List<QueryDto>();
           QueryParameters=new List<QueryParameterDto>();
           QueryParametersMappings=new List<QueryParameterMappingDto>();
           Reports=new List<ReportDto>();
           ReportQueryMappings=new List<ReportQueryMappingDto>();
           ReportQueryRelations=new List<ReportQueryRelationsDto>();
           Scenes=new List<SceneDto>();
           Schemas=new List<SchemaDto>();
           Translations=new List<TranslationDto>();
           Workspaces=new List<WorkspaceDto>();
           WorkstationConfigs=new List<WorkstationConfigDto>();
           Settings=new List<SettingDto>();
           Interfaces=new List<InterfaceDto>();
           InterfaceOptions=new List<InterfaceOptionDto>();
           ControlContexts=new List<ControlContextDto>();
        }

        /// <summary>
        /// The header is the one member left null by the constructor, so code reading a newly built
        /// bundle must assign or check it before use.
        /// </summary>
        [Key(0)]
        public PluginDto Plugin { get; set; }

        [Key(1)]
        public List<ActionDto> Actions { get; set; }

        [Key(2)]
        public List<AssemblyDto> Assemblys { get; set; }

        [Key(3)]
        public List<AssemblyInfoDto> AssemblyInfos { get; set; }

        [Key(4)]
        public List<ConnectorDto> Connectors { get; set; }

        [Key(5)]
        public List<ConnectorTypeDto> ConnectorTypes { get; set; }

        [Key(6)]
        public List<ControlActionRelationDto> ControlActions { get; set; }

        [Key(7)]
        public List<ControlActionRelationParametersDto> ControlActionsParameters { get; set; }

        [Key(8)]
        public List<ControlDto> Controls { get; set; }

        [Key(9)]
        public List<ControlLayoutDto> ControlLayouts { get; set; }

        [Key(10)]
        public List<ControlRelationDto> ControlRelations { get; set; }

        [Key(11)]
        public List<ControlReportRelationDto> ControlReportRelations { get; set; }

        [Key(12)]
        public List<ControlTemplateDto> ControlTemplates { get; set; }

        /// <summary>
        /// ControlTypeDto adds no fields, so each entry in this list carries only the base identity
        /// values.
        /// </summary>
        [Key(13)]
        public List<ControlTypeDto> ControlTypes { get; set; }

        [Key(14)]
        public List<CoreQueryConfigDto> CoreQueries { get; set; }

        [Key(15)]
        public List<ExceptionDto> Exceptions { get; set; }

        [Key(16)]
        public List<FilterDefinitionDto> FilterDefinitions { get; set; }

        [Key(17)]
        public List<FilterParameterDto> FilterParameters { get; set; }

        [Key(18)]
        public List<IconDto> Icons { get; set; }

        [Key(19)]
        public List<LookupDto> Lookups { get; set; }

        [Key(20)]
        public List<MetadataDto> Metadatas { get; set; }

        [Key(21)]
        public List<NavigationDto> Navigations { get; set; }

        [Key(22)]
        public List<PropertyDto> Propertys { get; set; }

        [Key(23)]
        public List<QueryDto> Querys { get; set; }

        [Key(24)]
        public List<QueryParameterDto> QueryParameters { get; set; }

        [Key(25)]
        public List<QueryParameterMappingDto> QueryParametersMappings { get; set; }

        [Key(26)]
        public List<ReportDto> Reports { get; set; }

        [Key(27)]
        public List<ReportQueryMappingDto> ReportQueryMappings { get; set; }

        [Key(28)]
        public List<ReportQueryRelationsDto> ReportQueryRelations { get; set; }

        [Key(29)]
        public List<SceneDto> Scenes { get; set; }

        [Key(30)]
        public List<SchemaDto> Schemas { get; set; }

        [Key(31)]
        public List<TranslationDto> Translations { get; set; }

        [Key(32)]
        public List<WorkspaceDto> Workspaces { get; set; }

        [Key(33)]
        public List<WorkstationConfigDto> WorkstationConfigs { get; set; }

        [Key(34)]
        public List<SettingDto> Settings { get; set; }

        /// <summary>
        /// Interfaces and InterfaceOptions sit at adjacent keys, and each option points to its
        /// interface through its Interface string rather than being nested.
        /// </summary>
        [Key(35)]
        public List<InterfaceDto> Interfaces { get; set; }

        [Key(36)]
        public List<InterfaceOptionDto> InterfaceOptions { get; set; }

        /// <summary>
        /// Key 37 is the highest in use, so a new collection should take key 38 and be created in
        /// the constructor like the others.
        /// </summary>
        [Key(37)]
        public List<ControlContextDto> ControlContexts { get; set; }
    }
}
