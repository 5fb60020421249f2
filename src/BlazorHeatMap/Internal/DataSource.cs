using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Turns the data source of the HeatMap into its grid of cell values, rows top to bottom and columns left to
    /// right, and into the value ranges the palette works with.
    /// </summary>
    internal class DataSource<TValue>
    {
        private SfHeatMap<TValue> parent;

        internal DataSource(SfHeatMap<TValue> sfHeatMap)
        {
            parent = sfHeatMap;
        }

        /// <summary>
        /// Fills CompleteDataSource (and BubbleDataSource for a bubble color mapping), the cell counts, and the
        /// minimum and maximum of the whole data and of each row or column.
        /// </summary>
        internal void DataProcessing(TValue dataSource)
        {
            HeatMapDataSourceSettings settings = parent.SfDataSourceSettings;
            double?[,] values;
            double?[,] bubbleColors = null;
            if (!settings.IsJsonData)
            {
                values = GetDoubleTypeData(dataSource, out _, out _);
                if (settings.AdaptorType == AdaptorType.Cell)
                {
                    // Each row is x index, y index, value and, for a bubble color, the color value.
                    double?[,] cells = values;
                    int columns = 0;
                    int rows = 0;
                    for (int i = 0; i < cells.GetLength(0); i++)
                    {
                        columns = Math.Max(columns, (int)(cells[i, 0] ?? 0) + 1);
                        rows = Math.Max(rows, (int)(cells[i, 1] ?? 0) + 1);
                    }

                    values = new double?[columns, rows];
                    bubbleColors = cells.GetLength(1) > 3 ? new double?[columns, rows] : null;
                    for (int i = 0; i < cells.GetLength(0); i++)
                    {
                        values[(int)(cells[i, 0] ?? 0), (int)(cells[i, 1] ?? 0)] = cells.GetLength(1) > 2 ? cells[i, 2] : null;
                        if (bubbleColors != null)
                        {
                            bubbleColors[(int)(cells[i, 0] ?? 0), (int)(cells[i, 1] ?? 0)] = cells[i, 3];
                        }
                    }
                }
            }
            else
            {
                values = GetJsonData(dataSource, settings, out bubbleColors);
            }

            parent.CompleteDataSource = ToRows(values);
            parent.BubbleDataSource = bubbleColors != null ? ToRows(bubbleColors) : null;
            parent.XAxisCellLength = parent.CompleteDataSource.GetLength(1);
            parent.YAxisCellLength = parent.CompleteDataSource.GetLength(0);
            List<double> all = Values(parent.CompleteDataSource, -1, -1);
            parent.DataSourceMinValue = all.Count > 0 ? all.Min() : 0;
            parent.DataSourceMaxValue = all.Count > 0 ? all.Max() : 0;
            List<double> bubbleValues = parent.BubbleDataSource != null ? Values(parent.BubbleDataSource, -1, -1) : new List<double>();
            parent.BubbleDataSourceMinValue = bubbleValues.Count > 0 ? bubbleValues.Min() : 0;
            parent.BubbleDataSourceMaxValue = bubbleValues.Count > 0 ? bubbleValues.Max() : 0;

            // Row and column gradient modes color each row or column by its own range.
            bool isColumn = parent.SfPaletteSettings.ColorGradientMode == ColorGradientMode.Column;
            int count = isColumn ? parent.XAxisCellLength : parent.YAxisCellLength;
            parent.DataMinValue = new List<double>();
            parent.DataMaxValue = new List<double>();
            for (int i = 0; i < count; i++)
            {
                List<double> line = isColumn ? Values(parent.CompleteDataSource, -1, i) : Values(parent.CompleteDataSource, i, -1);
                parent.DataMinValue.Add(line.Count > 0 ? line.Min() : parent.DataSourceMinValue);
                parent.DataMaxValue.Add(line.Count > 0 ? line.Max() : parent.DataSourceMaxValue);
            }
        }

        /// <summary>
        /// Reads a two-dimensional array (or a list of rows) as numbers; the first dimension runs along the
        /// x-axis. For cell data it also gives the smallest x and y index.
        /// </summary>
        internal double?[,] GetDoubleTypeData(TValue dataSource, out double? xMin, out double? yMin)
        {
            xMin = null;
            yMin = null;
            double?[,] data;
            if (dataSource is Array array && array.Rank == 2)
            {
                data = new double?[array.GetLength(0), array.GetLength(1)];
                for (int i = 0; i < array.GetLength(0); i++)
                {
                    for (int j = 0; j < array.GetLength(1); j++)
                    {
                        data[i, j] = ToDouble(array.GetValue(i, j));
                    }
                }
            }
            else
            {
                List<List<object>> rows = (dataSource as IEnumerable)?.Cast<object>().Select(row => (row as IEnumerable)?.Cast<object>().ToList() ?? new List<object> { row }).ToList() ?? new List<List<object>>();
                data = new double?[rows.Count, rows.Count > 0 ? rows.Max(row => row.Count) : 0];
                for (int i = 0; i < rows.Count; i++)
                {
                    for (int j = 0; j < rows[i].Count; j++)
                    {
                        data[i, j] = ToDouble(rows[i][j]);
                    }
                }
            }

            if (parent.SfDataSourceSettings.AdaptorType == AdaptorType.Cell && data.GetLength(0) > 0 && data.GetLength(1) > 1)
            {
                for (int i = 0; i < data.GetLength(0); i++)
                {
                    xMin = xMin == null || data[i, 0] < xMin ? data[i, 0] : xMin;
                    yMin = yMin == null || data[i, 1] < yMin ? data[i, 1] : yMin;
                }
            }

            return data;
        }

        /// <summary>
        /// Reads JSON records: a Cell adaptor record holds one cell (x and y label, value, bubble size and color),
        /// a Table adaptor record holds one x label and a field per y label.
        /// </summary>
        private double?[,] GetJsonData(TValue dataSource, HeatMapDataSourceSettings settings, out double?[,] bubbleColors)
        {
            List<object> records = ((IEnumerable)SfBaseUtils.ChangeType(dataSource, typeof(IEnumerable)))?.Cast<object>().Where(record => record != null).ToList() ?? new List<object>();
            List<string> xLabels = parent.SfHeatMapXAxis.Labels?.ToList() ?? records.Select(record => Field(record, settings.XDataMapping)).Distinct().ToList();
            List<string> yLabels = parent.SfHeatMapYAxis.Labels?.ToList() ?? (settings.AdaptorType == AdaptorType.Table ? new List<string>() : records.Select(record => Field(record, settings.YDataMapping)).Distinct().ToList());
            double?[,] values = new double?[xLabels.Count, yLabels.Count];
            HeatMapBubbleDataMapping bubble = settings.SfBubbleDataMapping;
            bubbleColors = bubble != null && !string.IsNullOrEmpty(bubble.Color) ? new double?[xLabels.Count, yLabels.Count] : null;
            for (int i = 0; i < records.Count; i++)
            {
                int x = string.IsNullOrEmpty(settings.XDataMapping) ? i : xLabels.IndexOf(Field(records[i], settings.XDataMapping));
                if (x < 0 || x >= xLabels.Count)
                {
                    continue;
                }

                if (settings.AdaptorType == AdaptorType.Table)
                {
                    for (int y = 0; y < yLabels.Count; y++)
                    {
                        values[x, y] = ToDouble(parent.GetValue(records[i], yLabels[y]));
                    }
                }
                else
                {
                    int y = yLabels.IndexOf(Field(records[i], settings.YDataMapping));
                    if (y < 0)
                    {
                        continue;
                    }

                    string valueField = !string.IsNullOrEmpty(settings.ValueMapping) ? settings.ValueMapping : bubble?.Size;
                    values[x, y] = string.IsNullOrEmpty(valueField) ? null : ToDouble(parent.GetValue(records[i], valueField));
                    if (bubbleColors != null)
                    {
                        bubbleColors[x, y] = ToDouble(parent.GetValue(records[i], bubble.Color));
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Turns x by y values into rows top to bottom: the last shown y comes first unless the y-axis is inversed,
        /// and the last shown x comes first when the x-axis is inversed.
        /// </summary>
        private double?[,] ToRows(double?[,] values)
        {
            int columns = values.GetLength(0);
            int rows = values.GetLength(1);
            int[] rowOf = Positions(rows, parent.SfHeatMapYAxis, !parent.SfHeatMapYAxis.IsInversed);
            int[] columnOf = Positions(columns, parent.SfHeatMapXAxis, parent.SfHeatMapXAxis.IsInversed);
            double?[,] grid = new double?[rowOf.Length, columnOf.Length];
            for (int x = 0; x < columns; x++)
            {
                for (int y = 0; y < rows; y++)
                {
                    grid[rowOf[y], columnOf[x]] = values[x, y];
                }
            }

            return grid;
        }

        /// <summary>
        /// The place of each index along an axis, one for each data index and each label past the data. The axis
        /// draws its first places, one for each of its labels: a category axis from the data index of its Minimum on,
        /// the others from the first data index; a reversed axis from its last label back. The data indexes it does
        /// not show wrap round, so their values stay in the grid; the labels past the data of a category or date-time
        /// axis get empty cells. An axis with no data has no cell.
        /// </summary>
        private static int[] Positions(int length, HeatMapCommonAxis axis, bool reversed)
        {
            HeatMapHelper.GetMinMaxValue(axis, length, out double minimum, out _, axis.ValueType != ValueType.Category);
            int shown = HeatMapHelper.GetNumericLabels(length, axis, out _, out _).Count;
            int cells = axis.ValueType == ValueType.Numeric || length == 0 ? length : Math.Max(length, shown + (int)minimum);
            shown = Math.Min(cells, shown);
            return Enumerable.Range(0, cells).Select(index => reversed ? shown - 1 - (index - (int)minimum) : index - (int)minimum).Select(place => ((place % cells) + cells) % cells).ToArray();
        }

        private static List<double> Values(double?[,] grid, int row, int column)
        {
            List<double> values = new List<double>();
            for (int i = 0; i < grid.GetLength(0); i++)
            {
                for (int j = 0; j < grid.GetLength(1); j++)
                {
                    if (grid[i, j].HasValue && (row < 0 || row == i) && (column < 0 || column == j))
                    {
                        values.Add(grid[i, j].Value);
                    }
                }
            }

            return values;
        }

        private string Field(object record, string mapping)
        {
            return string.IsNullOrEmpty(mapping) ? null : Convert.ToString(parent.GetValue(record, mapping), CultureInfo.InvariantCulture);
        }

        private static double? ToDouble(object value)
        {
            if (value == null || (value is string text && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                return null;
            }

            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
