// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadGrid columns: each knows how to fill its cell in a data row, a header, a filter row and an
// automatic edit form. Column state set by code (Visible, HeaderText, filters...) is kept in view state.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Each column keeps its settings in a private StateBag that it saves and loads through
    /// IStateManager. GridColumnCollection.InsertItem sets the owner table view and starts tracking
    /// if that view is already tracking, so values that code sets after the column is added persist
    /// across postbacks. String settings read back as "" and the Visible, Display, AllowSorting and
    /// AllowFiltering flags as true when never set. Subclasses build controls in InitializeCell and
    /// bind them in FillCell, so a FillCell that casts cell.Controls[0] relies on InitializeCell
    /// having run on that cell first.
    /// </summary>
    public abstract class GridColumn : IStateManager
    {
        readonly StateBag _state = new StateBag();
        bool _tracking;
        TableItemStyle _headerStyle, _itemStyle;

        protected StateBag ViewState { get { return _state; } }

        public GridTableView OwnerTableView { get; internal set; }

        /// <summary>Name that finds the column and its cells (item["UniqueName"]).</summary>
        public string UniqueName
        {
            get { return (string)ViewState["UniqueName"] ?? DefaultUniqueName; }
            set { ViewState["UniqueName"] = value; }
        }

        internal virtual string DefaultUniqueName { get { return GetType().Name; } }

        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? ""; }
            set { ViewState["HeaderText"] = value; }
        }

        public virtual string SortExpression
        {
            get { return (string)ViewState["SortExpression"] ?? ""; }
            set { ViewState["SortExpression"] = value; }
        }

        /// <summary>False: the column's cells are not rendered (their values stay readable).</summary>
        public bool Visible
        {
            get { object o = ViewState["Visible"]; return o == null || (bool)o; }
            set { ViewState["Visible"] = value; }
        }

        /// <summary>False: the cells are rendered hidden (display:none).</summary>
        public bool Display
        {
            get { object o = ViewState["Display"]; return o == null || (bool)o; }
            set { ViewState["Display"] = value; }
        }

        public bool AllowSorting
        {
            get { object o = ViewState["AllowSorting"]; return o == null || (bool)o; }
            set { ViewState["AllowSorting"] = value; }
        }

        public bool AllowFiltering
        {
            get { object o = ViewState["AllowFiltering"]; return o == null || (bool)o; }
            set { ViewState["AllowFiltering"] = value; }
        }

        public GridKnownFunction CurrentFilterFunction
        {
            get { object o = ViewState["CurrentFilterFunction"]; return o == null ? GridKnownFunction.NoFilter : (GridKnownFunction)o; }
            internal set { ViewState["CurrentFilterFunction"] = value; }
        }

        public string CurrentFilterValue
        {
            get { return (string)ViewState["CurrentFilterValue"] ?? ""; }
            internal set { ViewState["CurrentFilterValue"] = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle HeaderStyle { get { return _headerStyle ?? (_headerStyle = new TableItemStyle()); } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle ItemStyle { get { return _itemStyle ?? (_itemStyle = new TableItemStyle()); } }

        internal bool HasHeaderStyle { get { return _headerStyle != null; } }
        internal bool HasItemStyle { get { return _itemStyle != null; } }

        /// <summary>The field that sorting and filtering use ("" when the column has none).</summary>
        internal virtual string FieldName { get { return ""; } }

        internal virtual bool CanFilter { get { return false; } }

        internal virtual bool IsCommandColumn { get { return false; } }

        /// <summary>Creates the controls of a data cell (before data binding, and again on postbacks).</summary>
        internal virtual void InitializeCell(TableCell cell, GridItem item) { }

        /// <summary>Puts the row's values into the cell.</summary>
        internal virtual void FillCell(TableCell cell, GridItem item, object dataItem) { }

        internal virtual bool IsEditable { get { return false; } }

        internal virtual void InitializeEditCell(TableCell cell, GridEditableItem item) { }

        internal virtual void FillEditCell(TableCell cell, object dataItem) { }

        internal static Control MakeButton(GridButtonColumnType type, string id, string text, string imageUrl,
            string commandName, string commandArgument, string confirmText)
        {
            string onclick = string.IsNullOrEmpty(confirmText) ? null : "if(!confirm('" + Util.Js(confirmText) + "'))return false;";
            switch (type)
            {
                case GridButtonColumnType.ImageButton:
                    var ib = new ImageButton { ID = id, ImageUrl = imageUrl ?? "", AlternateText = text, ToolTip = text, CommandName = commandName, CommandArgument = commandArgument ?? "", CausesValidation = false };
                    if (onclick != null) ib.OnClientClick = onclick;
                    return ib;
                case GridButtonColumnType.PushButton:
                    var b = new Button { ID = id, Text = text, CommandName = commandName, CommandArgument = commandArgument ?? "", CausesValidation = false };
                    if (onclick != null) b.OnClientClick = onclick;
                    return b;
                default:
                    var lb = new LinkButton { ID = id, Text = text, CommandName = commandName, CommandArgument = commandArgument ?? "", CausesValidation = false };
                    if (onclick != null) lb.OnClientClick = onclick;
                    return lb;
            }
        }

        bool IStateManager.IsTrackingViewState { get { return _tracking; } }
        void IStateManager.TrackViewState() { _tracking = true; ((IStateManager)_state).TrackViewState(); }
        object IStateManager.SaveViewState() { return ((IStateManager)_state).SaveViewState(); }
        void IStateManager.LoadViewState(object state) { if (state != null) ((IStateManager)_state).LoadViewState(state); }
    }

    /// <summary>Shows a field's value as text (formatted by DataFormatString; "&amp;nbsp;" when empty).</summary>
    public class GridBoundColumn : GridColumn
    {
        public string DataField
        {
            get { return (string)ViewState["DataField"] ?? ""; }
            set { ViewState["DataField"] = value; }
        }

        public string DataFormatString
        {
            get { return (string)ViewState["DataFormatString"] ?? ""; }
            set { ViewState["DataFormatString"] = value; }
        }

        public bool ReadOnly
        {
            get { object o = ViewState["ReadOnly"]; return o != null && (bool)o; }
            set { ViewState["ReadOnly"] = value; }
        }

        internal override string DefaultUniqueName { get { return DataField; } }

        public override string SortExpression
        {
            get { return (string)ViewState["SortExpression"] ?? DataField; }
            set { ViewState["SortExpression"] = value; }
        }

        internal override string FieldName { get { return DataField; } }
        internal override bool CanFilter { get { return AllowFiltering && DataField.Length > 0; } }

        internal override void FillCell(TableCell cell, GridItem item, object dataItem)
        {
            string text = Util.Format(Util.Eval(dataItem, DataField), DataFormatString);
            cell.Text = text.Length == 0 ? "&nbsp;" : text;
        }

        internal override bool IsEditable { get { return !ReadOnly && DataField.Length > 0; } }

        internal override void InitializeEditCell(TableCell cell, GridEditableItem item)
        {
            cell.Controls.Add(new TextBox { ID = "TB_" + UniqueName });
        }

        internal override void FillEditCell(TableCell cell, object dataItem)
        {
            ((TextBox)cell.Controls[0]).Text = Convert.ToString(Util.Eval(dataItem, DataField));
        }
    }

    /// <summary>A check box showing a boolean field.</summary>
    public class GridCheckBoxColumn : GridBoundColumn
    {
        internal override bool CanFilter { get { return false; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            cell.Controls.Add(new CheckBox { ID = "cb_" + UniqueName, Enabled = false });
        }

        internal override void FillCell(TableCell cell, GridItem item, object dataItem)
        {
            object v = Util.Eval(dataItem, DataField);
            ((CheckBox)cell.Controls[0]).Checked = v != null && Convert.ToBoolean(v);
        }

        internal override void InitializeEditCell(TableCell cell, GridEditableItem item)
        {
            cell.Controls.Add(new CheckBox { ID = "CB_" + UniqueName });
        }

        internal override void FillEditCell(TableCell cell, object dataItem)
        {
            object v = Util.Eval(dataItem, DataField);
            ((CheckBox)cell.Controls[0]).Checked = v != null && Convert.ToBoolean(v);
        }
    }

    /// <summary>Cells made from templates.</summary>
    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false)]
        public ITemplate ItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridEditFormItem)), Browsable(false)]
        public ITemplate EditItemTemplate { get; set; }

        /// <summary>Field used to sort and filter the column.</summary>
        public string DataField
        {
            get { return (string)ViewState["DataField"] ?? ""; }
            set { ViewState["DataField"] = value; }
        }

        public override string SortExpression
        {
            get { return (string)ViewState["SortExpression"] ?? DataField; }
            set { ViewState["SortExpression"] = value; }
        }

        internal override string FieldName { get { return DataField; } }
        internal override bool CanFilter { get { return AllowFiltering && DataField.Length > 0; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (ItemTemplate != null) ItemTemplate.InstantiateIn(cell);
        }

        internal override bool IsEditable { get { return EditItemTemplate != null; } }

        internal override void InitializeEditCell(TableCell cell, GridEditableItem item)
        {
            EditItemTemplate.InstantiateIn(cell);
        }
    }

    /// <summary>A button raising a command (Delete, Select, or the page's own) for its row.</summary>
    public class GridButtonColumn : GridColumn
    {
        public GridButtonColumnType ButtonType
        {
            get { object o = ViewState["ButtonType"]; return o == null ? GridButtonColumnType.LinkButton : (GridButtonColumnType)o; }
            set { ViewState["ButtonType"] = value; }
        }
        public string CommandName { get { return (string)ViewState["CommandName"] ?? ""; } set { ViewState["CommandName"] = value; } }
        public string CommandArgument { get { return (string)ViewState["CommandArgument"] ?? ""; } set { ViewState["CommandArgument"] = value; } }
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
        public string ConfirmText { get { return (string)ViewState["ConfirmText"] ?? ""; } set { ViewState["ConfirmText"] = value; } }

        internal override string DefaultUniqueName { get { return CommandName + "Column"; } }
        internal override bool IsCommandColumn { get { return true; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            cell.Controls.Add(MakeButton(ButtonType, "btn_" + UniqueName, Text.Length > 0 ? Text : CommandName, ImageUrl, CommandName, CommandArgument, ConfirmText));
        }
    }

    /// <summary>The Edit button of each row.</summary>
    public class GridEditCommandColumn : GridColumn
    {
        public GridButtonColumnType ButtonType
        {
            get { object o = ViewState["ButtonType"]; return o == null ? GridButtonColumnType.LinkButton : (GridButtonColumnType)o; }
            set { ViewState["ButtonType"] = value; }
        }
        public string EditText { get { return (string)ViewState["EditText"] ?? "Edit"; } set { ViewState["EditText"] = value; } }
        public string EditImageUrl { get { return (string)ViewState["EditImageUrl"] ?? ""; } set { ViewState["EditImageUrl"] = value; } }

        internal override string DefaultUniqueName { get { return "EditCommandColumn"; } }
        internal override bool IsCommandColumn { get { return true; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            cell.Controls.Add(MakeButton(ButtonType, "EditButton", EditText, EditImageUrl, RadGrid.EditCommandName, "", null));
        }
    }

    /// <summary>A link whose address is made from fields of the row.</summary>
    public class GridHyperLinkColumn : GridColumn
    {
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataNavigateUrlFields { get { return (string[])ViewState["DataNavigateUrlFields"] ?? new string[0]; } set { ViewState["DataNavigateUrlFields"] = value; } }
        public string DataNavigateUrlFormatString { get { return (string)ViewState["DataNavigateUrlFormatString"] ?? ""; } set { ViewState["DataNavigateUrlFormatString"] = value; } }
        public string DataTextField { get { return (string)ViewState["DataTextField"] ?? ""; } set { ViewState["DataTextField"] = value; } }
        public string DataTextFormatString { get { return (string)ViewState["DataTextFormatString"] ?? ""; } set { ViewState["DataTextFormatString"] = value; } }
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string NavigateUrl { get { return (string)ViewState["NavigateUrl"] ?? ""; } set { ViewState["NavigateUrl"] = value; } }
        public string Target { get { return (string)ViewState["Target"] ?? ""; } set { ViewState["Target"] = value; } }

        internal override string DefaultUniqueName { get { return "HyperLinkColumn"; } }
        internal override string FieldName { get { return DataTextField; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            cell.Controls.Add(new HyperLink { ID = "hl_" + UniqueName, Text = Text, NavigateUrl = NavigateUrl, Target = Target });
        }

        internal override void FillCell(TableCell cell, GridItem item, object dataItem)
        {
            var link = (HyperLink)cell.Controls[0];
            if (DataTextField.Length > 0) link.Text = Util.Format(Util.Eval(dataItem, DataTextField), DataTextFormatString);
            var fields = DataNavigateUrlFields;
            if (fields.Length > 0)
            {
                var values = new object[fields.Length];
                for (int i = 0; i < fields.Length; i++) values[i] = Util.Eval(dataItem, fields[i]);
                link.NavigateUrl = DataNavigateUrlFormatString.Length > 0 ? string.Format(DataNavigateUrlFormatString, values) : Convert.ToString(values[0]);
            }
        }
    }

    /// <summary>A check box per row that selects the row (RadGrid.SelectedItems).</summary>
    public class GridClientSelectColumn : GridColumn
    {
        internal override string DefaultUniqueName { get { return "ClientSelectColumn"; } }
        internal override bool IsCommandColumn { get { return true; } }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            cell.Controls.Add(new GridSelectBox(item, true));
        }
    }

    /// <summary>Columns of a table view; markup adds to it, and so may code.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridTableView _owner;
        internal GridColumnCollection(GridTableView owner) { _owner = owner; }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.OwnerTableView = _owner;
            base.InsertItem(index, item);
            if (_owner != null && _owner.IsTracking) ((IStateManager)item).TrackViewState();
        }

        /// <summary>The column with this UniqueName; throws when there is none.</summary>
        public GridColumn FindByUniqueName(string uniqueName)
        {
            foreach (GridColumn c in this)
                if (c.UniqueName == uniqueName) return c;
            throw new GridException("Cannot find a column with UniqueName '" + uniqueName + "'");
        }
    }

    public class GridException : Exception
    {
        public GridException(string message) : base(message) { }
    }
}
