/*
 * Contract for anything that runs a query and keeps the resulting DataTable, the current selection
 * and the schema.
 */
namespace Selriria.Common.Interfaces.Model
{
    using System.Collections;
    using System.Data;

    public interface ISiQueryable
    {
        int QueryId { get; set; }

        int DefaultTimeout { get; set; }

        int DefaultResultCount { get; set; }

        DataTable Data { get; set; }

        object SelectedData { get; set; }

        IList SelectedDatas { get; set; }

        SiSchema Schema { get; set; }

        /// <summary>
        /// resultCount and timeout are nullable, so callers can leave them out. The mappings
        /// argument defaults to null.
        /// </summary>
        DataTable Execute(SiFilterParameter[] filterParameters, int? resultCount, int? timeout, bool maxResults, SiQueryParameterMapping[] queryParameterMappings = null);

        /// <summary>
        /// Fetches the schema separately from Execute; the result can be stored in the Schema
        /// property.
        /// </summary>
        SiSchema FetchSchema();

        bool MaxResults { get; set; }
    }
}
