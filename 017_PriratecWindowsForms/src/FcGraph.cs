using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;

namespace FlashChart
{
    /// <summary>
    /// A report chart (FusionCharts Flash chart): its display attributes, edited by the chart wizards
    /// (bound controls and the property grid) and stored as XML in TF_FCHART.DATA_SCHEMA, and the
    /// data XML it builds from a data table for the Flash movie. Colours are RRGGBB, flags "1"/"0".
    /// </summary>
    public abstract class FcGraph : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly Dictionary<string, string> _attrs = new Dictionary<string, string>();

        protected string Get(string name, string dft = "")
        {
            string v;
            return _attrs.TryGetValue(name, out v) ? v : dft;
        }

        protected void Set(string name, string value)
        {
            if (Get(name) == (value ?? "")) return;
            _attrs[name] = value ?? "";
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null) h(this, new PropertyChangedEventArgs(name));
        }

        [Category("Title")] public string Caption { get { return Get("Caption"); } set { Set("Caption", value); } }
        [Category("Title")] public string SubCaption { get { return Get("SubCaption"); } set { Set("SubCaption", value); } }
        [Category("Title")] public string XAxisName { get { return Get("XAxisName"); } set { Set("XAxisName", value); } }
        [Category("Title")] public string YAxisName { get { return Get("YAxisName"); } set { Set("YAxisName", value); } }
        [Category("Background")] public string BgColor { get { return Get("BgColor", "FFFFFF"); } set { Set("BgColor", value); } }
        [Category("Background")] public string BgAlpha { get { return Get("BgAlpha", "100"); } set { Set("BgAlpha", value); } }
        [Category("Background")] public string CanvasBgColor { get { return Get("CanvasBgColor", "FFFFFF"); } set { Set("CanvasBgColor", value); } }
        [Category("Background")] public string CanvasBaseColor { get { return Get("CanvasBaseColor", "CCCCCC"); } set { Set("CanvasBaseColor", value); } }
        [Category("Background")] public string CanvasBaseDepth { get { return Get("CanvasBaseDepth"); } set { Set("CanvasBaseDepth", value); } }
        [Category("Background")] public string ShowCanvasBg { get { return Get("ShowCanvasBg", "1"); } set { Set("ShowCanvasBg", value); } }
        [Category("Background")] public string ShowCanvasBase { get { return Get("ShowCanvasBase", "1"); } set { Set("ShowCanvasBase", value); } }
        [Category("Display")] public string Animation { get { return Get("Animation", "1"); } set { Set("Animation", value); } }
        [Category("Display")] public string Shownames { get { return Get("Shownames", "1"); } set { Set("Shownames", value); } }
        [Category("Display")] public string ShowValues { get { return Get("ShowValues", "1"); } set { Set("ShowValues", value); } }
        [Category("Display")] public string ShowLimits { get { return Get("ShowLimits", "1"); } set { Set("ShowLimits", value); } }
        [Category("Display")] public string RotateNames { get { return Get("RotateNames", "0"); } set { Set("RotateNames", value); } }
        [Category("Display")] public string ShowLegend { get { return Get("ShowLegend", "1"); } set { Set("ShowLegend", value); } }
        [Category("Display")] public string ShowPercentageInLabel { get { return Get("ShowPercentageInLabel", "0"); } set { Set("ShowPercentageInLabel", value); } }
        [Category("Number")] public string FormatNumberScale { get { return Get("FormatNumberScale", "0"); } set { Set("FormatNumberScale", value); } }
        [Category("Number")] public string YAxisMaxValue { get { return Get("YAxisMaxValue"); } set { Set("YAxisMaxValue", value); } }
        [Category("Number")] public string YAxisMinValue { get { return Get("YAxisMinValue"); } set { Set("YAxisMinValue", value); } }
        [Category("Font")] public string BaseFontSize { get { return Get("BaseFontSize"); } set { Set("BaseFontSize", value); } }
        [Category("Font")] public string BaseFontColor { get { return Get("BaseFontColor", "000000"); } set { Set("BaseFontColor", value); } }
        [Category("Font")] public string OutCnvBaseFontSize { get { return Get("OutCnvBaseFontSize"); } set { Set("OutCnvBaseFontSize", value); } }
        [Category("Font")] public string OutCnvBaseFontColor { get { return Get("OutCnvBaseFontColor", "000000"); } set { Set("OutCnvBaseFontColor", value); } }
        /// <summary>Colours of the sets/series in order, RRGGBB separated by commas (the palette buttons).</summary>
        [Category("Background")] public string Colors { get { return Get("Colors"); } set { Set("Colors", value); } }

        /// <summary>The data the chart is drawn from.</summary>
        [XmlIgnore, Browsable(false)] public DataTable DataSource { get; set; }
        /// <summary>Column styles of the source grid: give the series captions.</summary>
        [XmlIgnore, Browsable(false)] public CColumnStyleInfoCollection ColumnsInfo { get; set; }
        /// <summary>Decimal places of the values.</summary>
        [XmlIgnore, Browsable(false)] public string DecimalPrecision { get; set; }
        /// <summary>Columns named by the chart that the data source does not hold (after GetXml).</summary>
        [XmlIgnore, Browsable(false)] public List<string> LostColumns { get; private set; } = new List<string>();

        /// <summary>The columns the chart reads.</summary>
        protected abstract IEnumerable<string> UsedColumns();

        /// <summary>Writes the categories, datasets or sets of the chart.</summary>
        protected abstract void WriteData(XmlWriter w, DataTable table);

        /// <summary>
        /// Builds the FusionCharts data XML: a graph element with the display attributes and the data.
        /// Empty without data; columns the data lacks go to LostColumns; a value that is no number gives
        /// "ERR:" and the reason.
        /// </summary>
        public string GetXml()
        {
            LostColumns = new List<string>();
            DataTable table = DataSource;
            if (table == null) return "";
            foreach (string col in UsedColumns())
                if (!string.IsNullOrEmpty(col) && !table.Columns.Contains(col) && !LostColumns.Contains(col))
                    LostColumns.Add(col);
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings st = new XmlWriterSettings { OmitXmlDeclaration = true };
            try
            {
                using (XmlWriter w = XmlWriter.Create(sb, st))
                {
                    w.WriteStartElement("graph");
                    foreach (KeyValuePair<string, string> a in Attributes())
                        if (!string.IsNullOrEmpty(a.Value))
                            w.WriteAttributeString(a.Key, a.Value);
                    if (LostColumns.Count == 0)
                        WriteData(w, table);
                    w.WriteEndElement();
                }
            }
            catch (FormatException ex)
            {
                return "ERR:" + ex.Message;
            }
            return sb.ToString();
        }

        private IEnumerable<KeyValuePair<string, string>> Attributes()
        {
            string[] names = { "Caption", "SubCaption", "XAxisName", "YAxisName", "BgColor", "BgAlpha", "CanvasBgColor",
                "CanvasBaseColor", "CanvasBaseDepth", "ShowCanvasBg", "ShowCanvasBase", "Animation", "Shownames", "ShowValues",
                "ShowLimits", "RotateNames", "ShowLegend", "ShowPercentageInLabel", "FormatNumberScale", "YAxisMaxValue",
                "YAxisMinValue", "BaseFontSize", "BaseFontColor", "OutCnvBaseFontSize", "OutCnvBaseFontColor" };
            foreach (string n in names)
            {
                string attr = char.ToLowerInvariant(n[0]) + n.Substring(1);
                if (n == "Shownames") attr = "showNames";
                yield return new KeyValuePair<string, string>(attr, (string)GetType().GetProperty(n).GetValue(this, null));
            }
            yield return new KeyValuePair<string, string>("decimalPrecision", DecimalPrecision);
        }

        /// <summary>The caption of a column: its grid header when the grid knows it, else its name.</summary>
        protected string ColumnCaption(string col)
        {
            if (ColumnsInfo != null && ColumnsInfo[col] != null)
                return CDataGrid.GetColumnHeaderText(ColumnsInfo[col]);
            return col;
        }

        /// <summary>The palette colour of the n-th set or series, empty when none is set.</summary>
        protected string ColorAt(int n)
        {
            if (string.IsNullOrEmpty(Colors)) return "";
            string[] c = Colors.Split(',');
            return c.Length == 0 ? "" : c[n % c.Length].Trim();
        }

        protected static decimal ToNumber(object v, string col)
        {
            if (v == null || v == DBNull.Value || Convert.ToString(v) == "") return 0m;
            decimal d;
            if (v is IConvertible && !(v is string)) return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
            if (decimal.TryParse(Convert.ToString(v), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
            throw new FormatException(col + ": '" + v + "' is not a number");
        }

        protected static string Text(decimal d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A one-series chart (column, bar, line, area, pie, doughnut, funnel): one set per X value, the Y values of equal X added up.</summary>
    public class FcSingleSeries : FcGraph
    {
        private string _x, _y;
        [Category("Data")] public string DataMemberX { get { return _x; } set { _x = value; } }
        [Category("Data")] public string DataMemberY { get { return _y; } set { _y = value; } }

        protected override IEnumerable<string> UsedColumns()
        {
            return new[] { DataMemberX, DataMemberY };
        }

        protected override void WriteData(XmlWriter w, DataTable table)
        {
            if (string.IsNullOrEmpty(DataMemberX) || string.IsNullOrEmpty(DataMemberY)) return;
            List<string> names = new List<string>();
            Dictionary<string, decimal> sums = new Dictionary<string, decimal>();
            Dictionary<string, string> hover = new Dictionary<string, string>();
            foreach (DataRow r in table.Rows)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                string x = Convert.ToString(r[DataMemberX]);
                if (!sums.ContainsKey(x)) { names.Add(x); sums[x] = 0m; hover[x] = HoverText(r); }
                sums[x] += ToNumber(r[DataMemberY], DataMemberY);
            }
            for (int i = 0; i < names.Count; i++)
            {
                w.WriteStartElement("set");
                w.WriteAttributeString("name", names[i]);
                w.WriteAttributeString("value", Text(sums[names[i]]));
                if (!string.IsNullOrEmpty(hover[names[i]])) w.WriteAttributeString("hoverText", hover[names[i]]);
                string c = ColorAt(i);
                if (!string.IsNullOrEmpty(c)) w.WriteAttributeString("color", c);
                w.WriteEndElement();
            }
        }

        protected virtual string HoverText(DataRow r)
        {
            return "";
        }
    }

    /// <summary>A line chart: as the one-series chart, with a column giving each point's hover text.</summary>
    public class FcLine2D : FcSingleSeries
    {
        private string _hover;
        [Category("Data")] public string HoverTextMember { get { return _hover; } set { _hover = value; } }

        protected override IEnumerable<string> UsedColumns()
        {
            return new[] { DataMemberX, DataMemberY, HoverTextMember };
        }

        protected override string HoverText(DataRow r)
        {
            return string.IsNullOrEmpty(HoverTextMember) ? "" : Convert.ToString(r[HoverTextMember]);
        }
    }

    /// <summary>
    /// A multi-series chart: the categories are the values of the DataCategory columns (joined by "/"),
    /// one dataset per value of DataSeries, each set the sum of DataSeriesValue for its category.
    /// </summary>
    public class FcMultiSeries : FcGraph
    {
        private List<string> _category = new List<string>();
        private string _series, _seriesValue;
        [Category("Data")] public List<string> DataCategory { get { return _category; } set { _category = value; } }
        [Category("Data")] public string DataSeries { get { return _series; } set { _series = value; } }
        [Category("Data")] public string DataSeriesValue { get { return _seriesValue; } set { _seriesValue = value; } }

        protected override IEnumerable<string> UsedColumns()
        {
            List<string> cols = new List<string>(DataCategory ?? new List<string>());
            cols.Add(DataSeries);
            cols.Add(DataSeriesValue);
            return cols;
        }

        private string CategoryOf(DataRow r)
        {
            List<string> parts = new List<string>();
            foreach (string c in DataCategory) parts.Add(Convert.ToString(r[c]));
            return string.Join("/", parts.ToArray());
        }

        protected override void WriteData(XmlWriter w, DataTable table)
        {
            if (DataCategory == null || DataCategory.Count == 0 || string.IsNullOrEmpty(DataSeries) || string.IsNullOrEmpty(DataSeriesValue)) return;
            List<string> cats = new List<string>(), series = new List<string>();
            Dictionary<string, decimal> sums = new Dictionary<string, decimal>();
            foreach (DataRow r in table.Rows)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                string c = CategoryOf(r), s = Convert.ToString(r[DataSeries]);
                if (!cats.Contains(c)) cats.Add(c);
                if (!series.Contains(s)) series.Add(s);
                decimal old;
                sums.TryGetValue(c + "\n" + s, out old);
                sums[c + "\n" + s] = old + ToNumber(r[DataSeriesValue], DataSeriesValue);
            }
            w.WriteStartElement("categories");
            for (int i = 0; i < cats.Count; i++)
            {
                w.WriteStartElement("category");
                w.WriteAttributeString("name", cats[i]);
                string hover = CategoryHover(i);
                if (!string.IsNullOrEmpty(hover)) w.WriteAttributeString("hoverText", hover);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            for (int j = 0; j < series.Count; j++)
            {
                w.WriteStartElement("dataset");
                w.WriteAttributeString("seriesName", series[j]);
                string color = ColorAt(j);
                if (!string.IsNullOrEmpty(color)) w.WriteAttributeString("color", color);
                foreach (string c in cats)
                {
                    decimal v;
                    w.WriteStartElement("set");
                    if (sums.TryGetValue(c + "\n" + series[j], out v)) w.WriteAttributeString("value", Text(v));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        protected virtual string CategoryHover(int index)
        {
            return "";
        }
    }

    /// <summary>A multi-series column chart whose categories carry hover texts (DataCategoryHover, in category order).</summary>
    public class FcMSColumn2D : FcMultiSeries
    {
        private List<string> _hover = new List<string>();
        [Category("Data")] public List<string> DataCategoryHover { get { return _hover; } set { _hover = value; } }

        protected override string CategoryHover(int index)
        {
            return DataCategoryHover != null && index < DataCategoryHover.Count ? DataCategoryHover[index] : "";
        }
    }

    /// <summary>The chart types, their classes, and saving, loading and showing a chart.</summary>
    public static class FcCharts
    {
        /// <summary>Chart types by wizard tab: one series, several series, other.</summary>
        public static readonly string[][] ChartKnd = {
            new[] { "Column2D", "Column3D", "Bar2D", "Line2D", "Area2D", "Pie2D", "Pie3D", "Doughnut2D", "Funnel" },
            new[] { "MSColumn2D", "MSColumn3D", "MSBar2D", "MSLine", "MSArea2D", "StCol2D", "StCol3D", "StBar2D", "StArea2D", "Col2DLineDY", "Col3DLineDY" },
            new string[0]
        };

        /// <summary>The chart class of a chart type, null for a type the charts do not know.</summary>
        public static Type GetType(string chartType)
        {
            if (chartType == "Line2D") return typeof(FcLine2D);
            if (chartType == "MSColumn2D") return typeof(FcMSColumn2D);
            if (Array.IndexOf(ChartKnd[0], chartType) >= 0) return typeof(FcSingleSeries);
            if (Array.IndexOf(ChartKnd[1], chartType) >= 0) return typeof(FcMultiSeries);
            return null;
        }

        /// <summary>The stored form (XML) of a chart.</summary>
        public static string SaveChart(Type t, FcGraph chart)
        {
            XmlSerializer xs = new XmlSerializer(t);
            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                xs.Serialize(sw, chart);
                return sw.ToString();
            }
        }

        /// <summary>A chart of class t read from its stored form; a new one when the form is empty; null without a class.</summary>
        public static object LoadChart(string schema, Type t)
        {
            if (t == null) return null;
            if (string.IsNullOrEmpty(schema)) return Activator.CreateInstance(t);
            XmlSerializer xs = new XmlSerializer(t);
            using (StringReader sr = new StringReader(schema))
                return xs.Deserialize(sr);
        }

        /// <summary>Folder of the chart movies (FCF_type.swf), beside the program.</summary>
        public static string ChartsFolder = Path.Combine(Application.StartupPath, "Charts");

        /// <summary>The Flash movie address that shows the data XML as a chart of the given type and size.</summary>
        public static string GetChartXML(string chartType, string xml, int width, int height)
        {
            return Path.Combine(ChartsFolder, "FCF_" + chartType + ".swf") + "?chartWidth=" + width + "&chartHeight=" + height
                + "&dataXML=" + Uri.EscapeDataString(xml ?? "");
        }
    }
}
