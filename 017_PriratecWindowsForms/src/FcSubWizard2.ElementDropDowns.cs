/*
 * Fills the chart and gauge settings drop-downs of FcSubWizard2 with choices derived from a
 * query's result columns. InitDDLCol takes the SQL text under SOURCE_SQL_SUB in dr, sends it to a
 * remote data service, and reads back only the column names of the first returned table. It builds
 * two Text/Value lists: one of those column names and one of localized legend positions. The
 * DxControlElementEnum argument then selects which group of drop-downs receives copies of the
 * lists. Nothing is bound when the SQL text is missing or the service returns no table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2 : System.Windows.Forms.Form
    {
		/// <summary>
		/// Rebuilds the drop-downs for one chart or gauge type. A caller must pass the element
		/// being edited, because only that group's controls change and every other group keeps its
		/// current binding.
		/// </summary>
		private void InitDDLCol(DxControlElementEnum dxCee)
		{
			// A DBNull value gives an empty string from ToString, so a DBNull SQL text is caught
			// by the IsNullOrEmpty test as well as a null or blank one; all three return without
			// touching any control.
			if (dr["SOURCE_SQL_SUB"] != null && !string.IsNullOrEmpty(dr["SOURCE_SQL_SUB"].ToString()))
			{
				// The query text is the only parameter, sent under the key SQL_SCHEMA; the service
				// name and this key must match what the remote side expects.
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("SQL_SCHEMA", dr["SOURCE_SQL_SUB"].ToString());
				PriratecDataSet sds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("RptChart.rem", parameters);
				// A null result or an empty table collection ends the method silently, leaving
				// earlier data sources in place.
				if (sds != null && sds.Tables.Count > 0)
				{
					// Only the column schema of the first table is read; its rows are never looked
					// at, so a query that returns no rows still yields a full column list.
					DataTable dtTmp = sds.Tables[0];

					// Each row shows and stores the same string, so a selected value is the exact
					// result column name.
					DataTable dtDdlCol = new DataTable("DropDownList");
					dtDdlCol.Columns.Add("Text", System.Type.GetType("System.String"));
					dtDdlCol.Columns.Add("Value", System.Type.GetType("System.String"));
					// With Value as primary key, LoadDataRow updates a row whose key already
					// exists instead of adding a second one, so each value appears at most once in
					// the list.
					dtDdlCol.PrimaryKey = new DataColumn[] { dtDdlCol.Columns["Value"] };
					// A blank first entry lets the user leave a choice unset; it takes the empty
					// key, so it cannot be repeated later.
					dtDdlCol.LoadDataRow(new string[] { "", "" }, true);
					// Worked example: result columns REGION and AMOUNT give the rows ("", ""),
					// ("REGION", "REGION") and ("AMOUNT", "AMOUNT"), in the column order of the
					// result.
					foreach (DataColumn dc in dtTmp.Columns)
					{
						string colNo = dc.ColumnName ;
						dtDdlCol.LoadDataRow(new string[] { colNo, colNo}, true);
					}

					// Legend positions use the same Text/Value shape and primary key, so both
					// lists can be bound the same way.
					DataTable dtLegendPosition = new DataTable("DropDownList");
					dtLegendPosition.Columns.Add("Text", System.Type.GetType("System.String"));
					dtLegendPosition.Columns.Add("Value", System.Type.GetType("System.String"));
					dtLegendPosition.PrimaryKey = new DataColumn[] { dtLegendPosition.Columns["Value"] };
					dtLegendPosition.LoadDataRow(new string[] { "", "" }, true);
                    // Text comes from a localized resource, while Value stays the fixed code UP,
                    // DOWN, LEFT or RIGHT, so a stored setting does not depend on the user's
                    // language.
                    dtLegendPosition.LoadDataRow(new string[] { ResourceCenter.ResourceManager["INV.FCHART.UP"], "UP" }, true);
                    dtLegendPosition.LoadDataRow(new string[] { ResourceCenter.ResourceManager["INV.FCHART.DOWN"], "DOWN" }, true);
                    dtLegendPosition.LoadDataRow(new string[] { ResourceCenter.ResourceManager["INV.FCHART.LEFT"], "LEFT" }, true);
                    dtLegendPosition.LoadDataRow(new string[] { ResourceCenter.ResourceManager["INV.FCHART.RIGHT"], "RIGHT" }, true);

					// Each branch binds one chart type's drop-downs; an enum value with no branch
					// binds nothing.
					if (dxCee == DxControlElementEnum.CommonBar)
					{
						// Each control gets its own Copy of the table. Controls bound to one
						// shared table share a single currency position on the form, so picking a
						// column for X would also move Y and Series.
						ddlCommonBarX.DataSource = dtDdlCol.Copy();
						ddlCommonBarX.DisplayMember = "Text";
						ddlCommonBarX.ValueMember = "Value";
						ddlCommonBarX.Refresh();

						// Y uses the same column list as X, so the same column may be chosen for
						// both.
						ddlCommonBarY.DataSource = dtDdlCol.Copy();
						ddlCommonBarY.DisplayMember = "Text";
						ddlCommonBarY.ValueMember = "Value";
						ddlCommonBarY.Refresh();

						ddlCommonBarSeries.DataSource = dtDdlCol.Copy();
						ddlCommonBarSeries.DisplayMember = "Text";
						ddlCommonBarSeries.ValueMember = "Value";
						ddlCommonBarSeries.Refresh();

						// The legend drop-down receives a copy of the position list instead of the
						// column list.
						ddlCommonBarLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlCommonBarLegendStyle.DisplayMember = "Text";
						ddlCommonBarLegendStyle.ValueMember = "Value";
						ddlCommonBarLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.StackedBar)
					{
						// Stacked bar uses the same four bindings as common bar, X, Y, Series and
						// legend, against its own controls.
						ddlStackedBarX.DataSource = dtDdlCol.Copy();
						ddlStackedBarX.DisplayMember = "Text";
						ddlStackedBarX.ValueMember = "Value";
						ddlStackedBarX.Refresh();

						ddlStackedBarY.DataSource = dtDdlCol.Copy();
						ddlStackedBarY.DisplayMember = "Text";
						ddlStackedBarY.ValueMember = "Value";
						ddlStackedBarY.Refresh();

						ddlStackedBarSeries.DataSource = dtDdlCol.Copy();
						ddlStackedBarSeries.DisplayMember = "Text";
						ddlStackedBarSeries.ValueMember = "Value";
						ddlStackedBarSeries.Refresh();

						ddlStackedBarLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlStackedBarLegendStyle.DisplayMember = "Text";
						ddlStackedBarLegendStyle.ValueMember = "Value";
						ddlStackedBarLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Bar3D)
					{
						// Three-dimensional bar: the same column lists for X, Y and Series, and a
						// legend list.
						ddlBar3DX.DataSource = dtDdlCol.Copy();
						ddlBar3DX.DisplayMember = "Text";
						ddlBar3DX.ValueMember = "Value";
						ddlBar3DX.Refresh();

						ddlBar3DY.DataSource = dtDdlCol.Copy();
						ddlBar3DY.DisplayMember = "Text";
						ddlBar3DY.ValueMember = "Value";
						ddlBar3DY.Refresh();

						ddlBar3DSeries.DataSource = dtDdlCol.Copy();
						ddlBar3DSeries.DisplayMember = "Text";
						ddlBar3DSeries.ValueMember = "Value";
						ddlBar3DSeries.Refresh();

						ddlBar3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlBar3DLegendStyle.DisplayMember = "Text";
						ddlBar3DLegendStyle.ValueMember = "Value";
						ddlBar3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.StackedBar3D)
					{
						// Stacked three-dimensional bar follows the identical pattern with its own
						// controls.
						ddlStackedBar3DX.DataSource = dtDdlCol.Copy();
						ddlStackedBar3DX.DisplayMember = "Text";
						ddlStackedBar3DX.ValueMember = "Value";
						ddlStackedBar3DX.Refresh();

						ddlStackedBar3DY.DataSource = dtDdlCol.Copy();
						ddlStackedBar3DY.DisplayMember = "Text";
						ddlStackedBar3DY.ValueMember = "Value";
						ddlStackedBar3DY.Refresh();

						ddlStackedBar3DSeries.DataSource = dtDdlCol.Copy();
						ddlStackedBar3DSeries.DisplayMember = "Text";
						ddlStackedBar3DSeries.ValueMember = "Value";
						ddlStackedBar3DSeries.Refresh();

						ddlStackedBar3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlStackedBar3DLegendStyle.DisplayMember = "Text";
						ddlStackedBar3DLegendStyle.ValueMember = "Value";
						ddlStackedBar3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.ManhattanBar3D)
					{
						// Manhattan bar binds the same four drop-downs.
						ddlManhattanBar3DX.DataSource = dtDdlCol.Copy();
						ddlManhattanBar3DX.DisplayMember = "Text";
						ddlManhattanBar3DX.ValueMember = "Value";
						ddlManhattanBar3DX.Refresh();

						ddlManhattanBar3DY.DataSource = dtDdlCol.Copy();
						ddlManhattanBar3DY.DisplayMember = "Text";
						ddlManhattanBar3DY.ValueMember = "Value";
						ddlManhattanBar3DY.Refresh();

						ddlManhattanBar3DSeries.DataSource = dtDdlCol.Copy();
						ddlManhattanBar3DSeries.DisplayMember = "Text";
						ddlManhattanBar3DSeries.ValueMember = "Value";
						ddlManhattanBar3DSeries.Refresh();

						ddlManhattanBar3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlManhattanBar3DLegendStyle.DisplayMember = "Text";
						ddlManhattanBar3DLegendStyle.ValueMember = "Value";
						ddlManhattanBar3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Line)
					{
						// Line chart: same X, Y, Series and legend bindings.
						ddlLineX.DataSource = dtDdlCol.Copy();
						ddlLineX.DisplayMember = "Text";
						ddlLineX.ValueMember = "Value";
						ddlLineX.Refresh();

						ddlLineY.DataSource = dtDdlCol.Copy();
						ddlLineY.DisplayMember = "Text";
						ddlLineY.ValueMember = "Value";
						ddlLineY.Refresh();

						ddlLineSeries.DataSource = dtDdlCol.Copy();
						ddlLineSeries.DisplayMember = "Text";
						ddlLineSeries.ValueMember = "Value";
						ddlLineSeries.Refresh();

						ddlLineLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlLineLegendStyle.DisplayMember = "Text";
						ddlLineLegendStyle.ValueMember = "Value";
						ddlLineLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Line3D)
					{
						// Three-dimensional line: same pattern.
						ddlLine3DX.DataSource = dtDdlCol.Copy();
						ddlLine3DX.DisplayMember = "Text";
						ddlLine3DX.ValueMember = "Value";
						ddlLine3DX.Refresh();

						ddlLine3DY.DataSource = dtDdlCol.Copy();
						ddlLine3DY.DisplayMember = "Text";
						ddlLine3DY.ValueMember = "Value";
						ddlLine3DY.Refresh();

						ddlLine3DSeries.DataSource = dtDdlCol.Copy();
						ddlLine3DSeries.DisplayMember = "Text";
						ddlLine3DSeries.ValueMember = "Value";
						ddlLine3DSeries.Refresh();

						ddlLine3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlLine3DLegendStyle.DisplayMember = "Text";
						ddlLine3DLegendStyle.ValueMember = "Value";
						ddlLine3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Area)
					{
						// Area chart: same pattern.
						ddlAreaX.DataSource = dtDdlCol.Copy();
						ddlAreaX.DisplayMember = "Text";
						ddlAreaX.ValueMember = "Value";
						ddlAreaX.Refresh();

						ddlAreaY.DataSource = dtDdlCol.Copy();
						ddlAreaY.DisplayMember = "Text";
						ddlAreaY.ValueMember = "Value";
						ddlAreaY.Refresh();

						ddlAreaSeries.DataSource = dtDdlCol.Copy();
						ddlAreaSeries.DisplayMember = "Text";
						ddlAreaSeries.ValueMember = "Value";
						ddlAreaSeries.Refresh();

						ddlAreaLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlAreaLegendStyle.DisplayMember = "Text";
						ddlAreaLegendStyle.ValueMember = "Value";
						ddlAreaLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Area3D)
					{
						// Three-dimensional area: same pattern.
						ddlArea3DX.DataSource = dtDdlCol.Copy();
						ddlArea3DX.DisplayMember = "Text";
						ddlArea3DX.ValueMember = "Value";
						ddlArea3DX.Refresh();

						ddlArea3DY.DataSource = dtDdlCol.Copy();
						ddlArea3DY.DisplayMember = "Text";
						ddlArea3DY.ValueMember = "Value";
						ddlArea3DY.Refresh();

						ddlArea3DSeries.DataSource = dtDdlCol.Copy();
						ddlArea3DSeries.DisplayMember = "Text";
						ddlArea3DSeries.ValueMember = "Value";
						ddlArea3DSeries.Refresh();

						ddlArea3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlArea3DLegendStyle.DisplayMember = "Text";
						ddlArea3DLegendStyle.ValueMember = "Value";
						ddlArea3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Pie)
					{
						// Pie chart still gets X, Y and Series column lists plus a legend list,
						// like the bar and line types.
						ddlPieX.DataSource = dtDdlCol.Copy();
						ddlPieX.DisplayMember = "Text";
						ddlPieX.ValueMember = "Value";
						ddlPieX.Refresh();

						ddlPieY.DataSource = dtDdlCol.Copy();
						ddlPieY.DisplayMember = "Text";
						ddlPieY.ValueMember = "Value";
						ddlPieY.Refresh();

						ddlPieSeries.DataSource = dtDdlCol.Copy();
						ddlPieSeries.DisplayMember = "Text";
						ddlPieSeries.ValueMember = "Value";
						ddlPieSeries.Refresh();

						ddlPieLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlPieLegendStyle.DisplayMember = "Text";
						ddlPieLegendStyle.ValueMember = "Value";
						ddlPieLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Doughnut)
					{
						// Doughnut: same four bindings.
						ddlDoughnutX.DataSource = dtDdlCol.Copy();
						ddlDoughnutX.DisplayMember = "Text";
						ddlDoughnutX.ValueMember = "Value";
						ddlDoughnutX.Refresh();

						ddlDoughnutY.DataSource = dtDdlCol.Copy();
						ddlDoughnutY.DisplayMember = "Text";
						ddlDoughnutY.ValueMember = "Value";
						ddlDoughnutY.Refresh();

						ddlDoughnutSeries.DataSource = dtDdlCol.Copy();
						ddlDoughnutSeries.DisplayMember = "Text";
						ddlDoughnutSeries.ValueMember = "Value";
						ddlDoughnutSeries.Refresh();

						ddlDoughnutLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlDoughnutLegendStyle.DisplayMember = "Text";
						ddlDoughnutLegendStyle.ValueMember = "Value";
						ddlDoughnutLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Pie3D)
					{
						// Three-dimensional pie: same four bindings.
						ddlPie3DX.DataSource = dtDdlCol.Copy();
						ddlPie3DX.DisplayMember = "Text";
						ddlPie3DX.ValueMember = "Value";
						ddlPie3DX.Refresh();

						ddlPie3DY.DataSource = dtDdlCol.Copy();
						ddlPie3DY.DisplayMember = "Text";
						ddlPie3DY.ValueMember = "Value";
						ddlPie3DY.Refresh();

						ddlPie3DSeries.DataSource = dtDdlCol.Copy();
						ddlPie3DSeries.DisplayMember = "Text";
						ddlPie3DSeries.ValueMember = "Value";
						ddlPie3DSeries.Refresh();

						ddlPie3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlPie3DLegendStyle.DisplayMember = "Text";
						ddlPie3DLegendStyle.ValueMember = "Value";
						ddlPie3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Doughnut3D)
					{
						// Three-dimensional doughnut: same four bindings.
						ddlDoughnut3DX.DataSource = dtDdlCol.Copy();
						ddlDoughnut3DX.DisplayMember = "Text";
						ddlDoughnut3DX.ValueMember = "Value";
						ddlDoughnut3DX.Refresh();

						ddlDoughnut3DY.DataSource = dtDdlCol.Copy();
						ddlDoughnut3DY.DisplayMember = "Text";
						ddlDoughnut3DY.ValueMember = "Value";
						ddlDoughnut3DY.Refresh();

						ddlDoughnut3DSeries.DataSource = dtDdlCol.Copy();
						ddlDoughnut3DSeries.DisplayMember = "Text";
						ddlDoughnut3DSeries.ValueMember = "Value";
						ddlDoughnut3DSeries.Refresh();

						ddlDoughnut3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlDoughnut3DLegendStyle.DisplayMember = "Text";
						ddlDoughnut3DLegendStyle.ValueMember = "Value";
						ddlDoughnut3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Funnel)
					{
						// Funnel: same four bindings.
						ddlFunnelX.DataSource = dtDdlCol.Copy();
						ddlFunnelX.DisplayMember = "Text";
						ddlFunnelX.ValueMember = "Value";
						ddlFunnelX.Refresh();

						ddlFunnelY.DataSource = dtDdlCol.Copy();
						ddlFunnelY.DisplayMember = "Text";
						ddlFunnelY.ValueMember = "Value";
						ddlFunnelY.Refresh();

						ddlFunnelSeries.DataSource = dtDdlCol.Copy();
						ddlFunnelSeries.DisplayMember = "Text";
						ddlFunnelSeries.ValueMember = "Value";
						ddlFunnelSeries.Refresh();

						ddlFunnelLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlFunnelLegendStyle.DisplayMember = "Text";
						ddlFunnelLegendStyle.ValueMember = "Value";
						ddlFunnelLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Funnel3D)
					{
						// Three-dimensional funnel: same four bindings.
						ddlFunnel3DX.DataSource = dtDdlCol.Copy();
						ddlFunnel3DX.DisplayMember = "Text";
						ddlFunnel3DX.ValueMember = "Value";
						ddlFunnel3DX.Refresh();

						ddlFunnel3DY.DataSource = dtDdlCol.Copy();
						ddlFunnel3DY.DisplayMember = "Text";
						ddlFunnel3DY.ValueMember = "Value";
						ddlFunnel3DY.Refresh();

						ddlFunnel3DSeries.DataSource = dtDdlCol.Copy();
						ddlFunnel3DSeries.DisplayMember = "Text";
						ddlFunnel3DSeries.ValueMember = "Value";
						ddlFunnel3DSeries.Refresh();

						ddlFunnel3DLegendStyle.DataSource = dtLegendPosition.Copy();
						ddlFunnel3DLegendStyle.DisplayMember = "Text";
						ddlFunnel3DLegendStyle.ValueMember = "Value";
						ddlFunnel3DLegendStyle.Refresh();
					}
					else if (dxCee == DxControlElementEnum.RGDGauge)
					{
						// The RGDGauge group has three column drop-downs, CmpCol, Content and
						// TargetCol, and receives no legend position list.
						ddlRGDGCmpCol.DataSource = dtDdlCol.Copy();
						ddlRGDGCmpCol.DisplayMember = "Text";
						ddlRGDGCmpCol.ValueMember = "Value";
						ddlRGDGCmpCol.Refresh();

						ddlRGDGContent.DataSource = dtDdlCol.Copy();
						ddlRGDGContent.DisplayMember = "Text";
						ddlRGDGContent.ValueMember = "Value";
						ddlRGDGContent.Refresh();

						// Each of the three gets its own copy, so the target column can be chosen
						// apart from the compared column.
						ddlRGDGTargetCol.DataSource = dtDdlCol.Copy();
						ddlRGDGTargetCol.DisplayMember = "Text";
						ddlRGDGTargetCol.ValueMember = "Value";
						ddlRGDGTargetCol.Refresh();
					}
					else if (dxCee == DxControlElementEnum.Gauge)
					{
						// Gauge binds the same three column drop-downs as RGDGauge, each to its
						// own copy of the column list.
						ddlGaugeCmpCol.DataSource = dtDdlCol.Copy();
						ddlGaugeCmpCol.DisplayMember = "Text";
						ddlGaugeCmpCol.ValueMember = "Value";
						ddlGaugeCmpCol.Refresh();

						ddlGaugeContent.DataSource = dtDdlCol.Copy();
						ddlGaugeContent.DisplayMember = "Text";
						ddlGaugeContent.ValueMember = "Value";
						ddlGaugeContent.Refresh();

						// This is the last group; after it the method returns and keeps neither
						// table.
						ddlGaugeTargetCol.DataSource = dtDdlCol.Copy();
						ddlGaugeTargetCol.DisplayMember = "Text";
						ddlGaugeTargetCol.ValueMember = "Value";
						ddlGaugeTargetCol.Refresh();
					}
				}
			}
		}
    }
}
