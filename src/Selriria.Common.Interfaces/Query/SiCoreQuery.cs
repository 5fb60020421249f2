/*
 * Identifiers for the built-in core queries, with explicit values.
 */
namespace Selriria.Common.Interfaces.Query
{
    /// <summary>
    /// No member has value 0, so default(SiCoreQuery) matches no named query.
    /// </summary>
    public enum SiCoreQuery
    {
        ConnectorType = 1,

        Query = 2,

        Action = 3,

        Metadata = 4,

        Control = 5,

        Plugin = 6,

        Connector = 7,

        Property = 8,

        Workspace = 9,

        Navigation = 10,

        Translation = 11,

        Lookup = 12,

        QueryParameter = 13,

        ControlRelations = 14,

        FilterDefinition = 15,

        QueryParameterMapping = 16,

        Report = 17,

        ReportQueryMapping = 18,

        Assembly = 19,

        ClientSession = 20,

        ControlActionRelation = 21,

        ControlActionRelationParameters = 22,

        /// <summary>
        /// No member has value 23, so code must not assume the values run contiguously.
        /// </summary>
        Exception = 24,

        FilterParameter = 25,

        Icon = 26,

        Setting = 27,

        User = 28,

        Role = 29,

        ControlType = 30,

        ControlLayout = 31,

        Dashboard = 32,

        ReportQueryRelations = 33,

        TaskTimed = 34,

        TrendDefinition = 35,

        TrendData = 36,

        TrendOverview = 37,

        Schema = 38,

        Scene = 39,

        Workflow = 40,
        ControlContext = 41,

        History = 42
    }
}
