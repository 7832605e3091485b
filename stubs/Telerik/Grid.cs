// Stand-in for Telerik UI for WinForms: the grid view, mapped onto a DataGridView.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class GridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public string FieldName { get => DataPropertyName; set => DataPropertyName = value; }
        public bool IsVisible { get => Visible; set => Visible = value; }
        public Type DataType { get => ValueType; set => ValueType = value; }
    }

    /// <summary>The grid's settings; Columns are the grid's own columns.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        readonly DataGridView grid;

        internal GridViewTemplate(DataGridView grid) { this.grid = grid; }

        public DataGridViewColumnCollection Columns => grid.Columns;
        public object DataSource { get => grid.DataSource; set => grid.DataSource = value; }
        public bool AutoGenerateColumns { get => grid.AutoGenerateColumns; set => grid.AutoGenerateColumns = value; }
        public bool AllowAddNewRow { get => grid.AllowUserToAddRows; set => grid.AllowUserToAddRows = value; }
        public bool AllowDeleteRow { get => grid.AllowUserToDeleteRows; set => grid.AllowUserToDeleteRows = value; }
        public bool AllowColumnReorder { get => grid.AllowUserToOrderColumns; set => grid.AllowUserToOrderColumns = value; }
        public bool AllowColumnResize { get => grid.AllowUserToResizeColumns; set => grid.AllowUserToResizeColumns = value; }
        public bool AllowRowResize { get => grid.AllowUserToResizeRows; set => grid.AllowUserToResizeRows = value; }
        public bool AllowEditRow { get => !grid.ReadOnly; set => grid.ReadOnly = !value; }
        public bool ShowColumnHeaders { get => grid.ColumnHeadersVisible; set => grid.ColumnHeadersVisible = value; }
        public bool ShowRowHeaderColumn { get => grid.RowHeadersVisible; set => grid.RowHeadersVisible = value; }
        public bool AllowColumnChooser { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        public bool AllowDragToGroup { get; set; }
        public bool EnableGrouping { get; set; }
        /// <summary>
        /// EnableSorting and EnableGrouping are only stored; the DataGridView columns keep their
        /// own sorting and nothing groups, unlike Telerik, where these switch those features.
        /// </summary>
        public bool EnableSorting { get; set; }
        public string Caption { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GridTableElement : RadElement
    {
        readonly DataGridView grid;

        internal GridTableElement(DataGridView grid) { this.grid = grid; }

        public int TableHeaderHeight { get => grid.ColumnHeadersHeight; set => grid.ColumnHeadersHeight = value; }
        public int RowHeight { get => grid.RowTemplate.Height; set => grid.RowTemplate.Height = value; }
    }

    public class RadGridView : DataGridView
    {
        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate(this);
            TableElement = new GridTableElement(this);
            RootElement.Children.Add(TableElement);
        }

        public RadElement RootElement { get; } = new RadElement();
        public GridViewTemplate MasterTemplate { get; }
        public GridTableElement TableElement { get; }
        public bool EnableHotTracking { get; set; }
        /// <summary>
        /// No group panel is ever shown, whatever this is set to, unlike Telerik's grid.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
    }
}
