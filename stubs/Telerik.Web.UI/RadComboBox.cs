// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadComboBox: a drop-down list (a <select>), or with CheckBoxes a list of check boxes. Items,
// selection and checked state are kept across postbacks; SelectedIndexChanged is raised when the
// posted choice differs. With EnableLoadOnDemand a search box posts its text and ItemsRequested
// fills the list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false), ValidationProperty("SelectedValue")]
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        readonly RadComboBoxItemCollection _items;
        bool _requestItems, _more;

        public RadComboBox()
        {
            _items = new RadComboBoxItemCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadComboBoxItemCollection Items { get { return _items; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public bool AutoPostBack { get; set; }
        public string Skin { get; set; }

        /// <summary>Show a check box per item (read back through each item's Checked).</summary>
        public bool CheckBoxes { get; set; }

        /// <summary>Show a search box; its text is posted and ItemsRequested fills the list.</summary>
        public bool EnableLoadOnDemand { get; set; }

        public event EventHandler<RadComboBoxSelectedIndexChangedEventArgs> SelectedIndexChanged;
        public event EventHandler<RadComboBoxItemsRequestedEventArgs> ItemsRequested;

        /// <summary>
        /// SelectedIndex and SelectedItem are internal in this stub, so page code cannot read or
        /// set them and has to go through SelectedValue, Text or an item's Selected; in Telerik
        /// both are public properties of RadComboBox.
        /// </summary>
        internal int SelectedIndex
        {
            get
            {
                for (int i = 0; i < _items.Count; i++) if (_items[i].Selected) return i;
                // A plain drop-down shows (and posts) its first item when none is chosen.
                return !CheckBoxes && !EnableLoadOnDemand && _items.Count > 0 ? 0 : -1;
            }
            set
            {
                for (int i = 0; i < _items.Count; i++) _items[i].Selected = i == value;
            }
        }

        internal RadComboBoxItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : _items[i]; } }

        public string SelectedValue
        {
            get { var i = SelectedItem; return i == null ? "" : i.Value; }
            set
            {
                var match = _items.FirstOrDefault(x => x.Value == value);
                if (match != null) SelectedIndex = _items.IndexOf(match);
            }
        }

        /// <summary>The selected item's text (the search text with load on demand; the checked
        /// items' texts with check boxes). Setting it selects the item with that text.</summary>
        public string Text
        {
            get
            {
                if (CheckBoxes) return string.Join(", ", _items.Where(i => i.Checked).Select(i => i.Text));
                var s = SelectedItem;
                if (s != null) return s.Text;
                return (string)ViewState["Text"] ?? "";
            }
            set
            {
                var match = _items.FirstOrDefault(x => x.Text == value);
                if (match != null) SelectedIndex = _items.IndexOf(match);
                else ViewState["Text"] = value;
            }
        }

        public RadComboBoxItem FindItemByValue(string value) { return _items.FindItemByValue(value); }

        /// <summary>Replaces the items with those of DataSource.</summary>
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            var rows = Util.Resolve(DataSource);
            if (rows == null) return;
            _items.Clear();
            foreach (var row in rows)
            {
                string text = string.IsNullOrEmpty(DataTextField) ? Convert.ToString(row) : Convert.ToString(Util.Eval(row, DataTextField));
                string value = string.IsNullOrEmpty(DataValueField) ? text : Convert.ToString(Util.Eval(row, DataValueField));
                _items.Add(new RadComboBoxItem(text, value));
            }
        }

        // ---- state ----

        protected override object SaveViewState()
        {
            var items = _items.Select(i => (object)new object[]
            {
                i.Text, i.Value, i.Selected, i.Checked,
                i.Attributes.Keys.Cast<string>().SelectMany(k => new[] { k, i.Attributes[k] }).ToArray()
            }).ToArray();
            return new object[] { base.SaveViewState(), items };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 2) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            _items.Clear();
            foreach (object[] s in (object[])a[1])
            {
                var item = new RadComboBoxItem((string)s[0], (string)s[1]) { Selected = (bool)s[2], Checked = (bool)s[3] };
                var attrs = (string[])s[4];
                for (int k = 0; k + 1 < attrs.Length; k += 2) item.Attributes[attrs[k]] = attrs[k + 1];
                _items.Add(item);
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (!IsEnabled) return false;
            if (CheckBoxes)
            {
                var posted = new HashSet<string>(postCollection.GetValues(UniqueID + "$chk") ?? new string[0]);
                bool changed = false;
                for (int i = 0; i < _items.Count; i++)
                {
                    bool c = posted.Contains(i.ToString());
                    if (_items[i].Checked != c) { _items[i].Checked = c; changed = true; }
                }
                return changed;
            }
            if (EnableLoadOnDemand)
            {
                string text = postCollection[UniqueID + "$text"];
                if (text != null && text != (string)ViewState["LodText"])
                {
                    ViewState["LodText"] = text;
                    ViewState["Text"] = text;
                    _items.Clear();
                    _requestItems = true;
                    return false;
                }
                _more = postCollection[UniqueID + "$more"] != null;
            }
            string idx = postCollection[UniqueID];
            int n;
            if (idx == null || !int.TryParse(idx, out n) || n < 0 || n >= _items.Count) return false;
            if (SelectedIndex == n) return false;
            SelectedIndex = n;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            var h = SelectedIndexChanged;
            // With CheckBoxes, a change in the checked items makes LoadPostData report a change,
            // but this stub then raises no event for it; Telerik raises ItemChecked for such
            // changes.
            if (!CheckBoxes && h != null) h(this, new RadComboBoxSelectedIndexChangedEventArgs(SelectedValue));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
            if (EnableLoadOnDemand && (_requestItems || _more || (_items.Count == 0 && ViewState["LodText"] == null)))
            {
                var h = ItemsRequested;
                if (h != null)
                {
                    var args = new RadComboBoxItemsRequestedEventArgs((string)ViewState["LodText"] ?? "", _items.Count);
                    h(this, args);
                    ViewState["EndOfItems"] = args.EndOfItems;
                }
                ViewState["LodText"] = (string)ViewState["LodText"] ?? "";
            }
        }

        // ---- rendering ----

        protected override HtmlTextWriterTag TagKey { get { return CheckBoxes ? HtmlTextWriterTag.Div : HtmlTextWriterTag.Span; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) CssClass = "RadComboBox";
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            string postBack = AutoPostBack && Page != null ? Page.ClientScript.GetPostBackEventReference(this, "") : null;
            if (CheckBoxes)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    var item = _items[i];
                    string id = ClientID + "_c" + i;
                    w.Write("<label for=\"" + id + "\" style=\"display:block\"" + ItemAttributes(item) + "><input type=\"checkbox\" id=\"" + id + "\" name=\"" + UniqueID + "$chk\" value=\"" + i + "\"" +
                        (item.Checked ? " checked=\"checked\"" : "") + (!IsEnabled ? " disabled=\"disabled\"" : "") +
                        (postBack != null ? " onclick=\"" + HttpUtility.HtmlAttributeEncode(postBack) + "\"" : "") + " /> " + HttpUtility.HtmlEncode(item.Text) + "</label>");
                }
                return;
            }
            if (EnableLoadOnDemand)
            {
                w.Write("<input type=\"text\" name=\"" + UniqueID + "$text\" value=\"" + HttpUtility.HtmlAttributeEncode((string)ViewState["LodText"] ?? "") + "\"" +
                    (!IsEnabled ? " disabled=\"disabled\"" : "") + " onchange=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "")) + "\" /> ");
            }
            // This stub renders a native select whose option values are item indexes (the item
            // Value goes in data-value), unlike Telerik, whose RadComboBox renders its own input
            // and drop-down list instead of a select, so script or CSS aimed at Telerik's markup
            // does not match here.
            w.Write("<select name=\"" + UniqueID + "\" id=\"" + ClientID + "_select\"" + (!IsEnabled ? " disabled=\"disabled\"" : "") +
                (postBack != null ? " onchange=\"" + HttpUtility.HtmlAttributeEncode(postBack) + "\"" : "") + ">");
            int sel = SelectedIndex;
            if (sel < 0 && _items.Count > 0 && EnableLoadOnDemand) w.Write("<option value=\"-1\"></option>");
            for (int i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                w.Write("<option value=\"" + i + "\" data-value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"" + (i == sel ? " selected=\"selected\"" : "") +
                    ItemAttributes(item) + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            }
            w.Write("</select>");
            if (EnableLoadOnDemand && ViewState["EndOfItems"] is bool end && !end)
                w.Write(" <input type=\"submit\" name=\"" + UniqueID + "$more\" value=\"More\" />");
        }

        static string ItemAttributes(RadComboBoxItem item)
        {
            var sb = new System.Text.StringBuilder();
            foreach (string k in item.Attributes.Keys)
                sb.Append(" ").Append(HttpUtility.HtmlAttributeEncode(k)).Append("=\"").Append(HttpUtility.HtmlAttributeEncode(item.Attributes[k])).Append("\"");
            return sb.ToString();
        }
    }

    /// <summary>An item of a RadComboBox.</summary>
    public class RadComboBoxItem
    {
        System.Web.UI.AttributeCollection _attributes;

        public RadComboBoxItem() : this("", "") { }
        public RadComboBoxItem(string text, string value) { Text = text ?? ""; Value = value ?? ""; }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }

        /// <summary>Selecting an item in a drop-down unselects the others.</summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (value && Owner != null) foreach (var other in Owner.Items) if (other != this) other._selected = false;
                _selected = value;
            }
        }
        bool _selected;

        /// <summary>Extra attributes, rendered on the item.</summary>
        public System.Web.UI.AttributeCollection Attributes { get { return _attributes ?? (_attributes = new System.Web.UI.AttributeCollection(new StateBag(true))); } }

        internal RadComboBox Owner { get; set; }
    }

    public class RadComboBoxItemCollection : Collection<RadComboBoxItem>
    {
        readonly RadComboBox _owner;
        internal RadComboBoxItemCollection(RadComboBox owner) { _owner = owner; }

        protected override void InsertItem(int index, RadComboBoxItem item)
        {
            bool wasSelected = item.Selected;
            item.Owner = _owner;
            base.InsertItem(index, item);
            if (wasSelected) item.Selected = true;
        }

        protected override void SetItem(int index, RadComboBoxItem item) { item.Owner = _owner; base.SetItem(index, item); }

        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); }

        public RadComboBoxItem FindItemByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The args in this stub carry only the new Value; Telerik's also give the new Text and the
        /// OldText and OldValue.
        /// </summary>
        public RadComboBoxSelectedIndexChangedEventArgs(string value) { Value = value; }
        /// <summary>The value of the newly selected item.</summary>
        public string Value { get; private set; }
    }

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public RadComboBoxItemsRequestedEventArgs(string text, int numberOfItems) { Text = text; NumberOfItems = numberOfItems; EndOfItems = true; }
        /// <summary>The text typed in the search box.</summary>
        public string Text { get; private set; }
        /// <summary>How many items the combo already holds (the handler adds the next ones).</summary>
        public int NumberOfItems { get; private set; }
        /// <summary>Set false when more items can be requested.</summary>
        public bool EndOfItems { get; set; }
    }
}
