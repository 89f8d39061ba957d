// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// GridTableView: the table of a RadGrid. It builds the rows (items) from the data the grid is
// given, keeps in view state what it needs to build the same rows again on a postback (row
// layout, data keys, edit and insert state, sort, filters, paging), and renders the table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class GridTableView : Table, INamingContainer
    {
        readonly RadGrid _grid;
        readonly GridColumnCollection _columns;
        readonly List<GridColumn> _autoColumns = new List<GridColumn>();
        readonly GridSortExpressionCollection _sort = new GridSortExpressionCollection();
        GridEditFormSettings _editFormSettings;
        GridCommandItemSettings _commandItemSettings;
        List<string> _layout = new List<string>();
        List<object[]> _keys = new List<object[]>();
        List<string> _autoFields = new List<string>();
        readonly List<int> _edit = new List<int>();
        readonly HashSet<int> _selected = new HashSet<int>();
        bool _inserted, _bound, _itemsCreated;
        int _dataSourceCount;

        internal GridTableView(RadGrid owner)
        {
            _grid = owner;
            _columns = new GridColumnCollection(this);
        }

        internal RadGrid OwnerGrid { get { return _grid; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns { get { return _columns; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridEditFormSettings EditFormSettings { get { return _editFormSettings ?? (_editFormSettings = new GridEditFormSettings()); } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridCommandItemSettings CommandItemSettings { get { return _commandItemSettings ?? (_commandItemSettings = new GridCommandItemSettings()); } }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCommandItem)), Browsable(false)]
        public ITemplate CommandItemTemplate { get; set; }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames
        {
            get { return (string[])ViewState["DataKeyNames"] ?? new string[0]; }
            set { ViewState["DataKeyNames"] = value; }
        }

        public GridCommandItemDisplay CommandItemDisplay
        {
            get { object o = ViewState["CommandItemDisplay"]; return o == null ? GridCommandItemDisplay.None : (GridCommandItemDisplay)o; }
            set { ViewState["CommandItemDisplay"] = value; }
        }

        internal bool AutoGenerateColumns
        {
            get { object o = ViewState["AutoGenerateColumns"]; return o == null || (bool)o; }
            set { ViewState["AutoGenerateColumns"] = value; }
        }

        internal bool AllowPaging
        {
            get { object o = ViewState["AllowPaging"]; return o != null && (bool)o; }
            set { ViewState["AllowPaging"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        internal int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        /// <summary>The data source holds one page only; VirtualItemCount tells the total.</summary>
        internal bool AllowCustomPaging
        {
            get { object o = ViewState["AllowCustomPaging"]; return o != null && (bool)o; }
            set { ViewState["AllowCustomPaging"] = value; }
        }

        public int VirtualItemCount
        {
            get { object o = ViewState["VirtualItemCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["VirtualItemCount"] = value; }
        }

        internal bool AllowSorting
        {
            get { object o = ViewState["AllowSorting"]; return o != null && (bool)o; }
            set { ViewState["AllowSorting"] = value; }
        }

        internal bool AllowFilteringByColumn
        {
            get { object o = ViewState["AllowFilteringByColumn"]; return o != null && (bool)o; }
            set { ViewState["AllowFilteringByColumn"] = value; }
        }

        /// <summary>The column filters as a condition: "([Field] LIKE '%text%') AND ...".</summary>
        public string FilterExpression
        {
            get { return (string)ViewState["FilterExpression"] ?? ""; }
            set { ViewState["FilterExpression"] = value; }
        }

        /// <summary>
        /// EditMode is stored but never read when rows are built, so an edited row always gets an
        /// edit form row under it. In Telerik, InPlace mode puts the editors inside the data row
        /// itself.
        /// </summary>
        public GridEditMode EditMode
        {
            get { object o = ViewState["EditMode"]; return o == null ? GridEditMode.EditForms : (GridEditMode)o; }
            set { ViewState["EditMode"] = value; }
        }

        public GridSortExpressionCollection SortExpressions { get { return _sort; } }

        /// <summary>
        /// Each get returns a new empty collection, so expressions added to it are lost and rows
        /// are never grouped. Telerik's GridTableView keeps its group-by expressions and groups the
        /// rows by them.
        /// </summary>
        public GridGroupByExpressionCollection GroupByExpressions { get { return new GridGroupByExpressionCollection(); } }

        /// <summary>The data rows of the current page.</summary>
        public GridDataItemCollection Items
        {
            get { return new GridDataItemCollection(Controls.OfType<GridDataItem>().ToList()); }
        }

        public GridItem[] GetItems(params GridItemType[] itemTypes)
        {
            return Controls.OfType<GridItem>().Where(i => itemTypes.Contains(i.ItemType)).ToArray();
        }

        /// <summary>All columns the table shows: the declared ones, then the generated ones.</summary>
        public GridColumn[] RenderColumns { get { return _columns.Concat(_autoColumns).ToArray(); } }

        /// <summary>The column with this UniqueName, or null.</summary>
        public GridColumn GetColumn(string columnUniqueName)
        {
            return RenderColumns.FirstOrDefault(c => c.UniqueName == columnUniqueName);
        }

        public GridDataKeyArray DataKeyValues { get { return new GridDataKeyArray(this); } }

        public void ExportToExcel() { _grid.RequestExport(RadGrid.ExportToExcelCommandName); }
        public void ExportToCSV() { _grid.RequestExport(RadGrid.ExportToCsvCommandName); }
        public void ExportToWord() { _grid.RequestExport(RadGrid.ExportToWordCommandName); }
        public void ExportToPdf() { _grid.RequestExport(RadGrid.ExportToPdfCommandName); }

        // ---- state used by items and the grid ----

        internal bool IsTracking { get { return IsTrackingViewState; } }
        internal bool HasBound { get { return _bound; } }
        internal bool ItemsCreated { get { return _itemsCreated; } }
        internal int DataItemCount { get { return _keys.Count; } }
        internal int DataSourceCount { get { return _dataSourceCount; } }
        internal object[] KeyValuesAt(int index) { return index >= 0 && index < _keys.Count ? _keys[index] : null; }
        internal bool IsEditIndex(int index) { return index >= 0 && _edit.Contains(index); }
        internal bool IsSelected(int index, GridItem item) { return index >= 0 && _selected.Contains(index); }
        internal void SetSelected(int index, GridItem item, bool value)
        {
            if (index < 0) return;
            if (value) { if (!_grid.AllowMultiRowSelection) _selected.Clear(); _selected.Add(index); }
            else _selected.Remove(index);
        }

        internal void SetEdit(int index, bool edit)
        {
            _edit.Clear();
            if (edit) { _edit.Add(index); _inserted = false; }
        }

        internal void SetInserted(bool value) { _inserted = value; if (value) _edit.Clear(); }

        internal bool HasClientSelectColumn { get { return RenderColumns.Any(c => c is GridClientSelectColumn && c.Visible); } }

        internal int VisibleColumnCount { get { return Math.Max(1, RenderColumns.Count(c => c.Visible)); } }

        /// <summary>Builds FilterExpression from the columns' CurrentFilterFunction / CurrentFilterValue.</summary>
        internal void BuildFilterExpression()
        {
            var parts = new List<string>();
            foreach (var c in RenderColumns)
            {
                if (c.CurrentFilterFunction == GridKnownFunction.NoFilter || c.FieldName.Length == 0) continue;
                string f = "[" + c.FieldName + "]", v = (c.CurrentFilterValue ?? "").Replace("'", "''");
                string p;
                switch (c.CurrentFilterFunction)
                {
                    case GridKnownFunction.Contains: p = f + " LIKE '%" + v + "%'"; break;
                    case GridKnownFunction.DoesNotContain: p = f + " NOT LIKE '%" + v + "%'"; break;
                    case GridKnownFunction.StartsWith: p = f + " LIKE '" + v + "%'"; break;
                    case GridKnownFunction.EndsWith: p = f + " LIKE '%" + v + "'"; break;
                    case GridKnownFunction.EqualTo: p = f + " = '" + v + "'"; break;
                    case GridKnownFunction.NotEqualTo: p = f + " <> '" + v + "'"; break;
                    case GridKnownFunction.GreaterThan: p = f + " > '" + v + "'"; break;
                    case GridKnownFunction.LessThan: p = f + " < '" + v + "'"; break;
                    case GridKnownFunction.GreaterThanOrEqualTo: p = f + " >= '" + v + "'"; break;
                    case GridKnownFunction.LessThanOrEqualTo: p = f + " <= '" + v + "'"; break;
                    case GridKnownFunction.IsEmpty: p = f + " = ''"; break;
                    case GridKnownFunction.NotIsEmpty: p = f + " <> ''"; break;
                    case GridKnownFunction.IsNull: p = f + " IS NULL"; break;
                    default: p = "NOT (" + f + " IS NULL)"; break;
                }
                parts.Add("(" + p + ")");
            }
            FilterExpression = string.Join(" AND ", parts);
        }

        // ---- data binding ----

        internal void BindData(object dataSource, bool allPages)
        {
            IEnumerable rows = Util.Resolve(dataSource);
            string sort = _sort.GetSortString();
            var view = rows as DataView;
            if (view != null && !AllowCustomPaging && (FilterExpression.Length > 0 || sort.Length > 0))
            {
                try
                {
                    string filter = view.RowFilter;
                    if (FilterExpression.Length > 0) filter = string.IsNullOrEmpty(filter) ? FilterExpression : "(" + filter + ") AND " + FilterExpression;
                    view = new DataView(view.Table, filter, sort.Length > 0 ? sort : view.Sort, DataViewRowState.CurrentRows);
                    rows = view;
                }
                catch (Exception) { /* a filter or sort on fields the data lacks: show the data as given */ }
            }
            var list = rows == null ? new List<object>() : rows.Cast<object>().ToList();
            // When the data is not a DataView, only the first sort expression orders the list, and
            // any further expressions are ignored. Telerik's grid applies every expression in
            // SortExpressions.
            if (view == null && !AllowCustomPaging && _sort.Count > 0 && _sort[0].SortOrder != GridSortOrder.None && list.Count > 0)
            {
                var s = _sort[0];
                Func<object, object> key = o => { try { return Util.Eval(o, s.FieldName); } catch (Exception) { return null; } };
                list = (s.SortOrder == GridSortOrder.Descending ? list.OrderByDescending(key, Comparer<object>.Default) : list.OrderBy(key, Comparer<object>.Default)).ToList();
            }

            _dataSourceCount = AllowCustomPaging ? VirtualItemCount : list.Count;
            if (AllowPaging && !allPages)
            {
                int pageCount = PageSize <= 0 ? 1 : Math.Max(1, (_dataSourceCount + PageSize - 1) / PageSize);
                if (CurrentPageIndex >= pageCount) CurrentPageIndex = pageCount - 1;
                if (CurrentPageIndex < 0) CurrentPageIndex = 0;
                if (!AllowCustomPaging && PageSize > 0) list = list.Skip(CurrentPageIndex * PageSize).Take(PageSize).ToList();
            }

            if (AutoGenerateColumns)
            {
                var fields = new List<string>();
                if (view != null) foreach (DataColumn c in view.Table.Columns) fields.Add(c.ColumnName);
                else if (list.Count > 0)
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(list[0]))
                        if (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(decimal)
                            || Nullable.GetUnderlyingType(p.PropertyType) != null)
                            fields.Add(p.Name);
                if (!fields.SequenceEqual(_autoFields)) SetAutoFields(fields);
            }
            else if (_autoFields.Count > 0) SetAutoFields(new List<string>());

            var names = DataKeyNames;
            _keys = list.Select(o => names.Select(n => KeyValue(o, n)).ToArray()).ToList();
            _edit.RemoveAll(i => i >= list.Count);
            _selected.RemoveWhere(i => i >= list.Count);

            _layout = new List<string>();
            if (CommandItemDisplay == GridCommandItemDisplay.Top || CommandItemDisplay == GridCommandItemDisplay.TopAndBottom) _layout.Add("C");
            _layout.Add("H");
            if (AllowFilteringByColumn) _layout.Add("F");
            if (_inserted) _layout.Add("I");
            for (int i = 0; i < list.Count; i++)
            {
                _layout.Add("D" + i);
                if (IsEditIndex(i)) _layout.Add("E" + i);
            }
            if (list.Count == 0) _layout.Add("N");
            if (AllowPaging) _layout.Add("P");
            if (CommandItemDisplay == GridCommandItemDisplay.Bottom || CommandItemDisplay == GridCommandItemDisplay.TopAndBottom) _layout.Add("c");

            CreateItems(list);
            _bound = true;
        }

        static object KeyValue(object dataItem, string name)
        {
            if (dataItem is DataRowView drv) return drv[name];
            if (dataItem is DataRow row) return row[name];
            return DataBinder.GetPropertyValue(dataItem, name);
        }

        void SetAutoFields(List<string> fields)
        {
            _autoFields = fields;
            _autoColumns.Clear();
            foreach (var f in fields)
            {
                var c = new GridBoundColumn { DataField = f, HeaderText = f, OwnerTableView = this };
                if (IsTrackingViewState) ((IStateManager)c).TrackViewState();
                _autoColumns.Add(c);
            }
        }

        /// <summary>Builds the rows in _layout order; with data (binding) or without (from view state).</summary>
        void CreateItems(List<object> data)
        {
            Controls.Clear();
            bool binding = data != null;
            var cols = RenderColumns;
            foreach (var code in _layout)
            {
                switch (code[0])
                {
                    case 'C': CreateCommandItem("cmd", binding); break;
                    case 'c': CreateCommandItem("cmdb", binding); break;
                    case 'H': CreateHeaderItem(cols, binding); break;
                    case 'F': CreateFilteringItem(cols, binding); break;
                    case 'I': CreateEditForm(-1, null, cols, binding); break;
                    case 'N': CreateSimpleItem(new GridNoRecordsItem(this) { ID = "nr" }, "No records to display.", binding); break;
                    case 'P': CreatePagerItem(binding); break;
                    case 'D':
                    {
                        int i = int.Parse(code.Substring(1));
                        CreateDataItem(i, binding ? data[i] : null, cols, binding);
                        break;
                    }
                    case 'E':
                    {
                        int i = int.Parse(code.Substring(1));
                        CreateEditForm(i, binding ? data[i] : null, cols, binding);
                        break;
                    }
                }
            }
            _itemsCreated = true;
        }

        void Add(GridItem item, bool binding)
        {
            _grid.RaiseItemCreated(item);
            Controls.Add(item);
            if (binding)
            {
                item.DataBind();
                _grid.RaiseItemDataBound(item);
            }
        }

        void CreateDataItem(int index, object dataItem, GridColumn[] cols, bool binding)
        {
            var item = new GridDataItem(this, index % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem, index) { ID = "r" + index };
            var cells = new List<GridTableCell>();
            foreach (var col in cols)
            {
                var cell = new GridTableCell(col, item);
                col.InitializeCell(cell, item);
                item.Cells.Add(cell);
                item.MapCell(col.UniqueName, cell);
                cells.Add(cell);
            }
            item.DataItem = dataItem;
            _grid.RaiseItemCreated(item);
            Controls.Add(item);
            if (binding)
            {
                foreach (var cell in cells) cell.Column.FillCell(cell, item, dataItem);
                item.DataBind();
                _grid.RaiseItemDataBound(item);
            }
        }

        void CreateHeaderItem(GridColumn[] cols, bool binding)
        {
            var item = new GridHeaderItem(this) { ID = "hdr" };
            for (int i = 0; i < cols.Length; i++)
            {
                var col = cols[i];
                var cell = new GridTableHeaderCell(col, item);
                if (col is GridClientSelectColumn)
                {
                    if (_grid.AllowMultiRowSelection) cell.Controls.Add(new LiteralControl("<input type=\"checkbox\" onclick=\"__rgSelectAll(this,'" + _grid.UniqueID + "$sel')\" />"));
                }
                else if (AllowSorting && col.AllowSorting && col.SortExpression.Length > 0 && !col.IsCommandColumn)
                    cell.Controls.Add(new LinkButton { ID = "sort" + i, CommandName = RadGrid.SortCommandName, CommandArgument = col.SortExpression, CausesValidation = false });
                item.Cells.Add(cell);
                item.MapCell(col.UniqueName, cell);
            }
            Add(item, binding);
        }

        void CreateFilteringItem(GridColumn[] cols, bool binding)
        {
            var item = new GridFilteringItem(this) { ID = "flt" };
            foreach (var col in cols)
            {
                var cell = new GridTableCell(col, item);
                if (col.CanFilter)
                {
                    var tb = new TextBox { ID = "FilterTextBox_" + col.UniqueName, Text = col.CurrentFilterValue };
                    tb.Attributes["onkeydown"] = "if(event.keyCode==13){var b=this.parentNode.getElementsByTagName('a');if(b.length)b[b.length-1].click();return false;}";
                    // The filter row here is a text box, a drop-down listing every
                    // GridKnownFunction name, and a Filter link. Telerik's filter row pairs the
                    // box with an image button that opens a menu of filter functions.
                    var fn = new DropDownList { ID = "FilterFunction_" + col.UniqueName, EnableViewState = false };
                    foreach (var name in Enum.GetNames(typeof(GridKnownFunction))) fn.Items.Add(name);
                    fn.SelectedValue = (col.CurrentFilterFunction == GridKnownFunction.NoFilter ? GridKnownFunction.Contains : col.CurrentFilterFunction).ToString();
                    cell.Controls.Add(tb);
                    cell.Controls.Add(fn);
                    cell.Controls.Add(new LinkButton { ID = "FilterButton_" + col.UniqueName, Text = "Filter", CommandName = RadGrid.FilterCommandName, CommandArgument = col.UniqueName, CausesValidation = false });
                }
                item.Cells.Add(cell);
                item.MapCell(col.UniqueName, cell);
            }
            Add(item, binding);
        }

        /// <summary>Reads the filter row's boxes into the columns' CurrentFilterValue / CurrentFilterFunction.</summary>
        internal void ReadFilters(GridFilteringItem item)
        {
            foreach (var col in RenderColumns.Where(c => c.CanFilter))
            {
                var tb = item.FindControl("FilterTextBox_" + col.UniqueName) as TextBox;
                var fn = item.FindControl("FilterFunction_" + col.UniqueName) as DropDownList;
                if (tb == null || fn == null) continue;
                var f = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), fn.SelectedValue);
                string v = tb.Text.Trim();
                bool needsValue = f != GridKnownFunction.NoFilter && f != GridKnownFunction.IsEmpty && f != GridKnownFunction.NotIsEmpty
                    && f != GridKnownFunction.IsNull && f != GridKnownFunction.NotIsNull;
                col.CurrentFilterValue = v;
                col.CurrentFilterFunction = needsValue && v.Length == 0 ? GridKnownFunction.NoFilter : f;
            }
            BuildFilterExpression();
        }

        void CreateEditForm(int index, object dataItem, GridColumn[] cols, bool binding)
        {
            GridEditFormItem item = index < 0 ? new GridEditFormInsertItem(this) { ID = "ins" } : new GridEditFormItem(this, index) { ID = "e" + index };
            var cell = new GridTableCell(null, item);
            item.Cells.Add(cell);
            var settings = EditFormSettings;
            var caption = new Label { ID = "EditFormCaption", CssClass = "rgEditFormCaption" };
            cell.Controls.Add(caption);
            var editors = new List<GridTableCell>();
            if (settings.EditFormType == GridEditFormType.Template && settings.FormTemplate != null)
                settings.FormTemplate.InstantiateIn(cell);
            else
            {
                var table = new Table { CssClass = "rgEditForm" };
                foreach (var col in cols.Where(c => c.IsEditable))
                {
                    var row = new TableRow();
                    row.Cells.Add(new TableCell { Text = HttpUtility.HtmlEncode(col.HeaderText) + ":" });
                    var editor = new GridTableCell(col, item);
                    col.InitializeEditCell(editor, item);
                    row.Cells.Add(editor);
                    item.MapCell(col.UniqueName, editor);
                    editors.Add(editor);
                    table.Rows.Add(row);
                }
                var buttons = new TableCell { ColumnSpan = 2 };
                buttons.Controls.Add(index < 0
                    ? new LinkButton { ID = "PerformInsertButton", Text = "Insert", CommandName = RadGrid.PerformInsertCommandName }
                    : new LinkButton { ID = "UpdateButton", Text = "Update", CommandName = RadGrid.UpdateCommandName });
                buttons.Controls.Add(new LiteralControl("&nbsp;"));
                buttons.Controls.Add(new LinkButton { ID = "CancelButton", Text = "Cancel", CommandName = RadGrid.CancelCommandName, CausesValidation = false });
                var last = new TableRow();
                last.Cells.Add(buttons);
                table.Rows.Add(last);
                cell.Controls.Add(table);
            }
            item.DataItem = dataItem;
            _grid.RaiseItemCreated(item);
            Controls.Add(item);
            if (binding)
            {
                if (index < 0) caption.Text = settings.InsertCaption;
                else if (settings.CaptionFormatString.Length > 0)
                    caption.Text = string.Format(settings.CaptionFormatString, settings.CaptionDataField.Length > 0 ? Util.Eval(dataItem, settings.CaptionDataField) : "");
                if (dataItem != null) foreach (var e in editors) e.Column.FillEditCell(e, dataItem);
                item.DataBind();
                _grid.RaiseItemDataBound(item);
            }
        }

        void CreateSimpleItem(GridItem item, string text, bool binding)
        {
            item.Cells.Add(new GridTableCell(null, item) { Text = text });
            Add(item, binding);
        }

        void CreateCommandItem(string id, bool binding)
        {
            var item = new GridCommandItem(this) { ID = id };
            var cell = new GridTableCell(null, item);
            item.Cells.Add(cell);
            if (CommandItemTemplate != null) CommandItemTemplate.InstantiateIn(cell);
            else
            {
                var s = CommandItemSettings;
                if (s.ShowAddNewRecordButton)
                    cell.Controls.Add(new LinkButton { ID = "InitInsertButton", Text = s.AddNewRecordText, CommandName = RadGrid.InitInsertCommandName, CausesValidation = false });
                if (s.ShowRefreshButton)
                {
                    cell.Controls.Add(new LiteralControl(" "));
                    cell.Controls.Add(new LinkButton { ID = "RebindGridButton", Text = s.RefreshText, CommandName = RadGrid.RebindGridCommandName, CausesValidation = false });
                }
                if (s.ShowExportToExcelButton)
                {
                    cell.Controls.Add(new LiteralControl(" "));
                    cell.Controls.Add(new LinkButton { ID = "ExportToExcelButton", Text = "Export to Excel", CommandName = RadGrid.ExportToExcelCommandName, CausesValidation = false });
                }
                if (s.ShowExportToCsvButton)
                {
                    cell.Controls.Add(new LiteralControl(" "));
                    cell.Controls.Add(new LinkButton { ID = "ExportToCsvButton", Text = "Export to CSV", CommandName = RadGrid.ExportToCsvCommandName, CausesValidation = false });
                }
            }
            Add(item, binding);
        }

        void CreatePagerItem(bool binding)
        {
            var paging = new GridPagingManager(_dataSourceCount, PageSize, CurrentPageIndex);
            var item = new GridPagerItem(this, paging) { ID = "pgr" };
            var cell = new GridTableCell(null, item);
            item.Cells.Add(cell);
            int pages = paging.PageCount, cur = Math.Min(CurrentPageIndex, pages - 1);
            Action<string, string, string, bool> link = (id, text, arg, enabled) =>
            {
                cell.Controls.Add(new LinkButton { ID = id, Text = text, CommandName = RadGrid.PageCommandName, CommandArgument = arg, Enabled = enabled, CausesValidation = false });
                cell.Controls.Add(new LiteralControl(" "));
            };
            link("First", "&laquo;", "First", cur > 0);
            link("Prev", "&lsaquo;", "Prev", cur > 0);
            int start = Math.Max(0, Math.Min(cur - 4, pages - 10)), end = Math.Min(pages - 1, start + 9);
            for (int p = start; p <= end; p++)
            {
                if (p == cur) cell.Controls.Add(new LiteralControl("<span class=\"rgCurrentPage\">" + (p + 1) + "</span> "));
                else link("Page" + p, (p + 1).ToString(), (p + 1).ToString(), true);
            }
            link("Next", "&rsaquo;", "Next", cur < pages - 1);
            link("Last", "&raquo;", "Last", cur < pages - 1);
            cell.Controls.Add(new LiteralControl("&nbsp; Page size: "));
            var combo = new RadComboBox { ID = "PageSizeComboBox", AutoPostBack = true, Width = Unit.Pixel(60) };
            foreach (var size in new[] { 10, 20, 50 }.Union(new[] { PageSize }).OrderBy(x => x))
                combo.Items.Add(new RadComboBoxItem(size.ToString(), size.ToString()));
            combo.SelectedValue = PageSize.ToString();
            combo.SelectedIndexChanged += (s, e) => { int n; if (int.TryParse(e.Value, out n) && n > 0) { PageSize = n; CurrentPageIndex = 0; _grid.Rebind(); } };
            cell.Controls.Add(combo);
            cell.Controls.Add(new LiteralControl("&nbsp; " + _dataSourceCount + " items in " + pages + " pages"));
            Add(item, binding);
        }

        // ---- view state ----

        protected override void TrackViewState()
        {
            base.TrackViewState();
            foreach (var c in RenderColumns) ((IStateManager)c).TrackViewState();
        }

        protected override object SaveViewState()
        {
            return new object[]
            {
                base.SaveViewState(),
                _columns.Select(c => ((IStateManager)c).SaveViewState()).ToArray(),
                _autoFields.ToArray(),
                _autoColumns.Select(c => ((IStateManager)c).SaveViewState()).ToArray(),
                _layout.ToArray(),
                _keys.Cast<object>().ToArray(),
                _edit.ToArray(),
                _inserted,
                _sort.Select(s => s.FieldName + "\n" + (int)s.SortOrder).ToArray(),
                _dataSourceCount,
                _bound
            };
        }

        protected override void LoadViewState(object savedState)
        {
            var a = savedState as object[];
            if (a == null || a.Length != 11) { base.LoadViewState(savedState); return; }
            base.LoadViewState(a[0]);
            var cs = (object[])a[1];
            for (int i = 0; i < cs.Length && i < _columns.Count; i++) ((IStateManager)_columns[i]).LoadViewState(cs[i]);
            SetAutoFields(((string[])a[2]).ToList());
            var acs = (object[])a[3];
            for (int i = 0; i < acs.Length && i < _autoColumns.Count; i++) ((IStateManager)_autoColumns[i]).LoadViewState(acs[i]);
            _layout = ((string[])a[4]).ToList();
            _keys = ((object[])a[5]).Cast<object[]>().ToList();
            _edit.Clear(); _edit.AddRange((int[])a[6]);
            _inserted = (bool)a[7];
            _sort.Clear();
            foreach (var s in (string[])a[8])
            {
                var p = s.Split('\n');
                _sort.Add(new GridSortExpression { FieldName = p[0], SortOrder = (GridSortOrder)int.Parse(p[1]) });
            }
            _dataSourceCount = (int)a[9];
            _bound = (bool)a[10];

            // The rows of the last response come back (without data); their controls then get
            // their own view state and posted values.
            if (Page != null && Page.IsPostBack)
            {
                var form = Page.Request.Form;
                var sel = form.GetValues(_grid.UniqueID + "$sel");
                if (_grid.PostsSelection)
                {
                    _selected.Clear();
                    if (sel != null) foreach (var s in sel) { int i; if (int.TryParse(s, out i)) _selected.Add(i); }
                }
                _grid.SetPostedCells(form.GetValues(_grid.UniqueID + "$cells"));
            }
            CreateItems(null);
        }

        // ---- rendering ----

        protected override void Render(HtmlTextWriter writer)
        {
            int span = VisibleColumnCount;
            foreach (var item in Controls.OfType<GridItem>())
                if (item.Cells.Count == 1 && ((GridTableCell)item.Cells[0]).Column == null) item.Cells[0].ColumnSpan = span;
            foreach (var h in Controls.OfType<GridHeaderItem>())
                foreach (GridTableCell cell in h.Cells)
                {
                    var col = cell.Column;
                    string arrow = "";
                    var s = _sort.FirstOrDefault(x => x.FieldName == col.SortExpression);
                    if (s != null && s.SortOrder != GridSortOrder.None) arrow = s.SortOrder == GridSortOrder.Ascending ? " &#9650;" : " &#9660;";
                    var lb = cell.Controls.OfType<LinkButton>().FirstOrDefault();
                    if (lb != null) lb.Text = HttpUtility.HtmlEncode(col.HeaderText) + arrow;
                    else if (!(col is GridClientSelectColumn)) cell.Text = col.HeaderText.Length > 0 ? HttpUtility.HtmlEncode(col.HeaderText) : "&nbsp;";
                }
            if (string.IsNullOrEmpty(CssClass)) CssClass = "rgMasterTable";
            base.Render(writer);
            if (_grid.AllowRowSelect && !HasClientSelectColumn)
                foreach (var item in Controls.OfType<GridDataItem>()) new GridSelectBox(item, false).RenderControl(writer);
        }
    }

    /// <summary>Settings of the edit form (markup: &lt;EditFormSettings&gt;).</summary>
    public class GridEditFormSettings
    {
        public GridEditFormType EditFormType { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridEditFormItem)), Browsable(false)]
        public ITemplate FormTemplate { get; set; }

        public string InsertCaption { get; set; } = "";
        public string CaptionFormatString { get; set; } = "";
        public string CaptionDataField { get; set; } = "";
    }

    /// <summary>The default command row's buttons (markup: &lt;CommandItemSettings&gt;).</summary>
    public class GridCommandItemSettings
    {
        public bool ShowAddNewRecordButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowExportToExcelButton { get; set; }
        public bool ShowExportToCsvButton { get; set; }
        public string AddNewRecordText { get; set; } = "Add new record";
        public string RefreshText { get; set; } = "Refresh";
    }
}
