/*
 * Renders the gauge's one active tooltip from the tooltip state shared on the cascaded gauge, read
 * through LinearGauge.Tooltip.TooltipSetting. Flags on that state (IsPointer, IsRange, IsTitle,
 * PointerTooltip and RangeTooltip) select an HTML div that holds template output or an SvgTooltip
 * component. The SvgTooltip gets its text, fonts, border, location and rectangle copied from the
 * same state. The method only reads that state, so location, rectangle and content must already be
 * set when it renders. If no branch matches, the component emits nothing.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Tooltip Render
    /// </summary>
    public class TooltipRender : OwningComponentBase
    {
        /// <summary>
        /// Specifies the LinearGauge
        /// </summary>
        [CascadingParameter] private SfLinearGauge LinearGauge { get; set; }

        /// <inheritdoc  />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The tooltip state chooses which single tooltip renders; the branches are tested in
            // order and only the first one that matches draws anything.
            TooltipCollection tooltip = LinearGauge.Tooltip.TooltipSetting;
            // A user template takes precedence over the built-in tooltip, for pointers when a
            // pointer template exists and for ranges when a range template exists, unless the
            // matching tooltip is turned off.
            if ((LinearGauge.TooltipSettings.TooltipTemplate != null && tooltip.IsPointer && !tooltip.PointerTooltip) || (LinearGauge.TooltipSettings.RangeSettings.TooltipTemplate != null && tooltip.IsRange && !tooltip.RangeTooltip))
            {
                // The outer div uses the same id, the gauge ID plus "_Tooltip", as the title
                // branch, so either tooltip is found under one id.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "id", LinearGauge.ID + "_Tooltip");
                // The template container is absolutely positioned in pixels at the tooltip
                // location and does not catch pointer events, so the hover stays on the element
                // beneath it.
                __builder.AddAttribute(2, "style", "position: absolute;pointer-events:none;z-index:10; left: " + tooltip.Location.X.ToString(LinearGauge.Culture) + "px; top:" + tooltip.Location.Y.ToString(LinearGauge.Culture) + "px;");
                // When the pointer condition holds it wins, and the range template is used only in
                // the remaining case.
                if (LinearGauge.TooltipSettings.TooltipTemplate != null && tooltip.IsPointer)
                {
                    // Pointer template output goes straight into the positioned container, without
                    // the inner wrapper div that the range case gets.
                    __builder.AddContent(3, LinearGauge.Tooltip.RenderTooltipTemplate("Pointer"));
                }
                else
                {
                    // Control also reaches here when a pointer template exists but IsPointer is
                    // false, because the outer guard then passed through its range half.
                    __builder.OpenElement(4, "div");
                    __builder.AddAttribute(5, "id", LinearGauge.ID + "_Tooltip_TooltipTemplate");
                    __builder.AddContent(6, LinearGauge.Tooltip.RenderTooltipTemplate("Range"));
                    __builder.CloseElement();
                }
                // Closes the positioned container. The template content added above sits inside
                // it.
                __builder.CloseElement();
            }
            else if (tooltip.IsTitle)
            {
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "id", LinearGauge.ID + "_Tooltip");
                // The title tooltip has a fixed 20-pixel left offset, and only its top follows the
                // hover location.
                __builder.AddAttribute(9, "style", "position: absolute;pointer-events:none;z-index:10; left: 20px; top:" + tooltip.Location.Y.ToString(LinearGauge.Culture) + "px;");
                // Title content also comes from RenderTooltipTemplate with the "Title" kind,
                // although this branch tests no template setting.
                __builder.AddContent(10, LinearGauge.Tooltip.RenderTooltipTemplate("Title"));
                __builder.CloseElement();
            }
            else if (tooltip.IsRange && LinearGauge.TooltipSettings.RangeSettings != null && !tooltip.RangeTooltip)
            {
                // Control reaches this range tooltip only if the template and title branches did
                // not match. With IsRange set and RangeTooltip false, that means no range template
                // exists, or IsTitle took precedence.
                __builder.OpenComponent<SvgTooltip>(11);
                __builder.AddComponentParameter(12, "ID", LinearGauge.ID + "_");
                // The tooltip text is only RangeTooltipStart, passed through as it stands.
                __builder.AddComponentParameter(13, "Content", tooltip.RangeTooltipStart);
                __builder.AddComponentParameter(14, "ControlName", "LinearGauge");
                __builder.AddComponentParameter(15, "IsIE", LinearGauge.ElementInfo.IsIE);
                // Font, border and fill values come from the Range-prefixed fields of the tooltip
                // state. The pointer branch below reads from a separate set of fields.
                __builder.AddComponentParameter(16, "FontColor", tooltip.RangeFontColor);
                __builder.AddComponentParameter(17, "FontFamily", tooltip.RangeFontFamily);
                __builder.AddComponentParameter(18, "FontStyle", tooltip.RangeFontStyle);
                __builder.AddComponentParameter(19, "FontWeight", tooltip.RangeFontWeight);
                __builder.AddComponentParameter(20, "FontOpacity", tooltip.RangeFontOpacity);
                __builder.AddComponentParameter(21, "BorderColor", tooltip.RangeTooltipStroke);
                __builder.AddComponentParameter(22, "BorderWidth", tooltip.RangeTooltipStrokeWidth);
                __builder.AddComponentParameter(23, "BorderDashArray", tooltip.RangeTooltipStrokeDashArray);
                // LocationX and LocationY carry the hover point, while X, Y, Height and Width
                // carry the tooltip rectangle. All are passed as they stand, with no culture
                // formatting or offset applied here.
                __builder.AddComponentParameter(24, "LocationX", tooltip.Location.X);
                __builder.AddComponentParameter(25, "LocationY", tooltip.Location.Y);
                __builder.AddComponentParameter(26, "X", tooltip.TooltipRect.X);
                __builder.AddComponentParameter(27, "Y", tooltip.TooltipRect.Y);
                __builder.AddComponentParameter(28, "Height", tooltip.TooltipRect.Height);
                __builder.AddComponentParameter(29, "Width", tooltip.TooltipRect.Width);
                __builder.AddComponentParameter(30, "TextSize", tooltip.RangeFontSize);
                __builder.AddComponentParameter(31, "Fill", tooltip.RangeTooltipFill);
                // Opacity is fixed at 1 and the arrow is switched off. Of the arrow settings, only
                // IsInverted follows the state, through ArrowInverted.
                __builder.AddComponentParameter(32, "Opacity", 1d);
                __builder.AddComponentParameter(33, "IsInverted", tooltip.ArrowInverted);
                __builder.AddComponentParameter(34, "RenderArrow", false);
                __builder.AddComponentParameter(35, "Theme", LinearGauge.Theme);
                __builder.CloseComponent();
            }
            else if (tooltip.IsPointer && string.IsNullOrEmpty(LinearGauge.TooltipSettings.Template) && !tooltip.PointerTooltip)
            {
                // This branch tests the string Template setting, not TooltipTemplate. With
                // IsPointer set, PointerTooltip false and Template non-empty, no earlier branch
                // matched, so nothing renders.
                __builder.OpenComponent<SvgTooltip>(36);
                __builder.AddComponentParameter(37, "ID", LinearGauge.ID + "_");
                // The tooltip text is the pointer's value field, passed through without formatting
                // here.
                __builder.AddComponentParameter(38, "Content", tooltip.PointerValue);
                __builder.AddComponentParameter(39, "ControlName", "LinearGauge");
                __builder.AddComponentParameter(40, "IsIE", LinearGauge.ElementInfo.IsIE);
                __builder.AddComponentParameter(41, "FontColor", tooltip.PointerFontColor);
                __builder.AddComponentParameter(42, "FontFamily", tooltip.PointerFontFamily);
                __builder.AddComponentParameter(43, "FontStyle", tooltip.PointerFontStyle);
                __builder.AddComponentParameter(44, "FontWeight", tooltip.PointerFontWeight);
                __builder.AddComponentParameter(45, "FontOpacity", tooltip.PointerFontOpacity);
                // The border reads the unprefixed TooltipStroke fields, although the font settings
                // above use the Pointer-prefixed ones.
                __builder.AddComponentParameter(46, "BorderColor", tooltip.TooltipStroke);
                __builder.AddComponentParameter(47, "BorderWidth", tooltip.TooltipStrokeWidth);
                __builder.AddComponentParameter(48, "BorderDashArray", tooltip.TooltipStrokeDashArray);
                __builder.AddComponentParameter(49, "LocationX", tooltip.Location.X);
                __builder.AddComponentParameter(50, "LocationY", tooltip.Location.Y);
                __builder.AddComponentParameter(51, "X", tooltip.TooltipRect.X);
                __builder.AddComponentParameter(52, "Y", tooltip.TooltipRect.Y);
                __builder.AddComponentParameter(53, "Height", tooltip.TooltipRect.Height);
                __builder.AddComponentParameter(54, "Width", tooltip.TooltipRect.Width);
                __builder.AddComponentParameter(55, "TextSize", tooltip.PointerFontSize);
                // The fill comes from TooltipColor, where the range branch uses RangeTooltipFill.
                __builder.AddComponentParameter(56, "Fill", tooltip.TooltipColor);
                __builder.AddComponentParameter(57, "Opacity", 1d);
                // As in the range tooltip, the arrow is never rendered, and IsInverted is passed
                // on from ArrowInverted.
                __builder.AddComponentParameter(58, "IsInverted", tooltip.ArrowInverted);
                __builder.AddComponentParameter(59, "RenderArrow", false);
                __builder.AddComponentParameter(60, "Theme", LinearGauge.Theme);
                __builder.CloseComponent();
            }
        }
    }
}
