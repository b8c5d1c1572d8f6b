/*
 * Declares the element kinds of the web charts and, for each kind, an enum of its setting names,
 * then groups the kinds into per-page string lists. Most setting enums prefix every member with
 * the kind's name, but RGDGauge's uses RGDG and two PivotGrid members use Pivot. The chart kinds
 * share one eight-slot layout, while the gauge and grid kinds have layouts of their own.
 * GetChartDxKnd builds its lists from the kind enum's member names, so those names are the exact
 * strings its callers receive.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    // The element kinds of the web (DevExpress-style) charts and the property names each stores in
    // TF_FCHART_DX, and the kinds shown per toolbar page.
    public partial class FcSubWizard2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// ToString on a member yields its name, and GetChartDxKnd stores those names, so renaming
        /// a member changes the kind strings it produces.
        /// </summary>
        public enum DxControlElementEnum
        {
            /// <summary>
            /// All five bar kinds land on the first page list in GetChartDxKnd.
            /// </summary>
            CommonBar, StackedBar, Bar3D, StackedBar3D, ManhattanBar3D,
            Line, Line3D,
            Area, Area3D,
            Pie, Doughnut, Pie3D, Doughnut3D,
            Funnel, Funnel3D,
            Gauge, RGDGauge,
            GridView, PivotGrid
        }

        /// <summary>
        /// Each of the fifteen chart enums keeps the same order (X, Y, Series, LegendStyle, Height,
        /// Width, EptExcel, AllRow), so one ordinal names the same slot in each; for example, 4 is
        /// CommonBarHeight, LineHeight and Pie3DHeight alike.
        /// </summary>
        public enum DxCommonBarEnum { CommonBarX, CommonBarY, CommonBarSeries, CommonBarLegendStyle, CommonBarHeight, CommonBarWidth, CommonBarEptExcel, CommonBarAllRow }
        public enum DxStackedBarEnum { StackedBarX, StackedBarY, StackedBarSeries, StackedBarLegendStyle, StackedBarHeight, StackedBarWidth, StackedBarEptExcel, StackedBarAllRow }
        public enum DxLineEnum { LineX, LineY, LineSeries, LineLegendStyle, LineHeight, LineWidth, LineEptExcel, LineAllRow }
        public enum DxAreaEnum { AreaX, AreaY, AreaSeries, AreaLegendStyle, AreaHeight, AreaWidth, AreaEptExcel, AreaAllRow }
        public enum DxPieEnum { PieX, PieY, PieSeries, PieLegendStyle, PieHeight, PieWidth, PieEptExcel, PieAllRow }
        public enum DxDoughnutEnum { DoughnutX, DoughnutY, DoughnutSeries, DoughnutLegendStyle, DoughnutHeight, DoughnutWidth, DoughnutEptExcel, DoughnutAllRow }
        public enum DxFunnelEnum { FunnelX, FunnelY, FunnelSeries, FunnelLegendStyle, FunnelHeight, FunnelWidth, FunnelEptExcel, FunnelAllRow }
        public enum DxBar3DEnum { Bar3DX, Bar3DY, Bar3DSeries, Bar3DLegendStyle, Bar3DHeight, Bar3DWidth, Bar3DEptExcel, Bar3DAllRow }
        public enum DxStackedBar3DEnum { StackedBar3DX, StackedBar3DY, StackedBar3DSeries, StackedBar3DLegendStyle, StackedBar3DHeight, StackedBar3DWidth, StackedBar3DEptExcel, StackedBar3DAllRow }
        public enum DxManhattanBar3DEnum { ManhattanBar3DX, ManhattanBar3DY, ManhattanBar3DSeries, ManhattanBar3DLegendStyle, ManhattanBar3DHeight, ManhattanBar3DWidth, ManhattanBar3DEptExcel, ManhattanBar3DAllRow }
        public enum DxLine3DEnum { Line3DX, Line3DY, Line3DSeries, Line3DLegendStyle, Line3DHeight, Line3DWidth, Line3DEptExcel, Line3DAllRow }
        public enum DxArea3DEnum { Area3DX, Area3DY, Area3DSeries, Area3DLegendStyle, Area3DHeight, Area3DWidth, Area3DEptExcel, Area3DAllRow }
        public enum DxPie3DEnum { Pie3DX, Pie3DY, Pie3DSeries, Pie3DLegendStyle, Pie3DHeight, Pie3DWidth, Pie3DEptExcel, Pie3DAllRow }
        public enum DxDoughnut3DEnum { Doughnut3DX, Doughnut3DY, Doughnut3DSeries, Doughnut3DLegendStyle, Doughnut3DHeight, Doughnut3DWidth, Doughnut3DEptExcel, Doughnut3DAllRow }
        public enum DxFunnel3DEnum { Funnel3DX, Funnel3DY, Funnel3DSeries, Funnel3DLegendStyle, Funnel3DHeight, Funnel3DWidth, Funnel3DEptExcel, Funnel3DAllRow }
        /// <summary>
        /// RGDG and Gauge share a ten-member layout: TargetCol, CmpCol, Content, PerCount, then a
        /// SV/EV pair each for Red, Yellow and Green.
        /// </summary>
        public enum DxRGDGEnum { RGDGTargetCol, RGDGCmpCol, RGDGContent, RGDGPerCount, RGDGRedSV, RGDGRedEV, RGDGYellowSV, RGDGYellowEV, RGDGGreenSV, RGDGGreenEV }
        public enum DxGaugeEnum { GaugeTargetCol, GaugeCmpCol, GaugeContent, GaugePerCount, GaugeRedSV, GaugeRedEV, GaugeYellowSV, GaugeYellowEV, GaugeGreenSV, GaugeGreenEV }
        /// <summary>
        /// PivotGrid begins with the five GridView slots in the same order and adds three field
        /// slots and two totals switches.
        /// </summary>
        public enum DxPivotGridEnum { PivotGridHeight, PivotGridWidth, PivotGridRNum, PivotGridEptExcel, PivotGridAllRow, PivotGridFieldX, PivotGridFieldY, PivotGridFieldZ, PivotShowColTotals, PivotShowRowTotals }
        public enum DxGridViewEnum { GridViewHeight, GridViewWidth, GridViewRNum, GridViewEptExcel, GridViewAllRow }

        /// <summary>Element kinds per page: bars, lines, areas, pies and doughnuts, funnels, gauges, lists.</summary>
        private static List<string>[] GetChartDxKnd()
        {
            // Seven groups cover 5+2+2+4+2+2+2 = 19 kinds, which is every member of
            // DxControlElementEnum once; a new kind that is not added here appears in no list.
            DxControlElementEnum[][] groups = {
                new[] { DxControlElementEnum.CommonBar, DxControlElementEnum.StackedBar, DxControlElementEnum.Bar3D, DxControlElementEnum.StackedBar3D, DxControlElementEnum.ManhattanBar3D },
                new[] { DxControlElementEnum.Line, DxControlElementEnum.Line3D },
                new[] { DxControlElementEnum.Area, DxControlElementEnum.Area3D },
                new[] { DxControlElementEnum.Pie, DxControlElementEnum.Doughnut, DxControlElementEnum.Pie3D, DxControlElementEnum.Doughnut3D },
                new[] { DxControlElementEnum.Funnel, DxControlElementEnum.Funnel3D },
                new[] { DxControlElementEnum.Gauge, DxControlElementEnum.RGDGauge },
                new[] { DxControlElementEnum.GridView, DxControlElementEnum.PivotGrid } };
            // Index i of the result matches group i, e.g. result[0] is the bar page and result[6]
            // holds "GridView" and "PivotGrid".
            List<string>[] result = new List<string>[groups.Length];
            for (int i = 0; i < groups.Length; i++)
            {
                // New lists are built on every call, so a caller may change them without affecting
                // later calls.
                result[i] = new List<string>();
                foreach (DxControlElementEnum e in groups[i]) result[i].Add(e.ToString());
            }
            return result;
        }
    }
}
