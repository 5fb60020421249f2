namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the data type of the given data source.
    /// </summary>
    public enum AdaptorType
    {
        /// <summary>
        /// it denotes the dataSource is in cell format.
        /// </summary>
        Cell,

        /// <summary>
        /// it denotes the dataSource is in table format.
        /// </summary>
        Table,

        /// <summary>
        /// it denotes that no datasource has been taken. it considers the xlabels, ylabels and dataSource array.
        /// </summary>
        None
    }
}
