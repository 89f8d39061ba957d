// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadTreeView: nested lists of nodes, each with a check box when CheckBoxes is set. The nodes
// (added in markup or code) and their checked state are kept across postbacks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadTreeNode
    {
        readonly RadTreeNodeCollection _nodes = new RadTreeNodeCollection();

        public RadTreeNode() : this("", "") { }
        public RadTreeNode(string text, string value) { Text = text ?? ""; Value = value ?? ""; }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
        public bool Expanded { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadTreeNodeCollection Nodes { get { return _nodes; } }

        internal RadTreeNodeCollection Owner { get; set; }

        internal object Save() { return new object[] { Text, Value, Checked, Expanded, _nodes.Select(n => n.Save()).ToArray() }; }

        internal static RadTreeNode Load(object state)
        {
            var s = (object[])state;
            var n = new RadTreeNode((string)s[0], (string)s[1]) { Checked = (bool)s[2], Expanded = (bool)s[3] };
            foreach (var c in (object[])s[4]) n.Nodes.Add(Load(c));
            return n;
        }
    }

    /// <summary>A node stands in one collection: adding one that a collection holds moves it (to the end of
    /// this one when it is already here), as System.Web's TreeNodeCollection does.</summary>
    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        protected override void InsertItem(int index, RadTreeNode item)
        {
            var owner = item.Owner;
            if (owner != null)
            {
                int at = owner.IndexOf(item);
                owner.RemoveAt(at);
                if (owner == this && at < index) index--;
            }
            item.Owner = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); }

        protected override void ClearItems() { foreach (var n in this) n.Owner = null; base.ClearItems(); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadTreeView : WebControl, IPostBackDataHandler
    {
        readonly RadTreeNodeCollection _nodes = new RadTreeNodeCollection();

        public string Skin { get; set; }
        public bool CheckBoxes { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadTreeNodeCollection Nodes { get { return _nodes; } }

        /// <summary>The node with this value at any depth, or null.</summary>
        public RadTreeNode FindNodeByValue(string value) { return All().FirstOrDefault(n => n.Value == value); }

        List<RadTreeNode> All()
        {
            var list = new List<RadTreeNode>();
            Action<RadTreeNodeCollection> walk = null;
            walk = c => { foreach (var n in c) { list.Add(n); walk(n.Nodes); } };
            walk(_nodes);
            return list;
        }

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), _nodes.Select(n => n.Save()).ToArray() };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 2) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            _nodes.Clear();
            foreach (var s in (object[])a[1]) _nodes.Add(RadTreeNode.Load(s));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && CheckBoxes && IsEnabled) Page.RegisterRequiresPostBack(this);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (!CheckBoxes) return false;
            var posted = new HashSet<string>(postCollection.GetValues(UniqueID + "$chk") ?? new string[0]);
            var all = All();
            for (int i = 0; i < all.Count; i++) all[i].Checked = posted.Contains(i.ToString());
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) CssClass = "RadTreeView";
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var sb = new StringBuilder();
            int index = 0;
            RenderLevel(sb, _nodes, ref index, true);
            writer.Write(sb.ToString());
        }

        void RenderLevel(StringBuilder sb, RadTreeNodeCollection nodes, ref int index, bool shown)
        {
            sb.Append("<ul style=\"list-style:none;padding-left:18px;margin:0" + (shown ? "" : ";display:none") + "\">");
            foreach (var n in nodes)
            {
                int i = index++;
                sb.Append("<li>");
                if (n.Nodes.Count > 0)
                    sb.Append("<a href=\"#\" style=\"text-decoration:none\" onclick=\"var u=this.parentNode.getElementsByTagName('ul')[0];u.style.display=u.style.display=='none'?'':'none';return false;\">&#177;</a> ");
                if (CheckBoxes)
                {
                    string id = ClientID + "_n" + i;
                    sb.Append("<input type=\"checkbox\" id=\"" + id + "\" name=\"" + UniqueID + "$chk\" value=\"" + i + "\"" + (n.Checked ? " checked=\"checked\"" : "") +
                        (IsEnabled ? "" : " disabled=\"disabled\"") +
                        " onclick=\"var b=this.parentNode.getElementsByTagName('input');for(var k=0;k<b.length;k++)b[k].checked=this.checked;\" />" +
                        "<label for=\"" + id + "\">" + HttpUtility.HtmlEncode(n.Text) + "</label>");
                }
                else sb.Append("<span>").Append(HttpUtility.HtmlEncode(n.Text)).Append("</span>");
                if (n.Nodes.Count > 0) RenderLevel(sb, n.Nodes, ref index, n.Expanded);
                sb.Append("</li>");
            }
            sb.Append("</ul>");
        }
    }
}
