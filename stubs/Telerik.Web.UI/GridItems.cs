// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// RadGrid items: the rows of the grid's table. Each is a naming container, so the controls in
// its cells find it as their NamingContainer, and the commands they raise reach the grid.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public abstract class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        readonly Dictionary<string, TableCell> _cells = new Dictionary<string, TableCell>();

        internal GridItem(GridTableView owner, GridItemType itemType, int itemIndex)
        {
            OwnerTableView = owner;
            ItemType = itemType;
            ItemIndex = itemIndex;
        }

        public GridTableView OwnerTableView { get; private set; }
        internal GridItemType ItemType { get; private set; }

        /// <summary>Index of the row on its page (the edited row's index for an edit form, -1 for the insert form).</summary>
        public int ItemIndex { get; private set; }

        internal object DataItem { get; set; }

        /// <summary>Position of the row in the table (the header row and any command row come first).</summary>
        public int RowIndex { get { return OwnerTableView.Controls.IndexOf(this); } }

        /// <summary>Whether the row is selected (by its check box or row click, or by code).</summary>
        public virtual bool Selected
        {
            get { return OwnerTableView.IsSelected(ItemIndex, this); }
            set { OwnerTableView.SetSelected(ItemIndex, this, value); }
        }

        /// <summary>True for a row that is being edited and for edit forms.</summary>
        public virtual bool IsInEditMode { get { return false; } }

        public TableCell this[string columnUniqueName]
        {
            get
            {
                TableCell cell;
                if (_cells.TryGetValue(columnUniqueName, out cell)) return cell;
                throw new GridException("Cannot find a cell bound to column name '" + columnUniqueName + "'");
            }
        }

        public TableCell this[GridColumn column] { get { return this[column.UniqueName]; } }

        internal void MapCell(string uniqueName, TableCell cell)
        {
            if (!_cells.ContainsKey(uniqueName)) _cells.Add(uniqueName, cell);
        }

        object IDataItemContainer.DataItem { get { return DataItem; } }
        int IDataItemContainer.DataItemIndex { get { return ItemIndex; } }
        int IDataItemContainer.DisplayIndex { get { return ItemIndex; } }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var ce = args as CommandEventArgs;
            if (ce == null) return false;
            OwnerTableView.OwnerGrid.HandleCommand(this, source, ce);
            return true;
        }
    }

    public class GridEditableItem : GridItem
    {
        internal GridEditableItem(GridTableView owner, GridItemType itemType, int itemIndex) : base(owner, itemType, itemIndex) { }

        public override bool IsInEditMode { get { return OwnerTableView.IsEditIndex(ItemIndex); } }

        /// <summary>The value of one of the table view's DataKeyNames for this row.</summary>
        public object GetDataKeyValue(string keyName)
        {
            return OwnerTableView.DataKeyValues[ItemIndex][keyName];
        }
    }

    public class GridDataItem : GridEditableItem
    {
        internal GridDataItem(GridTableView owner, GridItemType itemType, int itemIndex) : base(owner, itemType, itemIndex) { }


        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            var grid = OwnerTableView.OwnerGrid;
            string css = ItemType == GridItemType.Item ? "rgRow" : "rgAltRow";
            if (Selected) css += " rgSelectedRow";
            CssClass = string.IsNullOrEmpty(CssClass) ? css : CssClass + " " + css;
            if (grid.AllowRowSelect) Attributes["onclick"] = "__rgRowClick(this,event," + (grid.AllowMultiRowSelection ? "true" : "false") + ")";
            string dbl = grid.ClientSettings.ClientEvents.OnRowDblClick;
            if (!string.IsNullOrEmpty(dbl))
            {
                // The double-click handler receives the grid's DOM element as sender. Its args
                // object has only get_itemIndexHierarchical and getDataKeyValue, and
                // getDataKeyValue returns the server DataKeyNames values as strings. In Telerik,
                // the sender is the client RadGrid object, the event args carry many more members,
                // and getDataKeyValue reads only ClientDataKeyNames.
                var names = OwnerTableView.DataKeyNames;
                var values = OwnerTableView.KeyValuesAt(ItemIndex) ?? new object[0];
                var keys = new System.Text.StringBuilder("{");
                for (int i = 0; i < names.Length && i < values.Length; i++)
                    keys.Append(i > 0 ? "," : "").Append("'").Append(Util.Js(names[i])).Append("':'").Append(Util.Js(Convert.ToString(values[i]))).Append("'");
                keys.Append("}");
                Attributes["ondblclick"] = "if(window['" + Util.Js(dbl) + "'])window['" + Util.Js(dbl) + "'](document.getElementById('" + grid.ClientID +
                    "'),{get_itemIndexHierarchical:function(){return '" + ItemIndex + "';},getDataKeyValue:function(k){return " + keys + "[k];}});";
            }
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>The edit form shown under a row being edited.</summary>
    public class GridEditFormItem : GridEditableItem
    {
        internal GridEditFormItem(GridTableView owner, int itemIndex) : base(owner, GridItemType.EditFormItem, itemIndex) { }

        public override bool IsInEditMode { get { return true; } }

        public override bool Selected { get { return false; } set { } }
    }

    /// <summary>The form for a new record (ItemIndex -1).</summary>
    public class GridEditFormInsertItem : GridEditFormItem
    {
        internal GridEditFormInsertItem(GridTableView owner) : base(owner, -1) { }
    }

    public class GridHeaderItem : GridItem
    {
        internal GridHeaderItem(GridTableView owner) : base(owner, GridItemType.Header, -1) { }
        public override bool Selected { get { return false; } set { } }
    }

    public class GridFilteringItem : GridItem
    {
        internal GridFilteringItem(GridTableView owner) : base(owner, GridItemType.FilteringItem, -1) { }
        public override bool Selected { get { return false; } set { } }
    }

    public class GridCommandItem : GridItem
    {
        internal GridCommandItem(GridTableView owner) : base(owner, GridItemType.CommandItem, -1) { }
        public override bool Selected { get { return false; } set { } }
    }

    public class GridNoRecordsItem : GridItem
    {
        internal GridNoRecordsItem(GridTableView owner) : base(owner, GridItemType.NoRecordsItem, -1) { }
        public override bool Selected { get { return false; } set { } }
    }

    public class GridPagerItem : GridItem
    {
        internal GridPagerItem(GridTableView owner, GridPagingManager paging) : base(owner, GridItemType.Pager, -1) { Paging = paging; }
        public GridPagingManager Paging { get; private set; }
        public override bool Selected { get { return false; } set { } }
    }

    /// <summary>A cell of a grid row, bound to its column.</summary>
    public class GridTableCell : TableCell
    {
        internal GridTableCell(GridColumn column, GridItem item) { Column = column; Item = item; }

        public GridColumn Column { get; private set; }
        public GridItem Item { get; private set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Column != null)
            {
                if (!Column.Visible) return;
                if (!Column.Display) Style["display"] = "none";
                var style = Item is GridHeaderItem ? (Column.HasHeaderStyle ? Column.HeaderStyle : null) : (Column.HasItemStyle ? Column.ItemStyle : null);
                if (style != null) MergeStyle(style);
                var grid = Item.OwnerTableView.OwnerGrid;
                if (Item is GridDataItem && grid.CellSelectionMode != GridCellSelectionMode.None && !Column.IsCommandColumn)
                {
                    Attributes["onclick"] = "__rgCellClick(this,event," + (grid.CellSelectionMode == GridCellSelectionMode.MultiCell ? "true" : "false") + ")";
                    if (grid.IsCellSelected(Item.ItemIndex, Column.UniqueName)) CssClass = "rgSelectedCell";
                }
            }
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (Column == null || !(Item is GridDataItem)) return;
            var grid = Item.OwnerTableView.OwnerGrid;
            if (grid.CellSelectionMode == GridCellSelectionMode.None || Column.IsCommandColumn) return;
            writer.Write("<input type=\"checkbox\" style=\"display:none\" name=\"" + grid.UniqueID + "$cells\" value=\"" +
                Item.ItemIndex + ":" + System.Web.HttpUtility.HtmlAttributeEncode(Column.UniqueName) + "\"" +
                (grid.IsCellSelected(Item.ItemIndex, Column.UniqueName) ? " checked=\"checked\"" : "") + " />");
        }
    }

    public class GridTableHeaderCell : GridTableCell
    {
        internal GridTableHeaderCell(GridColumn column, GridItem item) : base(column, item) { }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Th; } }
    }

    /// <summary>The selection check box of a row; posted as grid$sel=itemIndex.</summary>
    internal class GridSelectBox : Control
    {
        readonly GridItem _item;
        readonly bool _shown;
        internal GridSelectBox(GridItem item, bool shown) { _item = item; _shown = shown; }

        protected override void Render(HtmlTextWriter writer)
        {
            var grid = _item.OwnerTableView.OwnerGrid;
            writer.Write("<input type=\"checkbox\" class=\"rgSelectBox\" id=\"" + _item.ClientID + "_sel\" name=\"" + grid.UniqueID + "$sel\" value=\"" + _item.ItemIndex + "\"" +
                (_item.Selected ? " checked=\"checked\"" : "") +
                (_shown ? " onclick=\"__rgSelectBoxClick(this," + (grid.AllowMultiRowSelection ? "true" : "false") + ")\"" : " style=\"display:none\"") + " />");
        }
    }
}
