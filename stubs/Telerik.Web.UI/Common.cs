// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// Plain Web Forms controls with the members that the project's pages call; they work with
// ordinary postbacks (no client-side framework, no skins).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>Helpers shared by the controls of this stand-in.</summary>
    internal static class Util
    {
        /// <summary>The rows of a data source: DataSet (first table), DataTable, IListSource or IEnumerable.</summary>
        internal static IEnumerable Resolve(object source)
        {
            if (source == null) return null;
            if (source is DataSet ds) return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null;
            if (source is DataTable dt) return dt.DefaultView;
            if (source is IListSource ls) return ls.GetList();
            if (source is IEnumerable e) return e;
            throw new HttpException("The data source must be an IListSource or IEnumerable, not " + source.GetType().FullName + ".");
        }

        /// <summary>The value of a field of one data row or object (null for DBNull).</summary>
        internal static object Eval(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            object value;
            if (item is DataRowView drv) value = drv[field];
            else if (item is DataRow row) value = row[field];
            else value = DataBinder.GetPropertyValue(item, field);
            return value is DBNull ? null : value;
        }

        internal static string Format(object value, string format)
        {
            if (value == null) return "";
            return string.IsNullOrEmpty(format) ? Convert.ToString(value) : string.Format(format, value);
        }

        internal static string Js(string s) { return HttpUtility.JavaScriptStringEncode(s ?? ""); }

        /// <summary>The text a cell shows: its Text, or the text of the controls in it.</summary>
        internal static string CellText(Control cell)
        {
            var tc = cell as TableCell;
            string text;
            if (!cell.HasControls()) text = tc != null ? tc.Text : "";
            else
            {
                var sb = new StringBuilder();
                AppendText(cell, sb);
                text = sb.ToString();
            }
            text = HttpUtility.HtmlDecode(text ?? "").Replace('\u00a0', ' ');
            return text.Trim();
        }

        static void AppendText(Control c, StringBuilder sb)
        {
            foreach (Control child in c.Controls)
            {
                if (!child.Visible || child is IButtonControl || child is GridSelectBox) continue;
                if (child is CheckBox cb) { sb.Append(cb.Checked ? "True" : "False"); continue; }
                if (child is HyperLink hl) { sb.Append(hl.Text); continue; }
                if (child is ITextControl t) { sb.Append(t.Text); continue; }
                if (child is DataBoundLiteralControl dl) { sb.Append(dl.Text); continue; }
                AppendText(child, sb);
            }
        }

        /// <summary>Registers a script that runs once the page has loaded.</summary>
        internal static void StartupScript(Control c, string key, string script)
        {
            var page = c.Page;
            if (page == null) return;
            page.ClientScript.RegisterStartupScript(typeof(Util), key, script, true);
        }

        /// <summary>Script that defines the $find(id) registry used by RadWindow and RadContextMenu (once per page).</summary>
        internal static void RegisterClientRegistry(Control c)
        {
            if (c.Page == null) return;
            const string script =
                "window.__radObjects=window.__radObjects||{};" +
                "window.__radRegister=function(o){window.__radObjects[o.get_id()]=o;" +
                "if(window.Sys&&Sys.Application&&Sys.Application.addComponent){try{Sys.Application.addComponent(o);}catch(e){}}};" +
                "if(!window.$find){window.$find=function(id){return window.__radObjects[id]||null;};}";
            c.Page.ClientScript.RegisterClientScriptBlock(typeof(Util), "radRegistry", script, true);
        }
    }
}

// Namespaces that pages import without using a type from them: each holds one internal type so
// that the using directives resolve.
namespace Telerik.Web.UI.Calendar { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Charting { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Grid { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.GridExcelBuilder { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.PivotGridServer { internal static class NamespaceMarker { } }
