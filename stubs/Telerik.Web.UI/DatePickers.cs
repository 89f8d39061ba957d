// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// Date and time pickers: an HTML5 date / datetime-local / time / month input whose posted value
// becomes SelectedDate (null when empty).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ValidationProperty("SelectedDate")]
    public class RadDatePicker : WebControl, IPostBackDataHandler
    {
        static readonly string[] Formats =
        {
            "yyyy-MM-dd", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss",
            "HH:mm", "HH:mm:ss", "yyyy-MM"
        };

        public string Skin { get; set; }

        /// <summary>The chosen date (with its time for the date-time and time pickers), or null.</summary>
        [Bindable(true)]
        public DateTime? SelectedDate
        {
            get { return (DateTime?)ViewState["SelectedDate"]; }
            set { ViewState["SelectedDate"] = value; }
        }

        /// <summary>The HTML input type and the format of its value.</summary>
        internal virtual string InputType { get { return "date"; } }
        internal virtual string InputFormat { get { return "yyyy-MM-dd"; } }

        /// <summary>Combines a posted value with the date already held (time pickers keep the date part).</summary>
        internal virtual DateTime Combine(DateTime posted) { return posted; }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Input; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            var d = SelectedDate;
            writer.AddAttribute(HtmlTextWriterAttribute.Value, d.HasValue ? d.Value.ToString(InputFormat, CultureInfo.InvariantCulture) : "");
            base.AddAttributesToRender(writer);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && IsEnabled) Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer) { }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            if (v == null) return false;
            v = v.Trim();
            DateTime? value = null;
            DateTime d;
            if (v.Length > 0)
            {
                if (DateTime.TryParseExact(v, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(v, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    value = Combine(d);
                else return false;
            }
            SelectedDate = value;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
    }

    /// <summary>A time of day: SelectedTime, or SelectedDate (today's date with that time).</summary>
    public class RadTimePicker : RadDatePicker
    {
        internal override string InputType { get { return "time"; } }
        internal override string InputFormat { get { return "HH:mm"; } }

        internal override DateTime Combine(DateTime posted)
        {
            var day = SelectedDate.HasValue ? SelectedDate.Value.Date : DateTime.Today;
            return day + posted.TimeOfDay;
        }

        public TimeSpan? SelectedTime
        {
            get { var d = SelectedDate; return d.HasValue ? d.Value.TimeOfDay : (TimeSpan?)null; }
            set { SelectedDate = value.HasValue ? DateTime.Today + value.Value : (DateTime?)null; }
        }
    }

    /// <summary>A month: SelectedDate is the first day of the chosen month.</summary>
    public class RadMonthYearPicker : RadDatePicker
    {
        internal override string InputType { get { return "month"; } }
        internal override string InputFormat { get { return "yyyy-MM"; } }
        internal override DateTime Combine(DateTime posted) { return new DateTime(posted.Year, posted.Month, 1); }
    }
}
