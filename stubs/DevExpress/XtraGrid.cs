// Stand-in for DevExpress XtraGrid (not available here): GridControl is a DataGridView that shows the
// visible columns of its MainView (a GridView) from its DataSource, with the members this program uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Columns are built from MainView's visible GridColumns (ordered by VisibleIndex) when the
    /// DataSource is set and when the view's EndInit runs. A RepositoryItemCheckEdit column shows check boxes,
    /// toggled by a click.</summary>
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        GridView View { get { return MainView as GridView; } }

        static bool Editable(GridColumn gc)
        {
            return gc.OptionsColumn.AllowEdit && !gc.OptionsColumn.ReadOnly && (gc.ColumnEdit == null || !gc.ColumnEdit.ReadOnly);
        }

        static GridColumn ColumnOf(DataGridViewColumn column) { return column == null ? null : column.Tag as GridColumn; }

        internal void BuildColumns()
        {
            GridView view = View;
            if (view == null)
                return;
            Columns.Clear();
            RowHeadersVisible = view.OptionsView.ShowIndicator;
            AllowUserToResizeColumns = view.OptionsCustomization.AllowColumnResizing;
            AllowUserToOrderColumns = view.OptionsCustomization.AllowColumnMoving;
            AutoSizeRowsMode = view.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            AlternatingRowsDefaultCellStyle.BackColor = view.OptionsView.EnableAppearanceEvenRow ? SystemColors.Control : Color.Empty;
            foreach (GridColumn gc in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var check = gc.ColumnEdit as RepositoryItemCheckEdit;
                DataGridViewColumn col = check == null ? (DataGridViewColumn)new DataGridViewTextBoxColumn()
                    : new DataGridViewCheckBoxColumn { ThreeState = check.AllowGrayed, TrueValue = true, FalseValue = check.ValueUnchecked, IndeterminateValue = check.ValueGrayed };
                col.Tag = gc;
                col.Name = gc.Name;
                col.DataPropertyName = gc.FieldName;
                col.HeaderText = gc.OptionsColumn.ShowCaption ? (string.IsNullOrEmpty(gc.Caption) ? gc.FieldName : gc.Caption) : "";
                col.ToolTipText = gc.ToolTip;
                // As the real grid's ColumnAutoWidth: the columns share the grid's width by their widths.
                if (view.OptionsView.ColumnAutoWidth)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    col.FillWeight = Math.Max(1, gc.Width);
                }
                else
                    col.Width = gc.Width;
                col.ReadOnly = check != null || !Editable(gc);
                col.Resizable = gc.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                col.SortMode = view.OptionsCustomization.AllowSort && gc.OptionsColumn.AllowSort != DefaultBoolean.False
                    ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Format = gc.DisplayFormat.FormatString;
                Columns.Add(col);
            }
            var list = ListBindingHelper.GetList(DataSource, DataMember) as IBindingList;
            // Only the first ascending entry of SortInfo is applied, once when the columns are
            // built; descending and multi-column sorts are ignored here, unlike the DevExpress
            // grid, which applies every entry in SortInfo.
            GridColumnSortInfo sort = view.SortInfo.FirstOrDefault(s => s.SortOrder == ColumnSortOrder.Ascending);
            if (list != null && list.SupportsSorting && sort != null)
            {
                PropertyDescriptor property = ListBindingHelper.GetListItemProperties(list).Find(sort.Column.FieldName, true);
                if (property != null)
                    list.ApplySort(property, ListSortDirection.Ascending);
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            BuildColumns();
            base.OnDataSourceChanged(e);
        }

        /// <summary>Raises the column editor's FormatEditValue and the view's RowCellStyle.</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            GridColumn gc = e.ColumnIndex < 0 ? null : ColumnOf(Columns[e.ColumnIndex]);
            if (View == null || gc == null || e.RowIndex < 0)
                return;
            if (gc.ColumnEdit != null)
            {
                var convert = new ConvertEditValueEventArgs(e.Value);
                gc.ColumnEdit.OnFormatEditValue(gc.ColumnEdit, convert);
                if (convert.Handled)
                {
                    e.Value = convert.Value;
                    e.FormattingApplied = true;
                }
            }
            var style = new RowCellStyleEventArgs(e.RowIndex, gc, e.Value);
            View.OnRowCellStyle(style);
            if (!style.Appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = style.Appearance.BackColor;
            if (!style.Appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = style.Appearance.ForeColor;
            if (style.Appearance.Font != null)
                e.CellStyle.Font = style.Appearance.Font;
        }

        /// <summary>Raises CustomRowCellEdit; a read-only editor chosen there stops the edit.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            GridColumn gc = ColumnOf(Columns[e.ColumnIndex]);
            if (View == null || gc == null)
                return;
            // The editor chosen in CustomRowCellEdit is only checked for ReadOnly here, and the
            // cell keeps its column's own editing; in DevExpress the handler's RepositoryItem
            // becomes the cell's editor.
            var args = new CustomRowCellEditEventArgs(e.RowIndex, gc, gc.ColumnEdit);
            View.OnCustomRowCellEdit(args);
            if (args.RepositoryItem != null && args.RepositoryItem.ReadOnly)
                e.Cancel = true;
        }

        /// <summary>Check box columns are toggled here rather than by DataGridView (whose check box events
        /// differ under Mono): CustomRowCellEdit, then the editor's EditValueChanging (which can cancel), the
        /// new value is written, then EditValueChanged. The sender is the repository item.</summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            GridColumn gc = e.ColumnIndex < 0 ? null : ColumnOf(Columns[e.ColumnIndex]);
            var check = gc == null ? null : gc.ColumnEdit as RepositoryItemCheckEdit;
            if (View == null || check == null || e.RowIndex < 0 || !Editable(gc))
                return;
            var edit = new CustomRowCellEditEventArgs(e.RowIndex, gc, check);
            View.OnCustomRowCellEdit(edit);
            if (edit.RepositoryItem != null && edit.RepositoryItem.ReadOnly)
                return;
            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
            var changing = new ChangingEventArgs(cell.Value, Equals(cell.Value, true) ? check.ValueUnchecked : true);
            check.OnEditValueChanging(check, changing);
            if (changing.Cancel)
                return;
            cell.Value = changing.NewValue;
            EndEdit();
            check.OnEditValueChanged(check);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            if (GridControl != null && GridControl.MainView == this)
                GridControl.BuildColumns();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, None }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    /// <summary>
    /// AllowFilter and AllowGroup are kept but never read in this stub, so the grid offers no
    /// filtering or grouping, which DevExpress provides when they are true.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsHint
    {
        public bool ShowColumnHeaderHints { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    /// <summary>
    /// Only ColumnAutoWidth, EnableAppearanceEvenRow, RowAutoHeight and ShowIndicator affect the
    /// grid in this stub; ShowGroupPanel and ShowFilterPanelMode change nothing, whereas DevExpress
    /// shows its group panel by default.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public int BestFitMaxRowCount { get; set; } = -1;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        internal void OnRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }
        internal void OnCustomRowCellEdit(CustomRowCellEditEventArgs e) { CustomRowCellEdit?.Invoke(this, e); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, CheckedList, DateSmart }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    /// <summary>A grid column: shown when Visible, ordered by VisibleIndex.</summary>
    public class GridColumn : Component
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>
        /// UnboundExpression and UnboundType are stored only; no value is computed for them here,
        /// unlike DevExpress, which fills an unbound column by evaluating its expression.
        /// </summary>
        public string UnboundExpression { get; set; } = "";
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}
