// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadHtmlChart: a column chart drawn as HTML bars, one group per category. Values come from
// DataSource (each series' DataFieldY, labels from PlotArea.XAxis.DataLabelsField) or from the
// series' Items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Builds the whole chart on the server as an HTML table, with one row per category and series
    /// and an inline div bar whose width is scaled to the largest value. Telerik's RadHtmlChart
    /// instead draws the chart in the browser with JavaScript, as SVG.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadHtmlChart : WebControl
    {
        readonly ChartTitle _title = new ChartTitle();
        readonly PlotArea _plotArea = new PlotArea();

        /// <summary>
        /// Skin is stored but never read, so it has no effect on the output. In Telerik, it selects
        /// the chart's visual skin.
        /// </summary>
        public string Skin { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChartTitle ChartTitle { get { return _title; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PlotArea PlotArea { get { return _plotArea; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource { get; set; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            var rows = Util.Resolve(DataSource);
            if (rows == null) return;
            var list = rows.Cast<object>().ToList();
            foreach (var s in _plotArea.Series)
            {
                if (string.IsNullOrEmpty(s.DataFieldY)) continue;
                s.Items.Clear();
                foreach (var row in list)
                {
                    var v = Util.Eval(row, s.DataFieldY);
                    s.Items.Add(new SeriesItem
                    {
                        YValue = v == null ? (decimal?)null : Convert.ToDecimal(v, CultureInfo.InvariantCulture),
                        Name = string.IsNullOrEmpty(_plotArea.XAxis.DataLabelsField) ? "" : Convert.ToString(Util.Eval(row, _plotArea.XAxis.DataLabelsField))
                    });
                }
            }
        }

        protected override object SaveViewState()
        {
            var series = _plotArea.Series.Select(s => (object)new object[]
            {
                s.Items.Select(i => i.Name ?? "").ToArray(),
                s.Items.Select(i => i.YValue.HasValue ? (object)i.YValue.Value : null).ToArray(),
                s.Appearance.FillStyle.BackgroundColor.ToArgb(),
                s.LabelsAppearance.DataFormatString ?? ""
            }).ToArray();
            return new object[] { base.SaveViewState(), _title.Text ?? "", series };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 3) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            _title.Text = (string)a[1];
            var series = (object[])a[2];
            for (int i = 0; i < series.Length && i < _plotArea.Series.Count; i++)
            {
                var s = _plotArea.Series[i];
                var d = (object[])series[i];
                var names = (string[])d[0];
                var values = (object[])d[1];
                s.Items.Clear();
                for (int k = 0; k < names.Length; k++) s.Items.Add(new SeriesItem { Name = names[k], YValue = (decimal?)values[k] });
                s.Appearance.FillStyle.BackgroundColor = Color.FromArgb((int)d[2]);
                s.LabelsAppearance.DataFormatString = (string)d[3];
            }
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(_title.Text)) sb.Append("<div class=\"rhcTitle\" style=\"font-weight:bold;text-align:center\">").Append(HttpUtility.HtmlEncode(_title.Text)).Append("</div>");
            var series = _plotArea.Series.ToList();
            decimal max = series.SelectMany(s => s.Items).Select(i => i.YValue ?? 0).DefaultIfEmpty(0).Max();
            if (max <= 0) max = 1;
            int categories = series.Select(s => s.Items.Count).DefaultIfEmpty(0).Max();
            sb.Append("<table class=\"rhcPlot\">");
            for (int c = 0; c < categories; c++)
            {
                foreach (var s in series)
                {
                    if (c >= s.Items.Count) continue;
                    var item = s.Items[c];
                    decimal v = item.YValue ?? 0;
                    var color = s.Appearance.FillStyle.BackgroundColor;
                    string css = color.IsEmpty || color.A == 0 ? "#4e79a7" : ColorTranslator.ToHtml(Color.FromArgb(color.R, color.G, color.B));
                    string label = string.IsNullOrEmpty(s.LabelsAppearance.DataFormatString) ? v.ToString(CultureInfo.CurrentCulture) : string.Format(s.LabelsAppearance.DataFormatString, v);
                    sb.Append("<tr><td>").Append(HttpUtility.HtmlEncode(string.IsNullOrEmpty(item.Name) ? s.Name : item.Name)).Append("</td><td>")
                      .Append("<div style=\"display:inline-block;height:14px;background:").Append(css).Append(";width:")
                      .Append(((int)(300 * v / max)).ToString(CultureInfo.InvariantCulture)).Append("px\"></div> ")
                      .Append(HttpUtility.HtmlEncode(label)).Append("</td></tr>");
                }
            }
            sb.Append("</table>");
            writer.Write(sb.ToString());
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class PlotArea
    {
        readonly SeriesCollection _series = new SeriesCollection();
        readonly XAxis _xAxis = new XAxis();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SeriesCollection Series { get { return _series; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XAxis XAxis { get { return _xAxis; } }
    }

    public class XAxis
    {
        /// <summary>Field of the data source that names each category.</summary>
        public string DataLabelsField { get; set; }
    }

    public class SeriesCollection : Collection<SeriesBase> { }

    public abstract class SeriesBase
    {
        readonly SeriesItemCollection _items = new SeriesItemCollection();
        readonly SeriesAppearance _appearance = new SeriesAppearance();
        readonly SeriesLabelsAppearance _labels = new SeriesLabelsAppearance();

        public string Name { get; set; }

        /// <summary>Field of the data source that holds the values.</summary>
        public string DataFieldY { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SeriesItemCollection Items { get { return _items; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SeriesAppearance Appearance { get { return _appearance; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SeriesLabelsAppearance LabelsAppearance { get { return _labels; } }
    }

    public class ColumnSeries : SeriesBase { }

    public class SeriesItem
    {
        public decimal? YValue { get; set; }
        public string Name { get; set; }
    }

    public class SeriesItemCollection : Collection<SeriesItem> { }

    public class SeriesAppearance
    {
        readonly FillStyle _fill = new FillStyle();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FillStyle FillStyle { get { return _fill; } }
    }

    public class FillStyle
    {
        public Color BackgroundColor { get; set; }
    }

    public class SeriesLabelsAppearance
    {
        public string DataFormatString { get; set; }
    }
}
