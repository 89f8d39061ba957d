// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadGrid: a data grid bound through NeedDataSource (or DataSource + DataBind), with paging,
// sorting, column filters, edit/insert forms, row and cell selection, and export of what it
// shows. Its table is MasterTableView; commands raised by buttons in the rows come here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer
    {
        public const string ExportToExcelCommandName = "ExportToExcel";
        public const string ExportToWordCommandName = "ExportToWord";
        public const string ExportToCsvCommandName = "ExportToCsv";
        public const string ExportToPdfCommandName = "ExportToPdf";
        internal const string EditCommandName = "Edit";
        internal const string UpdateCommandName = "Update";
        internal const string PerformInsertCommandName = "PerformInsert";
        internal const string InitInsertCommandName = "InitInsert";
        internal const string CancelCommandName = "Cancel";
        internal const string DeleteCommandName = "Delete";
        internal const string SortCommandName = "Sort";
        internal const string PageCommandName = "Page";
        internal const string RebindGridCommandName = "RebindGrid";
        internal const string FilterCommandName = "Filter";

        readonly GridTableView _master;
        GridExportSettings _exportSettings;
        GridClientSettings _clientSettings;
        bool _rebindPending;
        string _export;
        HashSet<string> _selectedCells = new HashSet<string>();

        public RadGrid()
        {
            _master = new GridTableView(this) { ID = "ctl00" };
            Controls.Add(_master);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridTableView MasterTableView { get { return _master; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridExportSettings ExportSettings { get { return _exportSettings ?? (_exportSettings = new GridExportSettings()); } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridClientSettings ClientSettings { get { return _clientSettings ?? (_clientSettings = new GridClientSettings()); } }

        /// <summary>The data to show; set it in NeedDataSource.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource { get; set; }

        /// <summary>
        /// Skin is only stored in this stub and no skin styles are rendered for it, unlike Telerik,
        /// where the named skin sets the grid's look.
        /// </summary>
        public string Skin { get; set; }

        public GridColumnCollection Columns { get { return _master.Columns; } }
        public GridDataItemCollection Items { get { return _master.Items; } }

        public bool AutoGenerateColumns { get { return _master.AutoGenerateColumns; } set { _master.AutoGenerateColumns = value; } }
        public bool AllowPaging { get { return _master.AllowPaging; } set { _master.AllowPaging = value; } }
        public int PageSize { get { return _master.PageSize; } set { _master.PageSize = value; } }
        public int CurrentPageIndex { get { return _master.CurrentPageIndex; } set { _master.CurrentPageIndex = value; } }
        public bool AllowCustomPaging { get { return _master.AllowCustomPaging; } set { _master.AllowCustomPaging = value; } }
        public int VirtualItemCount { get { return _master.VirtualItemCount; } set { _master.VirtualItemCount = value; } }
        public bool AllowSorting { get { return _master.AllowSorting; } set { _master.AllowSorting = value; } }
        public bool AllowFilteringByColumn { get { return _master.AllowFilteringByColumn; } set { _master.AllowFilteringByColumn = value; } }

        public bool AllowMultiRowSelection
        {
            get { object o = ViewState["AllowMultiRowSelection"]; return o != null && (bool)o; }
            set { ViewState["AllowMultiRowSelection"] = value; }
        }

        /// <summary>The selected data rows of the current page.</summary>
        public GridItemCollection SelectedItems
        {
            get { return new GridItemCollection(_master.Controls.OfType<GridDataItem>().Where(i => i.Selected).Cast<GridItem>().ToList()); }
        }

        /// <summary>The selected cells (ClientSettings.Selecting.CellSelectionMode).</summary>
        public GridTableCellCollection SelectedCells
        {
            get
            {
                var list = new List<GridTableCell>();
                foreach (var item in _master.Controls.OfType<GridDataItem>())
                    foreach (GridTableCell cell in item.Cells)
                        if (IsCellSelected(item.ItemIndex, cell.Column.UniqueName)) list.Add(cell);
                return new GridTableCellCollection(list);
            }
        }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler EditCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;
        public event GridCommandEventHandler CancelCommand;
        public event GridSortCommandEventHandler SortCommand;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event EventHandler<ExportCellFormattingEventArgs> ExportCellFormatting;

        /// <summary>Raises NeedDataSource and binds the data it sets.</summary>
        public void Rebind()
        {
            _rebindPending = false;
            var h = NeedDataSource;
            if (h != null) h(this, new GridNeedDataSourceEventArgs());
            _master.BindData(DataSource, _exportAll);
        }

        public override void DataBind()
        {
            if (DataSource == null) { Rebind(); return; }
            _rebindPending = false;
            OnDataBinding(EventArgs.Empty);
            _master.BindData(DataSource, _exportAll);
        }

        internal void RequireRebind() { _rebindPending = true; }

        internal void RaiseItemCreated(GridItem item) { var h = ItemCreated; if (h != null) h(this, new GridItemEventArgs(item)); }
        internal void RaiseItemDataBound(GridItem item) { var h = ItemDataBound; if (h != null) h(this, new GridItemEventArgs(item)); }

        internal GridCellSelectionMode CellSelectionMode { get { return ClientSettings.Selecting.CellSelectionMode; } }
        internal bool AllowRowSelect { get { return ClientSettings.Selecting.AllowRowSelect; } }
        internal bool PostsSelection { get { return AllowRowSelect || _master.HasClientSelectColumn; } }
        internal bool IsCellSelected(int itemIndex, string uniqueName) { return _selectedCells.Contains(itemIndex + ":" + uniqueName); }
        internal void SetPostedCells(string[] values)
        {
            if (CellSelectionMode == GridCellSelectionMode.None) return;
            _selectedCells = new HashSet<string>(values ?? new string[0]);
        }

        /// <summary>A command from a row's button: raises ItemCommand and the command's own event,
        /// then (unless a handler cancels) does what the command asks, binding the grid again at
        /// once when the command changes what it shows.</summary>
        internal void HandleCommand(GridItem item, object source, CommandEventArgs ce)
        {
            DoCommand(item, source, ce);
            if (_rebindPending) Rebind();
        }

        void DoCommand(GridItem item, object source, CommandEventArgs ce)
        {
            string name = ce.CommandName ?? "";
            string arg = Convert.ToString(ce.CommandArgument);
            GridCommandEventArgs e;
            if (name == SortCommandName)
            {
                var old = _master.SortExpressions.FirstOrDefault(s => s.FieldName == arg);
                var oldOrder = old == null ? GridSortOrder.None : old.SortOrder;
                var newOrder = oldOrder == GridSortOrder.None ? GridSortOrder.Ascending : oldOrder == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.None;
                e = new GridSortCommandEventArgs(item, source, ce, arg, oldOrder, newOrder);
            }
            else if (name == PageCommandName)
            {
                int pages = Math.Max(1, _master.PageSize <= 0 ? 1 : (_master.DataSourceCount + _master.PageSize - 1) / _master.PageSize);
                int cur = _master.CurrentPageIndex, n;
                int next = arg == "First" ? 0 : arg == "Last" ? pages - 1 : arg == "Next" ? cur + 1 : arg == "Prev" ? cur - 1 : int.TryParse(arg, out n) ? n - 1 : cur;
                e = new GridPageChangedEventArgs(item, source, ce, Math.Max(0, Math.Min(pages - 1, next)));
            }
            else e = new GridCommandEventArgs(item, source, ce);

            var ic = ItemCommand;
            if (ic != null) ic(this, e);
            if (e.Canceled) return;

            switch (name)
            {
                case EditCommandName:
                    Raise(EditCommand, e);
                    if (!e.Canceled) { _master.SetEdit(item.ItemIndex, true); RequireRebind(); }
                    break;
                case UpdateCommandName:
                    Raise(UpdateCommand, e);
                    if (!e.Canceled) { CloseForm(item); RequireRebind(); }
                    break;
                case PerformInsertCommandName:
                    Raise(InsertCommand, e);
                    if (!e.Canceled) { _master.SetInserted(false); RequireRebind(); }
                    break;
                case InitInsertCommandName:
                    _master.SetInserted(true);
                    RequireRebind();
                    break;
                case CancelCommandName:
                    Raise(CancelCommand, e);
                    if (!e.Canceled) { CloseForm(item); RequireRebind(); }
                    break;
                case DeleteCommandName:
                    Raise(DeleteCommand, e);
                    if (!e.Canceled) RequireRebind();
                    break;
                case SortCommandName:
                {
                    var se = (GridSortCommandEventArgs)e;
                    var h = SortCommand;
                    if (h != null) h(this, se);
                    if (se.Canceled) break;
                    // Each sort command clears every earlier expression, so at most one column is
                    // sorted at a time; Telerik can keep several columns sorted when
                    // AllowMultiColumnSorting is set, and this stub has no such setting.
                    _master.SortExpressions.Clear();
                    if (se.NewSortOrder != GridSortOrder.None)
                        _master.SortExpressions.Add(new GridSortExpression { FieldName = se.SortExpression, SortOrder = se.NewSortOrder });
                    RequireRebind();
                    break;
                }
                case PageCommandName:
                {
                    var pe = (GridPageChangedEventArgs)e;
                    var h = PageIndexChanged;
                    if (h != null) h(this, pe);
                    if (pe.Canceled) break;
                    _master.CurrentPageIndex = pe.NewPageIndex;
                    RequireRebind();
                    break;
                }
                case RebindGridCommandName:
                    RequireRebind();
                    break;
                case FilterCommandName:
                    var fi = item as GridFilteringItem;
                    if (fi != null) { _master.ReadFilters(fi); _master.CurrentPageIndex = 0; RequireRebind(); }
                    break;
                case ExportToExcelCommandName:
                case ExportToCsvCommandName:
                case ExportToWordCommandName:
                case ExportToPdfCommandName:
                    RequestExport(name);
                    break;
            }
        }

        void CloseForm(GridItem item)
        {
            if (item is GridEditFormInsertItem) _master.SetInserted(false);
            else _master.SetEdit(item.ItemIndex, false);
        }

        void Raise(GridCommandEventHandler handler, GridCommandEventArgs e) { if (handler != null) handler(this, e); }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page == null) return;
            // First request: bind after the page's Load. Without view state the rows cannot come
            // back from the last response, so a postback binds again.
            if (!Page.IsPostBack ? !_master.HasBound : !_master.ItemsCreated && !IsViewStateEnabled) Rebind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (_rebindPending || !_master.HasBound) Rebind();
            if (_export != null) Export();
            if (Page != null)
                Page.ClientScript.RegisterClientScriptBlock(typeof(RadGrid), "radGrid", ClientScript, true);
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) CssClass = "RadGrid";
            base.AddAttributesToRender(writer);
        }

        /// <summary>
        /// Row and cell selection in this stub runs on this small script, which toggles the posted
        /// check boxes and the rgSelectedRow and rgSelectedCell classes; Telerik's grid loads a
        /// full client-side object model instead.
        /// </summary>
        const string ClientScript =
            "function __rgMark(tr,on){if(tr)tr.className=on?((tr.className||'').replace(/ ?rgSelectedRow/g,'')+' rgSelectedRow'):(tr.className||'').replace(/ ?rgSelectedRow/g,'');}" +
            "function __rgClear(name){var a=document.getElementsByName(name);for(var i=0;i<a.length;i++){a[i].checked=false;__rgMark(document.getElementById(a[i].id.replace(/_sel$/,'')),false);}}" +
            "function __rgRowClick(tr,ev,multi){var t=ev.target||ev.srcElement;if(t&&/^(INPUT|A|SELECT|TEXTAREA|BUTTON|IMG|OPTION)$/.test(t.tagName))return;" +
            "var cb=document.getElementById(tr.id+'_sel');if(!cb)return;var v=!cb.checked;if(!multi)__rgClear(cb.name);cb.checked=v;__rgMark(tr,v);}" +
            "function __rgSelectBoxClick(cb,multi){var v=cb.checked;if(!multi&&v){__rgClear(cb.name);cb.checked=true;}__rgMark(document.getElementById(cb.id.replace(/_sel$/,'')),v);}" +
            "function __rgSelectAll(box,name){var a=document.getElementsByName(name);for(var i=0;i<a.length;i++){a[i].checked=box.checked;__rgMark(document.getElementById(a[i].id.replace(/_sel$/,'')),box.checked);}}" +
            "function __rgCellClick(td,ev,multi){var t=ev.target||ev.srcElement;if(t&&/^(INPUT|A|SELECT|TEXTAREA|BUTTON|IMG|OPTION)$/.test(t.tagName))return;" +
            "var cb=null,ins=td.getElementsByTagName('input');for(var i=0;i<ins.length;i++)if(/\\$cells$/.test(ins[i].name))cb=ins[i];if(!cb)return;var v=!cb.checked;" +
            "if(!multi){var a=document.getElementsByName(cb.name);for(var j=0;j<a.length;j++){a[j].checked=false;a[j].parentNode.className='';}}cb.checked=v;td.className=v?'rgSelectedCell':'';}";

        // ---- export ----

        bool _exportAll;

        internal void RequestExport(string commandName) { _export = commandName; }

        void Export()
        {
            string kind = _export;
            _export = null;
            if (ExportSettings.IgnorePaging && _master.AllowPaging)
            {
                _exportAll = true;
                try { Rebind(); } finally { _exportAll = false; }
            }
            // ExportOnlyData is not read, so every export here holds plain cell text with command
            // columns left out, as if ExportOnlyData were set; Telerik keeps controls and styling
            // when it is false.
            var cols = _master.RenderColumns.Where(c => c.Visible && c.Display && !c.IsCommandColumn).ToList();
            var header = cols.Select(c => c.HeaderText).ToList();
            var rows = new List<List<string>>();
            foreach (var item in _master.Controls.OfType<GridDataItem>())
            {
                var row = new List<string>();
                foreach (var col in cols)
                {
                    var cell = item[col.UniqueName];
                    var h = ExportCellFormatting;
                    if (h != null) h(this, new ExportCellFormattingEventArgs(col, cell));
                    row.Add(Util.CellText(cell));
                }
                rows.Add(row);
            }
            GridExporter.Write(Page.Response, kind, string.IsNullOrEmpty(ExportSettings.FileName) ? "RadGridExport" : ExportSettings.FileName,
                ExportSettings.OpenInNewWindow, header, rows);
        }
    }

    public class GridTableCellCollection : ReadOnlyCollection<GridTableCell>
    {
        internal GridTableCellCollection(IList<GridTableCell> cells) : base(cells) { }
    }

    /// <summary>Export options (markup: &lt;ExportSettings&gt;).</summary>
    public class GridExportSettings
    {
        /// <summary>Export the rows of every page, not only the current one.</summary>
        public bool IgnorePaging { get; set; }
        /// <summary>Export the values only (command columns are always left out).</summary>
        public bool ExportOnlyData { get; set; }
        /// <summary>Send the file as an attachment (the browser saves it) rather than inline.</summary>
        public bool OpenInNewWindow { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>Client-side options (markup: &lt;ClientSettings&gt;).</summary>
    public class GridClientSettings
    {
        readonly GridClientEvents _events = new GridClientEvents();
        readonly GridSelectionSettings _selecting = new GridSelectionSettings();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridClientEvents ClientEvents { get { return _events; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridSelectionSettings Selecting { get { return _selecting; } }
    }

    /// <summary>
    /// Only OnRowDblClick is defined in this stub, unlike Telerik's GridClientEvents, which has
    /// many other client events.
    /// </summary>
    public class GridClientEvents
    {
        /// <summary>Name of a script function called as fn(grid, args) when a row is double-clicked;
        /// args.get_itemIndexHierarchical() and args.getDataKeyValue(name) describe the row.</summary>
        public string OnRowDblClick { get; set; }
    }

    public class GridSelectionSettings
    {
        /// <summary>Clicking a row selects it (posted back with the form).</summary>
        public bool AllowRowSelect { get; set; }
        public GridCellSelectionMode CellSelectionMode { get; set; }
    }
}
