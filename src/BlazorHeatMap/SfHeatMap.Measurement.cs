/*
 * Measures HeatMap text and works out the space left for drawing. CalculateAvailableSize reads the
 * host size. CalculateMaxSize measures the X and Y axis labels, the title and the legend labels
 * with HeatMapHelper.MeasureText, stores the largest sizes in the properties at the end of the
 * file, and then updates the clip rectangle. Those measurements rely on per-character widths,
 * which SetCharSize requests once per font key through a browser call and caches in static
 * dictionaries on HeatMapHelper and Helper. The static set HeatmapChartFontKeys keeps keys from
 * being requested twice. GetLabels, GetWrappedLabels and GetCategoryLabels turn raw axis labels
 * into wrapped, trimmed or interval-stepped text.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.HeatMap.Internal;
using Syncfusion.Blazor.Internal;

namespace Syncfusion.Blazor.HeatMap
{
	/// <summary>
	/// Represents the HeatMap control.
	/// </summary>
	/// <typeparam name="TValue">The type of the data model.</typeparam>
	public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
	{
		/// <summary>
		/// Gets the category labels by Interval property.
		/// </summary>
		/// <param name="labelLength">Gets the length of the labels.</param>
		/// <param name="axis">Specifies the value of a HeatMapAxis.</param>
		/// <param name="isInterval">Specifies that if Interval property is defined.</param>
		/// <param name="trimmedLabel">Specifies the trimmed label.</param>
		/// <param name="isXAxis">Specifies the XAxis and YAxis to find category label.</param>
		internal static List<string> GetCategoryLabels(int labelLength, HeatMapCommonAxis axis, bool isInterval, string[] trimmedLabel, bool isXAxis)
		{
			// Trimmed labels replace the raw labels only when EnableTrim is set and a trimmed
			// array was supplied.
			List<string> label = axis.EnableTrim && trimmedLabel is not null ? trimmedLabel.ToList() : axis.Labels.ToList();
			List<string> categoryLabel = new List<string>();
			// Without an interval every value from minimum to maximum is visited, so one label is
			// produced per step of 1.
			double rangeInterval = isInterval ? axis.Interval : 1;
			HeatMapHelper.GetMinMaxValue(axis, labelLength, out double minimum, out double maximum, false);
			// With no source labels the result is empty, even when the minimum to maximum range is
			// not.
			if (label.Count > 0)
			{
				// Example: minimum 0, maximum 4, interval 2 and labels a, b, c give i = 0, 2, 4,
				// which yields "a", "c" and then "4", because index 4 is past the label list.
				for (double i = minimum; i <= maximum; i += rangeInterval)
				{
					// A value whose invariant text has a decimal point, such as 0.5 from an
					// interval of 0.5, cannot index the label list, so its number text is used as
					// it is.
					if (i.ToString(CultureInfo.InvariantCulture).IndexOf('.', StringComparison.InvariantCulture) > 0)
					{
						categoryLabel.Add(i.ToString(CultureInfo.InvariantCulture));
					}
					else
					{
						int index = (int)i;
						// An index past the end of the label list falls back to the index's own
						// number text.
						string currentLabel = index < label.Count ? label[index] : index.ToString(CultureInfo.InvariantCulture);
						if (isInterval)
						{
							// Both arms of this conditional do the same thing, so on either axis
							// LabelFormat is applied whenever it is non-empty, but only when the
							// interval path is taken.
							currentLabel = (isXAxis && !string.IsNullOrEmpty(axis.LabelFormat)) ? Internal.Legend<TValue>.FormatValue(currentLabel, axis.LabelFormat) : !isXAxis && !string.IsNullOrEmpty(axis.LabelFormat) ? Internal.Legend<TValue>.FormatValue(currentLabel, axis.LabelFormat) : currentLabel;
						}

						categoryLabel.Add(currentLabel);
					}
				}
			}

			return categoryLabel;
		}

		/// <summary>
		/// Checks whether the given XAxis is in line break or not.
		/// </summary>
		/// <param name="axisLabels">Specifies the Axis labels.</param>
		internal static bool CheckIsLineBreak(string[] axisLabels)
		{
			// Returns true as soon as any label holds a "<br>" or "<br/>" tag; an empty array
			// returns false.
			List<string> labels = axisLabels.ToList();
			bool isLineBreak = false;
			for (int index = 0; index < labels.Count; index++)
			{
				if (labels[index].Contains("<br>", StringComparison.InvariantCulture) || labels[index].Contains("<br/>", StringComparison.InvariantCulture))
				{
					isLineBreak = true;
					break;
				}
			}

			return isLineBreak;
		}

		/// <summary>
		/// Get the empty point color and rect value.
		/// </summary>
		/// <param name="color">Specifies the color value.</param>
		/// <param name="rectValue">Specifies the rect value.</param>
		private void GetColorAndRectValues(out string color, out string rectValue)
		{
			// The palette's empty-point color wins when set; otherwise the theme's empty-cell
			// color is used. rectValue is always returned empty.
			color = string.IsNullOrEmpty(SfPaletteSettings.EmptyPointColor) ? HeatmapThemeStyle.EmptyCellColor : SfPaletteSettings.EmptyPointColor;
			rectValue = string.Empty;
		}

		/// <summary>
		/// Used to caluclate available height and width for HeatMapinternal.
		/// </summary>
		internal void CalculateMaxSize()
		{
			double height = 0;
			double width = 0;
			double totalHeight;
			// The font size is read from text such as "12px" by taking the part before "px". A
			// null or unparsable size leaves totalHeight at 0.
			double.TryParse(SfHeatMapXAxis.HeatMapTextStyle.Size?.Split("px")[0], out totalHeight);
			// TrimmedXLabel is used when it exists and trimming applies: EnableTrim, Trim
			// overflow, or a horizontal rotation (0, 180 or 360) with intersecting labels and the
			// Trim action. Wrap overflow blocks this unless EnableTrim is set. Otherwise the raw
			// XAxisLabel list is measured.
			string[] axisLabel = (SfHeatMapXAxis.EnableTrim || SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || ((SfHeatMapXAxis.LabelRotation == 0 || SfHeatMapXAxis.LabelRotation == 180 || SfHeatMapXAxis.LabelRotation == 360) && (IsLabelInterSect && SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim))) && ((SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Wrap || SfHeatMapXAxis.EnableTrim) && TrimmedXLabel is not null) ? TrimmedXLabel : XAxisLabel.ToArray();
			// The column count used to size one cell is the label count only when there are no
			// more labels than cells and the axis is not numeric and not a category axis with an
			// interval other than 1. In every other case it is XAxisCellLength.
			int count = axisLabel.Length <= XAxisCellLength ? SfHeatMapXAxis.ValueType != ValueType.Numeric && (SfHeatMapXAxis.ValueType != ValueType.Category || SfHeatMapXAxis.Interval == 1) ? axisLabel.Length : XAxisCellLength : XAxisCellLength;
			double cellWidth = (InitialClipRect.Width) / count;
			bool isXLineBreak = CheckIsLineBreak(axisLabel);
			// These keys follow the same "weight_style_family" pattern as GetFontKey, so they
			// match the keys under which character widths were cached.
			string fontKey = SfHeatMapXAxis.HeatMapTextStyle.FontWeight + "_" + SfHeatMapXAxis.HeatMapTextStyle.FontStyle + "_" + SfHeatMapXAxis.HeatMapTextStyle.FontFamily;
			string yAxisFontKey = SfHeatMapYAxis.HeatMapTextStyle.FontWeight + "_" + SfHeatMapYAxis.HeatMapTextStyle.FontStyle + "_" + SfHeatMapYAxis.HeatMapTextStyle.FontFamily;
			string titleFontKey = SfTitleSettings.HeatMapTextStyle.FontWeight + "_" + SfTitleSettings.HeatMapTextStyle.FontStyle + "_" + SfTitleSettings.HeatMapTextStyle.FontFamily;
			string legendFontKey = SfLegendSettings.HeatMapTextStyle.FontWeight + "_" + SfLegendSettings.HeatMapTextStyle.FontStyle + "_" + SfLegendSettings.HeatMapTextStyle.FontFamily;
			for (int index = 0; index < axisLabel.Length; index++)
			{
				string label = axisLabel[index];
				List<string> wrappedLabel = new List<string>();
				// Labels rotate by 45 only for the Rotate45 intersect action on intersecting
				// labels that are not trimmed, wrapped or line-broken. Otherwise LabelRotation is
				// used, with 0, 180 and 360 all treated as 0.
				int angle = SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45 && IsLabelInterSect && !SfHeatMapXAxis.EnableTrim && SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Wrap && SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Trim && !isXLineBreak ? 45 : SfHeatMapXAxis.LabelRotation != 0 && SfHeatMapXAxis.LabelRotation != 180 && SfHeatMapXAxis.LabelRotation != 360 ? SfHeatMapXAxis.LabelRotation : 0;
				// Because | binds tighter than &&, this reads (Wrap overflow or line break) and
				// not EnableTrim. Wrapped X labels are fitted to the computed cell width.
				if ((SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap) | isXLineBreak && !SfHeatMapXAxis.EnableTrim)
				{
					wrappedLabel = GetWrappedLabels(isXLineBreak, label, cellWidth, SfHeatMapXAxis.HeatMapTextStyle.Size);
				}
				else
				{
					wrappedLabel.Add(label);
				}

				// The X label is measured with its wrapped lines passed along, and only the
				// largest height and width over all labels are kept.
				Size size = HeatMapHelper.MeasureText(axisLabel[index], totalHeight, angle, fontKey, true, wrappedLabel);
				if (size.Height > height)
				{
					height = size.Height;
				}

				if (size.Width > width)
				{
					width = size.Width;
				}
			}

			XAxisMaxHeight = (int)height;
			XAxisMaxWidth = (int)width;
			height = 0;
			width = 0;
			double fontSize;
			double.TryParse(SfHeatMapYAxis.HeatMapTextStyle.Size?.Split("px")[0], out fontSize);
			// Y labels switch to TrimmedYLabel under EnableTrim or Trim overflow when that array
			// exists. The third clause repeats the EnableTrim test, so it adds no case.
			string[] yaxisLabel = (SfHeatMapYAxis.EnableTrim || SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || (SfHeatMapYAxis.EnableTrim && SfHeatMapYAxis.LabelIntersectAction == LabelIntersectAction.Trim)) && TrimmedYLabel is not null ? TrimmedYLabel : YAxisLabel.ToArray();
			// The line-break flag is recomputed from the Y labels before being reused for the Y
			// axis.
			isXLineBreak = CheckIsLineBreak(yaxisLabel);
			for (int index = 0; index < yaxisLabel.Length; index++)
			{
				string label = yaxisLabel[index];
				List<string> wrappedLabel = new List<string>();
				if ((SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap) | isXLineBreak && !SfHeatMapYAxis.EnableTrim)
				{
					// Wrapped Y labels are fitted to MaxLabelLength rather than to a cell width.
					wrappedLabel = GetWrappedLabels(isXLineBreak, label, SfHeatMapYAxis.MaxLabelLength, SfHeatMapYAxis.HeatMapTextStyle.Size);
				}
				else
				{
					// With line breaks and trimming both on, only the first broken line is kept,
					// and it is then trimmed below like a single label.
					if (isXLineBreak && SfHeatMapYAxis.EnableTrim)
					{
						wrappedLabel = GetWrappedLabels(isXLineBreak, label, SfHeatMapYAxis.MaxLabelLength, SfHeatMapYAxis.HeatMapTextStyle.Size);
						label = wrappedLabel[0];
						wrappedLabel.Clear();
					}

					if (SfHeatMapYAxis.HeatMapTextStyle.TextOverflow != TextOverflow.None)
					{
						// Any overflow mode other than None trims the Y label to MaxLabelLength
						// before it is measured.
						label = Axis<TValue>.TrimText(SfHeatMapYAxis.MaxLabelLength, label, SfHeatMapYAxis.HeatMapTextStyle.Size);
					}

					wrappedLabel.Add(label);
				}

				// Each wrapped Y line is measured on its own, so the widest single line sets
				// YAxisMaxWidth.
				for (int i = 0; i < wrappedLabel.Count; i++)
				{
					Size size = HeatMapHelper.MeasureText(wrappedLabel[i], fontSize, SfHeatMapYAxis.LabelRotation, yAxisFontKey, false, null);
					if (size.Height > height)
					{
						height = size.Height;
					}

					if (size.Width > width)
					{
						width = size.Width;
					}
				}
			}

			YAxisMaxHeight = (int)height;
			// Half of Padding is added to the widest Y label to leave space beside the axis
			// labels.
			YAxisMaxWidth = (int)width + (Padding / 2);

			height = 0;
			width = 0;
			double titleFontSize;
			double.TryParse(SfTitleSettings.HeatMapTextStyle.Size?.Split("px")[0], out titleFontSize);
			// Only the title's height is kept; its width is not stored here.
			TitleTextHeight = (int)HeatMapHelper.MeasureText(SfTitleSettings.Text, titleFontSize, 0, titleFontKey, false, null).Height;
			double legendFontSize;
			double.TryParse(SfLegendSettings.HeatMapTextStyle.Size?.Split("px")[0], out legendFontSize);
			// Legend labels are measured without rotation to find the largest legend text box.
			for (int index = 0; index < LabelCollections.Count; index++)
			{
				Size size = HeatMapHelper.MeasureText(LabelCollections[index].ToString(), legendFontSize, 0, legendFontKey, false, null);
				if (size.Height > height)
				{
					height = size.Height;
				}

				if (size.Width > width)
				{
					width = size.Width;
				}
			}

			legendTextMaxHeight = (int)height;
			legendTextMaxWidth = (int)width;
			// Rotations above 60 and up to 300, except 180, add Padding to the X label height. For
			// example, 90 and 270 add it, while 45 and 180 do not.
			XAxisMaxHeight = SfHeatMapXAxis.LabelRotation > 60 && SfHeatMapXAxis.LabelRotation <= 300 && SfHeatMapXAxis.LabelRotation != 180 ? XAxisMaxHeight + Padding : XAxisMaxHeight;
			// Runs last, after every axis, title and legend measurement above has been stored.
			UpdateInitialClipRect();
		}

		/// <summary>
		/// Specifies the labels collection.
		/// </summary>
		/// <param name="isXAxis">Specifies whether its X axis.</param>
		/// <param name="isTextOverflowWrap">Specifies whether the text overflow is wrap.</param>
		/// <param name="isTextOverflowTrim">Specifies whether the text overflow is trim.</param>
		/// <param name="isLineBreak">Specifies whether intersect action is line break.</param>
		/// <param name="label">Specifies the label.</param>
		/// <param name="cellWidth">Gets the cell width.</param>
		/// <param name="cellHeight">Gets the cell height.</param>
		internal List<string> GetLabels(bool isXAxis, bool isTextOverflowWrap, bool isTextOverflowTrim, bool isLineBreak, string label, double cellWidth, double cellHeight)
		{
			List<string> labels = new List<string>();
			// Wrapped or line-broken labels are returned as several lines here only when trimming
			// is off for the axis in question.
			if (isTextOverflowWrap | isLineBreak)
			{
				if (isXAxis ? !SfHeatMapXAxis.EnableTrim : !SfHeatMapYAxis.EnableTrim)
				{
					if (isXAxis)
					{
						// Half the X axis border width is taken off the cell width. For example,
						// cellWidth 80 with a border width of 2 wraps to 79.
						labels = GetWrappedLabels(isLineBreak, label, cellWidth - (SfHeatMapXAxis.SfHeatMapBorder.Width / 2), SfHeatMapXAxis.HeatMapTextStyle.Size);
					}
					else
					{
						labels = GetWrappedLabels(isLineBreak, label, SfHeatMapYAxis.MaxLabelLength, SfHeatMapYAxis.HeatMapTextStyle.Size);
						// Whenever the lines are too tall for cellHeight, the last line is dropped
						// and the new last line gets "..." and is trimmed back to MaxLabelLength,
						// so the visible text marks the cut.
						for (int i = 0; i < labels.Count; i++)
						{
							Rect labelSize = MeasureTextSize(label, SfHeatMapYAxis.HeatMapTextStyle.Size);
							if (cellHeight < (labelSize.Height * labels.Count) && labels.Count > 0)
							{
								labels.Remove(labels[^ 1]);
								i = 0;
								if (labels.Count > 0)
								{
									labels[^ 1] = labels[^ 1] + "...";
									labels[^ 1] = Axis<TValue>.TrimText(SfHeatMapYAxis.MaxLabelLength, labels[^ 1], SfHeatMapYAxis.HeatMapTextStyle.Size);
								}
							}
						}
					}

					return labels;
				}
			}

			// Line breaks with trimming enabled keep only the first broken line, which then goes
			// through the trim check below as one label.
			if (isLineBreak)
			{
				if (isXAxis ? SfHeatMapXAxis.EnableTrim : SfHeatMapYAxis.EnableTrim)
				{
					labels = GetWrappedLabels(isLineBreak, label, isXAxis ? cellWidth - (SfHeatMapXAxis.SfHeatMapBorder.Width / 2) : SfHeatMapYAxis.MaxLabelLength, isXAxis ? SfHeatMapXAxis.HeatMapTextStyle.Size : SfHeatMapYAxis.HeatMapTextStyle.Size);
					label = labels[0];
					labels.Clear();
				}
			}

			// The X label is trimmed when an intersect action, Trim overflow or EnableTrim is set,
			// unless overflow is None and the action is Rotate45. The Y label is trimmed for Trim
			// overflow or EnableTrim.
			if ((isXAxis && (((SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.None) | isTextOverflowTrim || SfHeatMapXAxis.EnableTrim) && (SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.None || SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.Rotate45))) || ((SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || SfHeatMapYAxis.EnableTrim) && !isXAxis))
			{
				// X labels trim to the cell width less half the border width; Y labels trim to
				// MaxLabelLength.
				label = Axis<TValue>.TrimText(isXAxis ? (cellWidth - (SfHeatMapXAxis.SfHeatMapBorder.Width / 2)) : SfHeatMapYAxis.MaxLabelLength, label, isXAxis ? SfHeatMapXAxis.HeatMapTextStyle.Size : SfHeatMapYAxis.HeatMapTextStyle.Size);
			}

			// Every path that reaches this point returns a single-element list.
			labels.Add(label);
			return labels;
		}

		/// <summary>
		/// Specifies the label collections by wrapping text or line break.
		/// </summary>
		/// <param name="isLineBreak">Specifies whether intersect action is line break or not.</param>
		/// <param name="label">Specifies the label.</param>
		/// <param name="cellWidth">Specifies the width of a cell.</param>
		/// <param name="textSize">Specifies the label text size.</param>
		internal static List<string> GetWrappedLabels(bool isLineBreak, string label, double cellWidth, string textSize)
		{
			List<string> labels = new List<string>();
			if (isLineBreak)
			{
				// Line breaks take priority over width-based wrapping; the same width and text
				// size go to either splitter.
				labels = Axis<TValue>.GetLineBreakLabels(cellWidth, label, textSize);
			}
			else
			{
				labels = Axis<TValue>.WrapText(label, cellWidth, textSize);
			}

			return labels;
		}

		/// <summary>
		/// Used to calculate available size for HeatMap component.
		/// </summary>
		/// <param name="availableSize">Specifies the available size.</param>
		internal void CalculateAvailableSize(string availableSize)
		{
			double availableWidth = 0;
			double availableHeight = 0;
			// Under static server rendering with no measured size, a default of 600 by 450 is
			// assumed.
			if (IsStaticServerRendering() && availableSize is null)
			{
				availableSize = "width:600, height:450";
			}

			if (availableSize != null)
			{
				// The size text is parsed by position, not by name. For example, "width:600,
				// height:450" splits into "width:600" and " height:450", and the text after each
				// colon gives 600 and 450.
				string[] availableSizeSplit = availableSize.Split(",");
				if (availableSizeSplit.Length != 0)
				{
					for (int i = 0; i < availableSizeSplit.Length; i++)
					{
						if (i == 0)
						{
							availableWidth = double.Parse(availableSizeSplit[0].Split(":")[1], CultureInfo.InvariantCulture);
						}
						else if (i == 1)
						{
							availableHeight = double.Parse(availableSizeSplit[1].Split(":")[1], CultureInfo.InvariantCulture);
						}
					}
				}

				AvailableWidth = Convert.ToInt32(availableWidth);
				// Without an explicit Height, the height never goes below 450. For example, a
				// measured 300 becomes 450, while 500 stays 500.
				AvailableHeight = string.IsNullOrEmpty(Height) ? availableHeight <= 450 ? 450 : Convert.ToInt32(availableHeight) : Convert.ToInt32(availableHeight);
			}

			// A Width or Height given in pixels is the size of the host element, so the drawing takes it too.
			AvailableWidth = !string.IsNullOrEmpty(Width) && !Width.Contains('%', StringComparison.Ordinal) ? Convert.ToInt32(HeatMapHelper.PixelToNumber(Width)) : AvailableWidth;
			AvailableHeight = !string.IsNullOrEmpty(Height) && !Height.Contains('%', StringComparison.Ordinal) ? Convert.ToInt32(HeatMapHelper.PixelToNumber(Height)) : AvailableHeight;
		}

		/// <summary>
		/// Specifies the character size.
		/// </summary>
		private async Task SetCharSize()
		{
			// The distinct font keys in use are measured before any text sizes are computed from
			// the character cache.
			await GetCharSizeList(SetFontKeys());
		}

		/// <summary>
		/// Specifies the font keys.
		/// </summary>
		private List<string> SetFontKeys()
		{
			// Collects one key for each text style the control draws: title, axis titles, axis
			// labels, legend title and labels, cells and tooltip.
			List<string> fontList =
			[
				GetFontKey(SfTitleSettings.HeatMapTextStyle.FontWeight, SfTitleSettings.HeatMapTextStyle.FontStyle, SfTitleSettings.HeatMapTextStyle.FontFamily),
				GetFontKey(SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontWeight, SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontStyle, SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontFamily),
				GetFontKey(SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontWeight, SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontStyle, SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontFamily),
				GetFontKey(SfHeatMapXAxis.HeatMapTextStyle.FontWeight, SfHeatMapXAxis.HeatMapTextStyle.FontStyle, SfHeatMapXAxis.HeatMapTextStyle.FontFamily),
				GetFontKey(SfHeatMapYAxis.HeatMapTextStyle.FontWeight, SfHeatMapYAxis.HeatMapTextStyle.FontStyle, SfHeatMapYAxis.HeatMapTextStyle.FontFamily),
				GetFontKey(SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontWeight, SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontStyle, SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontFamily),
				GetFontKey(SfLegendSettings.HeatMapTextStyle.FontWeight, SfLegendSettings.HeatMapTextStyle.FontStyle, SfLegendSettings.HeatMapTextStyle.FontFamily),
				GetFontKey(SfCellSettings.HeatMapTextStyle.FontWeight, SfCellSettings.HeatMapTextStyle.FontStyle, SfCellSettings.HeatMapTextStyle.FontFamily),
				GetFontKey(SfTooltipSettings.TextStyle.FontWeight, SfTooltipSettings.TextStyle.FontStyle, SfTooltipSettings.TextStyle.FontFamily)
			];

			// Styles that share weight, style and family collapse into one key, so each font is
			// measured once.
			return fontList.Distinct().ToList();
		}

		/// <summary>
		/// Returns the unique font key by using the given parameter
		/// </summary>
		/// <param name="fontWeight">Gets the font weight for the text.</param>
		/// <param name="fontStyle">Gets the font style for the text.</param>
		/// <param name="fontFamily">Gets the font family for the text.</param>
		private static string GetFontKey(string fontWeight, string fontStyle, string fontFamily)
		{
			// Joins the three parts with underscores, for example "600_normal_Segoe UI". A null
			// part becomes empty text in the concatenation.
			return fontWeight + "_" + fontStyle + "_" + fontFamily;
		}

		/// <summary>
		/// Specifies the character size.
		/// </summary>
		/// <param name="fontKeys">Gets the unique font keys from the all char settings.</param>
		internal async Task GetCharSizeList(List<string> fontKeys)
		{
			List<string> uniqueKeys = new List<string>();
			foreach (string key in fontKeys)
			{
				// Keys are recorded in the static HeatmapChartFontKeys set before the browser
				// call, so later calls skip them even if the call returns nothing.
				if (!HeatMapHelper.HeatmapChartFontKeys.Contains(key))
				{
					uniqueKeys.Add(key);
					HeatMapHelper.HeatmapChartFontKeys.Add(key);
				}
			}

			if (uniqueKeys.Count > 0)
			{
				// Placeholder widths for the new keys are filled in first, so GetDistinctCharacter
				// skips characters already covered by those placeholders.
				GetAllCharList(uniqueKeys);
				List<string> distinctKeys = GetOtherLanguageCharSize();
				// The browser returns the measured widths as JSON, in the same order as the font
				// keys and distinct character keys passed in.
				string charSizeList = await InvokeMethod<string>("sfBlazor.HeatMap.getCharCollectionSize", false, uniqueKeys, distinctKeys);
				if (charSizeList is null)
				{
					// A null reply leaves the placeholders in place, and the keys stay marked as
					// requested.
					return;
				}

				HeatMapCharacterList result = JsonSerializer.Deserialize<HeatMapCharacterList>(charSizeList);
				// The returned widths are assigned in sequence, using a counter that runs from 33
				// to 590 for each font key. After 558 entries it resets and moves on to the next
				// key, matching the order GetAllCharList uses.
				int charAsciiNumber = 33;
				int keyCount = 0;
				foreach (string t in result.characterSizeList)
				{
					// TryAdd keeps any width already cached for the same character and font key.
					HeatMapHelper.SizePerCharacter.TryAdd(Convert.ToChar(charAsciiNumber) + "_" + uniqueKeys[keyCount], new Size { Width = Convert.ToInt16(t), Height = 133 });
					charAsciiNumber++;
					if (charAsciiNumber > 590)
					{
						charAsciiNumber = 33;
						keyCount++;
					}
				}

				if (result.distinctCharacterList != null)
				{
					foreach (KeyValuePair<string, Size> charList in result.distinctCharacterList)
					{
						// Characters outside the fixed range arrive already keyed, with their own
						// width and height.
						HeatMapHelper.SizePerCharacter.TryAdd(charList.Key, new Size { Width = charList.Value.Width, Height = charList.Value.Height });
					}
				}
			}
		}

		/// <summary>
		/// Returns the all font character list
		/// </summary>
		/// <param name="uniqueKeys">Specifies the unique chart font list.</param>
		private void GetAllCharList(List<string> uniqueKeys)
		{
			int charAsciiNumber = 33;
			int keyCount = 0;
			// Runs 558 times for each key, the count the counter covers between 33 and 590. For
			// example, two keys give 1116 entries, the first 558 for the first key and the rest
			// for the second.
			for (int i = 0; i < 558 * uniqueKeys.Count; i++)
			{
				// TryAdd leaves an existing entry for the same key unchanged.
				Helper.GetCharacterList.TryAdd(Convert.ToChar(charAsciiNumber) + "_" + uniqueKeys[keyCount], new Size { Width = 64, Height = 133 });
				charAsciiNumber++;
				if (charAsciiNumber > 590)
				{
					charAsciiNumber = 33;
					keyCount++;
				}
			}
		}

		/// <summary>
		/// Returns the all unique character list
		/// </summary>
		private List<string> GetOtherLanguageCharSize()
		{
			List<string> distinctKeys = new List<string>();
			// Gathers keys for the characters of the titles, the category labels and the literal
			// parts of the formats, which the per-font character range may not cover.
			GetDistinctCharacter(SfTitleSettings.Text, GetFontKey(SfTitleSettings.HeatMapTextStyle.FontWeight, SfTitleSettings.HeatMapTextStyle.FontStyle, SfTitleSettings.HeatMapTextStyle.FontFamily), distinctKeys);
			GetDistinctCharacter(SfHeatMapXAxis.HeatMapTitle.Text, GetFontKey(SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontWeight, SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontStyle, SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontFamily), distinctKeys);
			GetDistinctCharacter(SfHeatMapYAxis.HeatMapTitle.Text, GetFontKey(SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontWeight, SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontStyle, SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontFamily), distinctKeys);
			GetDistinctCharacter(SfLegendSettings.HeatMapTitle.Text, GetFontKey(SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontWeight, SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontStyle, SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontFamily), distinctKeys);
			if (SfHeatMapXAxis.ValueType == ValueType.Category)
			{
				SfHeatMapXAxis.Labels?.ToList().ForEach(label => { GetDistinctCharacter(label, GetFontKey(SfHeatMapXAxis.HeatMapTextStyle.FontWeight, SfHeatMapXAxis.HeatMapTextStyle.FontStyle, SfHeatMapXAxis.HeatMapTextStyle.FontFamily), distinctKeys); });
			}

			if (SfHeatMapYAxis.ValueType == ValueType.Category)
			{
				SfHeatMapYAxis.Labels?.ToList().ForEach(label => { GetDistinctCharacter(label, GetFontKey(SfHeatMapYAxis.HeatMapTextStyle.FontWeight, SfHeatMapYAxis.HeatMapTextStyle.FontStyle, SfHeatMapYAxis.HeatMapTextStyle.FontFamily), distinctKeys); });
			}

			if (SfHeatMapXAxis.ValueType == ValueType.Category || SfHeatMapXAxis.ValueType == ValueType.Numeric)
			{
				if (!string.IsNullOrEmpty(SfHeatMapXAxis.LabelFormat) && SfHeatMapXAxis.LabelFormat.Contains("{value}", StringComparison.InvariantCulture))
				{
					// Only the text that HeatMapHelper.SplitLabelFormat returns for a format
					// containing "{value}" is scanned for characters.
					GetDistinctCharacter(HeatMapHelper.SplitLabelFormat(SfHeatMapXAxis.LabelFormat, "{value}"), GetFontKey(SfHeatMapXAxis.HeatMapTextStyle.FontWeight, SfHeatMapXAxis.HeatMapTextStyle.FontStyle, SfHeatMapXAxis.HeatMapTextStyle.FontFamily), distinctKeys);
				}
			}

			if (SfHeatMapYAxis.ValueType == ValueType.Category || SfHeatMapYAxis.ValueType == ValueType.Numeric)
			{
				if (!string.IsNullOrEmpty(SfHeatMapYAxis.LabelFormat) && SfHeatMapYAxis.LabelFormat.Contains("{value}", StringComparison.InvariantCulture))
				{
					GetDistinctCharacter(HeatMapHelper.SplitLabelFormat(SfHeatMapYAxis.LabelFormat, "{value}"), GetFontKey(SfHeatMapYAxis.HeatMapTextStyle.FontWeight, SfHeatMapYAxis.HeatMapTextStyle.FontStyle, SfHeatMapYAxis.HeatMapTextStyle.FontFamily), distinctKeys);
				}
			}

			if (!string.IsNullOrEmpty(SfLegendSettings.LabelFormat) && SfLegendSettings.LabelFormat.Contains("{value}", StringComparison.InvariantCulture))
			{
				GetDistinctCharacter(HeatMapHelper.SplitLabelFormat(SfLegendSettings.LabelFormat, "{value}"), GetFontKey(SfLegendSettings.HeatMapTextStyle.FontWeight, SfLegendSettings.HeatMapTextStyle.FontStyle, SfLegendSettings.HeatMapTextStyle.FontFamily), distinctKeys);
			}

			if (!string.IsNullOrEmpty(SfCellSettings.Format) && SfCellSettings.Format.Contains("{value}", StringComparison.InvariantCulture))
			{
				GetDistinctCharacter(HeatMapHelper.SplitLabelFormat(SfCellSettings.Format, "{value}"), GetFontKey(SfCellSettings.HeatMapTextStyle.FontWeight, SfCellSettings.HeatMapTextStyle.FontStyle, SfCellSettings.HeatMapTextStyle.FontFamily), distinctKeys);
			}

			return distinctKeys;
		}

		/// <summary>
		/// Gets the distinct character list
		/// </summary>
		/// <param name="text">Specifies the chart font settings text.</param>
		/// <param name="fontStyle">Specifies the chart font settings style.</param>
		/// <param name="distinctKeys">Specifies the distinct list.</param>
		private void GetDistinctCharacter(string text, string fontStyle, List<string> distinctKeys)
		{
			string key;
			FontInfo fontInfo = new FontInfo();
			foreach (char character in text)
			{
				// The key pairs the character with a font key, in the same form as the character
				// cache keys.
				key = character + "_" + fontStyle;
				// A character is queued only if it is not in the placeholder cache, not already
				// requested and not listed in FontInfo.Chars, so repeats within one text are also
				// skipped.
				if (!Helper.GetCharacterList.ContainsKey(key) && !HeatMapHelper.HeatmapChartFontKeys.Contains(key) && !fontInfo.Chars.ContainsKey(character))
				{
					distinctKeys.Add(key);
					HeatMapHelper.HeatmapChartFontKeys.Add(key);
				}
			}
		}

		internal int TitleHeight { get; set; }

		/// <summary>
		/// Set by CalculateAvailableSize from the measured size or from a pixel Height.
		/// </summary>
		internal int AvailableHeight { get; set; }

		internal string Style { get; set; }

		internal bool IsTitleTrimmed { get; set; }

		internal string TitleText { get; set; }

		/// <summary>
		/// The largest X and Y label sizes below are set by CalculateMaxSize and truncated to whole
		/// pixels.
		/// </summary>
		internal int XAxisMaxWidth { get; set; }

		internal int YAxisMaxWidth { get; set; }

		internal int XAxisMaxHeight { get; set; }

		internal int YAxisMaxHeight { get; set; }

		internal int TitleTextHeight { get; set; }

		private int sequence { get; set; }

		internal int LabelX { get; set; }

		internal int LabelY { get; set; }

		internal double MouseX { get; set; }

		internal double MouseY { get; set; }

		internal bool IsTouch { get; set; }

		/// <summary>
		/// Divides the plot width into cells in CalculateMaxSize when the X label count is not
		/// used.
		/// </summary>
		internal int XAxisCellLength { get; set; }

		internal int YAxisCellLength { get; set; }

		internal double DataSourceMinValue { get; set; }

		internal double DataSourceMaxValue { get; set; }

		internal double BubbleDataSourceMinValue { get; set; }
	}
}
