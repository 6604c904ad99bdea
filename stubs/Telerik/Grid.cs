// Stand-in for Telerik UI for WinForms (not to be had here): RadGridView. The rows, cells and columns are this
// stand-in's own objects (so worker threads can read them); a DataGridView inside the control shows them, with
// CellFormatting applied as it paints (HTML-like markup such as <html> and &nbsp; is shown as plain text).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Imitates RadGridView by keeping rows, cells and columns in plain objects and mirroring them
    /// into a docked DataGridView. Column changes, row clears, moves and combo choice changes go
    /// through OnColumnsChanged or OnRowsChanged to a full Rebuild, which waits while a
    /// SuspendUpdate or DeferRefresh count is open. A row appended at the end and a changed cell
    /// value are pushed one at a time instead. Calls made on other threads are posted to the
    /// control's thread with BeginInvoke. Edits the user makes flow back through SetValueFromView
    /// and InsertFromView without being pushed again, and m_syncing keeps the grid's own events
    /// from echoing while values are pushed.
    /// </summary>
    public enum GridUINotifyAction
    {
        DataChanged = 1,
        StateChanged = 2,
    }

    public enum BestFitColumnMode
    {
        None = 0,
        DisplayedDataCells = 2,
    }

    public enum SystemRowPosition
    {
        Top = 0,
        Bottom = 1,
    }

    public enum GridViewClipboardCopyMode
    {
        Disable = 0,
        EnableWithoutHeaderText = 1,
        EnableAlwaysIncludeHeaderText = 2,
    }

    public class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement, GridViewRowInfo row, int rowIndex)
        {
            CellElement = cellElement;
            Row = row;
            RowIndex = rowIndex;
        }

        public GridCellElement CellElement { get; private set; }
        public GridViewRowInfo Row { get; private set; }
        public int RowIndex { get; private set; }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row)
        {
            Row = row;
        }

        public GridViewRowInfo Row { get; private set; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    /// <summary>Asks for a cell value (never raised: the grid holds its values).</summary>
    public class GridViewCellValueEventArgs : EventArgs
    {
    }

    /// <summary>Raised as a cell starts editing.</summary>
    public class EditorRequiredEventArgs : EventArgs
    {
    }

    /// <summary>An editor of grid cells.</summary>
    public interface IInputEditor
    {
        event ValueChangingEventHandler ValueChanging;
    }

    /// <summary>The drop-down editor of a combo box column: raises ValueChanging as the user picks an item.</summary>
    internal sealed class GridComboBoxEditor : IInputEditor
    {
        public event ValueChangingEventHandler ValueChanging;

        /// <summary>Returns false when a handler cancelled the change.</summary>
        public bool OnValueChanging(object newValue, object oldValue)
        {
            ValueChangingEventArgs e = new ValueChangingEventArgs(newValue, oldValue);
            ValueChanging?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    public class TableViewDefinition
    {
    }

    /// <summary>Element standing for the whole grid (layout calls are no-ops).</summary>
    public class RadGridViewElement : LightVisualElement
    {
    }

    /// <summary>Element standing for the table: updates repaint the grid.</summary>
    public class GridTableElement : LightVisualElement
    {
        private readonly RadGridView m_grid;

        internal GridTableElement(RadGridView grid)
        {
            m_grid = grid;
            HScrollBar = new RadScrollBarElement();
        }

        public RadScrollBarElement HScrollBar { get; private set; }

        /// <summary>
        /// Telerik's Update tells the view what kind of change happened to the given rows; this
        /// stub ignores both arguments and only repaints the whole grid, posting the repaint to the
        /// control's thread when called from elsewhere.
        /// </summary>
        public void Update(GridUINotifyAction action, params GridViewRowInfo[] rows)
        {
            m_grid.RefreshView();
        }

        /// <summary>
        /// Empty here, unlike Telerik, where updates of the table element are held back until
        /// EndUpdate; nothing is suspended, and EndUpdate(false) does nothing at all.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate(bool update)
        {
            if (update)
            {
                m_grid.RefreshView();
            }
        }
    }

    public class GridRowElement : LightVisualElement
    {
    }

    /// <summary>The element a cell is drawn with; CellFormatting handlers change it.</summary>
    public class GridCellElement : LightVisualElement
    {
        public GridViewColumn ColumnInfo { get; internal set; }
        public GridRowElement RowElement { get; internal set; }
        public RadGridViewElement GridViewElement { get; internal set; }
        public object Value { get; internal set; }
    }

    public class GridDataCellElement : GridCellElement
    {
    }

    public class GridViewColumn
    {
        private string m_headerText = string.Empty;
        private string m_name = string.Empty;
        private int m_width = 100;
        private int m_minWidth = 20;
        private bool m_readOnly;

        public string HeaderText
        {
            get { return m_headerText; }
            set
            {
                m_headerText = value ?? string.Empty;
                if (GridColumn != null)
                {
                    GridColumn.HeaderText = m_headerText;
                }
            }
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                m_name = value ?? string.Empty;
                if (GridColumn != null)
                {
                    GridColumn.Name = m_name;
                }
            }
        }

        public int Width
        {
            get { return GridColumn != null ? GridColumn.Width : m_width; }
            set
            {
                m_width = value;
                if (GridColumn != null)
                {
                    GridColumn.Width = Math.Max(value, GridColumn.MinimumWidth);
                }
            }
        }

        public int MinWidth
        {
            get { return m_minWidth; }
            set
            {
                m_minWidth = value;
                if (GridColumn != null)
                {
                    GridColumn.MinimumWidth = Math.Max(2, value);
                }
            }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                if (GridColumn != null)
                {
                    GridColumn.ReadOnly = value;
                }
            }
        }

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        // cosmetic
        public bool AllowReorder { get; set; } = true;
        /// <summary>
        /// AllowSort and AllowReorder are only stored: each shown column is created NotSortable and
        /// cannot be dragged, whereas Telerik sorts on a header click and lets headers be moved
        /// while these are true.
        /// </summary>
        public bool AllowSort { get; set; } = true;
        public BestFitColumnMode AutoSizeMode { get; set; }
        public bool DisableHTMLRendering { get; set; } = true;
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool StretchVertically { get; set; } = true;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.Overlay;

        /// <summary>The DataGridView column showing this column while it is in a grid.</summary>
        internal DataGridViewColumn GridColumn { get; private set; }

        /// <summary>The grid that last showed this column.</summary>
        internal RadGridView Owner { get; set; }

        internal DataGridViewColumn CreateGridColumn()
        {
            DataGridViewColumn c = CreateGridColumnCore();
            c.Name = m_name;
            c.HeaderText = m_headerText;
            c.MinimumWidth = Math.Max(2, m_minWidth);
            c.Width = Math.Max(m_width, c.MinimumWidth);
            c.ReadOnly = m_readOnly;
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
            GridColumn = c;
            return c;
        }

        internal void ReleaseGridColumn()
        {
            if (GridColumn != null)
            {
                m_width = GridColumn.Width;
                GridColumn = null;
            }
        }

        internal virtual DataGridViewColumn CreateGridColumnCore()
        {
            return new DataGridViewTextBoxColumn();
        }

        /// <summary>Value as the DataGridView cell takes it.</summary>
        internal virtual object ToGridValue(object value)
        {
            return value;
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn()
        {
        }

        public GridViewDataColumn(string fieldName)
        {
            Name = fieldName;
            HeaderText = fieldName;
        }

        public Type DataType { get; set; } = typeof(string);

        // cosmetic
        public bool EnableExpressionEditor { get; set; }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn()
        {
        }

        public GridViewTextBoxColumn(string fieldName)
            : base(fieldName)
        {
        }
    }

    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        private readonly GridComboBoxEditor m_editor = new GridComboBoxEditor();
        private object m_dataSource;

        /// <summary>The choices (any enumerable; items are shown with ToString).</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                if (Owner != null)
                {
                    Owner.OnRowsChanged();
                }
            }
        }

        public IInputEditor GetDefaultEditor()
        {
            return m_editor;
        }

        internal GridComboBoxEditor Editor => m_editor;

        internal override DataGridViewColumn CreateGridColumnCore()
        {
            DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
            c.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            c.FlatStyle = FlatStyle.Flat;
            return c;
        }

        /// <summary>True when the shown column lacks this value among its choices.</summary>
        internal bool LacksItem(object value)
        {
            DataGridViewComboBoxColumn c = GridColumn as DataGridViewComboBoxColumn;
            return value != null && c != null && !c.Items.Contains(value);
        }

        /// <summary>
        /// Choices from DataSource plus the values in use that are not among them (so they show). Only called while
        /// the grid shows no rows: Mono's combo cells fail on item changes while a cell holds no value.
        /// </summary>
        internal void FillItems(IEnumerable<object> valuesInUse)
        {
            DataGridViewComboBoxColumn c = GridColumn as DataGridViewComboBoxColumn;
            if (c == null)
            {
                return;
            }
            c.Items.Clear();
            System.Collections.IEnumerable source = m_dataSource as System.Collections.IEnumerable;
            if (source != null && !(m_dataSource is string))
            {
                foreach (object item in source)
                {
                    if (item != null && !c.Items.Contains(item))
                    {
                        c.Items.Add(item);
                    }
                }
            }
            foreach (object v in valuesInUse)
            {
                if (v != null && !c.Items.Contains(v))
                {
                    c.Items.Add(v);
                }
            }
        }
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn()
        {
            DataType = typeof(Image);
        }

        internal override DataGridViewColumn CreateGridColumnCore()
        {
            DataGridViewImageColumn c = new DataGridViewImageColumn();
            c.ImageLayout = DataGridViewImageCellLayout.Zoom;
            c.DefaultCellStyle.NullValue = null;
            return c;
        }

        internal override object ToGridValue(object value)
        {
            return value as Image;
        }
    }

    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn()
        {
            DataType = typeof(bool);
        }

        internal override DataGridViewColumn CreateGridColumnCore()
        {
            return new DataGridViewCheckBoxColumn();
        }

        internal override object ToGridValue(object value)
        {
            return value is bool ? value : false;
        }
    }

    /// <summary>The columns of a grid; changes rebuild the shown table.</summary>
    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private readonly RadGridView m_grid;

        internal GridViewColumnCollection(RadGridView grid)
        {
            m_grid = grid;
        }

        /// <summary>The column with this name, or null.</summary>
        public GridViewDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        public void AddRange(params GridViewDataColumn[] columns)
        {
            foreach (GridViewDataColumn c in columns)
            {
                Items.Add(c);
            }
            m_grid.OnColumnsChanged();
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            base.InsertItem(index, item);
            m_grid.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_grid.OnColumnsChanged();
        }

        protected override void SetItem(int index, GridViewDataColumn item)
        {
            base.SetItem(index, item);
            m_grid.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_grid.OnColumnsChanged();
        }
    }

    public class GridViewTemplate : ISupportInitialize
    {
        internal GridViewTemplate(RadGridView grid)
        {
            Grid = grid;
        }

        internal RadGridView Grid { get; private set; }

        public GridViewColumnCollection Columns => Grid.Columns;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class MasterGridViewTemplate : GridViewTemplate
    {
        private bool m_allowAddNewRow = true;
        private bool m_allowDeleteRow = true;
        private bool m_multiSelect;
        private bool m_alternating;
        private GridViewClipboardCopyMode m_copyMode = GridViewClipboardCopyMode.EnableWithoutHeaderText;

        internal MasterGridViewTemplate(RadGridView grid)
            : base(grid)
        {
        }

        /// <summary>
        /// The new-row line is the DataGridView's own and always sits below the data rows, whatever
        /// AddNewRowPosition holds; Telerik places it at the top when that property is Top, its
        /// default.
        /// </summary>
        public bool AllowAddNewRow
        {
            get { return m_allowAddNewRow; }
            set
            {
                m_allowAddNewRow = value;
                Grid.ApplyOptions();
            }
        }

        public bool AllowDeleteRow
        {
            get { return m_allowDeleteRow; }
            set
            {
                m_allowDeleteRow = value;
                Grid.ApplyOptions();
            }
        }

        public bool MultiSelect
        {
            get { return m_multiSelect; }
            set
            {
                m_multiSelect = value;
                Grid.ApplyOptions();
            }
        }

        public bool EnableAlternatingRowColor
        {
            get { return m_alternating; }
            set
            {
                m_alternating = value;
                Grid.ApplyOptions();
            }
        }

        public GridViewClipboardCopyMode ClipboardCopyMode
        {
            get { return m_copyMode; }
            set
            {
                m_copyMode = value;
                Grid.ApplyOptions();
            }
        }

        public string Caption { get; set; }

        // cosmetic
        public SystemRowPosition AddNewRowPosition { get; set; } = SystemRowPosition.Top;
        public bool AllowCellContextMenu { get; set; } = true;
        public bool AllowColumnChooser { get; set; } = true;
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowRowReorder { get; set; }
        public bool EnableGrouping { get; set; } = true;
        public TableViewDefinition ViewDefinition { get; set; }
    }

    public class GridViewCellInfo
    {
        private readonly GridViewRowInfo m_row;
        private object m_value;
        private bool m_readOnly;

        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            m_row = row;
            ColumnInfo = column;
        }

        internal GridViewColumn ColumnInfo { get; private set; }

        public object Value
        {
            get { return m_value; }
            set
            {
                if (!Equals(m_value, value))
                {
                    m_value = value;
                    m_row.OnCellChanged(this);
                }
            }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                if (m_readOnly != value)
                {
                    m_readOnly = value;
                    m_row.OnCellChanged(this);
                }
            }
        }

        public object Tag { get; set; }

        /// <summary>Tooltip the last CellFormatting gave this cell.</summary>
        internal string FormattedToolTip { get; set; }

        /// <summary>Value written by the user in the shown table (no push back).</summary>
        internal void SetValueFromView(object value)
        {
            m_value = value;
        }
    }

    /// <summary>The cells of a row, by column index or column name.</summary>
    public class GridViewCellInfoCollection
    {
        private readonly GridViewRowInfo m_row;
        private readonly Dictionary<GridViewColumn, GridViewCellInfo> m_cells = new Dictionary<GridViewColumn, GridViewCellInfo>();

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            m_row = row;
        }

        public int Count => m_row.Grid.Columns.Count;

        public GridViewCellInfo this[int index] => Get(m_row.Grid.Columns[index]);

        public GridViewCellInfo this[string name]
        {
            get
            {
                GridViewDataColumn column = m_row.Grid.Columns[name];
                if (column == null)
                {
                    throw new ArgumentException("No column named " + name, nameof(name));
                }
                return Get(column);
            }
        }

        internal GridViewCellInfo Get(GridViewColumn column)
        {
            lock (m_cells)
            {
                GridViewCellInfo cell;
                if (!m_cells.TryGetValue(column, out cell))
                {
                    cell = new GridViewCellInfo(m_row, column);
                    m_cells.Add(column, cell);
                }
                return cell;
            }
        }
    }

    public class GridViewRowInfo
    {
        internal GridViewRowInfo(RadGridView grid)
        {
            Grid = grid;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal RadGridView Grid { get; private set; }

        public GridViewCellInfoCollection Cells { get; private set; }

        /// <summary>Position in the grid's rows; -1 once removed.</summary>
        public int Index => Grid.Rows.IndexOf(this);

        internal void OnCellChanged(GridViewCellInfo cell)
        {
            Grid.OnCellChanged(this, cell);
        }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(RadGridView grid)
            : base(grid)
        {
        }
    }

    /// <summary>The rows of a grid.</summary>
    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        private readonly RadGridView m_grid;
        private readonly List<GridViewRowInfo> m_rows = new List<GridViewRowInfo>();

        internal GridViewRowCollection(RadGridView grid)
        {
            m_grid = grid;
        }

        public int Count => m_rows.Count;

        public GridViewRowInfo this[int index] => m_rows[index];

        /// <summary>Adds a row with these values, in column order.</summary>
        public GridViewRowInfo Add(params object[] values)
        {
            GridViewDataRowInfo row = new GridViewDataRowInfo(m_grid);
            int count = Math.Min(values != null ? values.Length : 0, m_grid.Columns.Count);
            for (int i = 0; i < count; i++)
            {
                row.Cells.Get(m_grid.Columns[i]).SetValueFromView(values[i]);
            }
            Insert(m_rows.Count, row);
            return row;
        }

        public GridViewDataRowInfo AddNew()
        {
            GridViewDataRowInfo row = new GridViewDataRowInfo(m_grid);
            Insert(m_rows.Count, row);
            return row;
        }

        public void Clear()
        {
            m_rows.Clear();
            m_grid.OnRowsChanged();
        }

        internal int IndexOf(GridViewRowInfo row)
        {
            return m_rows.IndexOf(row);
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            return m_rows.ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Insert(int index, GridViewRowInfo row)
        {
            m_rows.Insert(index, row);
            m_grid.OnRowInserted(index, row);
        }

        /// <summary>Row added by the user in the shown table.</summary>
        internal void InsertFromView(int index, GridViewRowInfo row)
        {
            m_rows.Insert(Math.Min(index, m_rows.Count), row);
        }

        /// <summary>Row dragged to another place in the shown table.</summary>
        internal void Move(int from, int to)
        {
            GridViewRowInfo row = m_rows[from];
            m_rows.RemoveAt(from);
            m_rows.Insert(to, row);
            m_grid.OnRowsChanged();
        }

        internal void RemoveAt(int index, bool fromView)
        {
            m_rows.RemoveAt(index);
            if (!fromView)
            {
                m_grid.OnRowsChanged();
            }
        }
    }

    public class GridViewSelectedRowsCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewSelectedRowsCollection(IList<GridViewRowInfo> rows)
            : base(rows)
        {
        }
    }

    /// <summary>The grid: a DataGridView inside, showing this control's rows and columns.</summary>
    public class RadGridView : RadControl
    {
        private static readonly Regex s_tags = new Regex("<[^>]*>", RegexOptions.Compiled);

        private readonly InnerGrid m_grid;
        private readonly ToolTip m_toolTip = new ToolTip();
        private readonly RadGridViewElement m_gridViewElement = new RadGridViewElement();
        private readonly GridRowElement m_rowElement = new GridRowElement();
        private bool m_readOnly;
        private bool m_syncing;
        private bool m_structureDirty;
        private int m_deferCount;
        private int m_dragRow = -1;
        private int m_toolTipRow = -1;
        private int m_toolTipColumn = -1;

        public event CellFormattingEventHandler CellFormatting;
        public event GridViewCellEventHandler CellClick;
        public event EventHandler<GridViewCellValueEventArgs> CellValueNeeded;
        public event EventHandler<EditorRequiredEventArgs> EditorRequired;
        public event ScrollEventHandler Scroll;

        public RadGridView()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            MasterTemplate = new MasterGridViewTemplate(this);
            TableElement = new GridTableElement(this);
            TableElement.Parent = RootElement;
            m_gridViewElement.Parent = RootElement;
            m_rowElement.Parent = RootElement;

            m_grid = new InnerGrid();
            m_grid.Dock = DockStyle.Fill;
            m_grid.RowHeadersVisible = false;
            m_grid.AllowUserToResizeRows = false;
            m_grid.AllowUserToOrderColumns = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_grid.ShowCellToolTips = false;
            // Mono shows a tooltip only in the active form unless ShowAlways; a grid in a docked form never is.
            m_toolTip.ShowAlways = true;
            m_grid.EditMode = DataGridViewEditMode.EditOnEnter;
            // Its own binding context: Mono rebinds a grid when its form first makes one, and that
            // rebind starts an edit on the new-row line and leaves its combo editor behind.
            m_grid.BindingContext = new BindingContext();
            m_grid.BorderStyle = BorderStyle.None;
            m_grid.CellFormatting += Grid_CellFormatting;
            m_grid.CellValueChanged += Grid_CellValueChanged;
            m_grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            m_grid.CellContentClick += Grid_CellContentClick;
            m_grid.UserAddedRow += Grid_UserAddedRow;
            m_grid.RowsRemoved += Grid_RowsRemoved;
            m_grid.CellClick += Grid_CellClick;
            m_grid.CellBeginEdit += Grid_CellBeginEdit;
            m_grid.EditingControlShowing += Grid_EditingControlShowing;
            m_grid.CellMouseEnter += Grid_CellMouseEnter;
            m_grid.DataError += (s, e) => e.ThrowException = false;
            m_grid.Scroll += Grid_Scroll;
            m_grid.Click += (s, e) => OnClick(e);
            m_grid.DoubleClick += (s, e) => OnDoubleClick(e);
            m_grid.MouseClick += (s, e) => OnMouseClick(e);
            m_grid.MouseDown += Grid_MouseDown;
            m_grid.MouseUp += Grid_MouseUp;
            m_grid.GotFocus += (s, e) => OnGotFocus(e);
            m_grid.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(m_grid);
            ApplyOptions();
        }

        public GridViewColumnCollection Columns { get; private set; }
        public GridViewRowCollection Rows { get; private set; }
        public MasterGridViewTemplate MasterTemplate { get; private set; }
        public GridTableElement TableElement { get; private set; }
        public RadGridViewElement GridViewElement => m_gridViewElement;

        public GridViewSelectedRowsCollection SelectedRows
        {
            get
            {
                List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
                foreach (DataGridViewRow r in m_grid.SelectedRows)
                {
                    if (r.Index >= 0 && r.Index < Rows.Count)
                    {
                        rows.Add(Rows[r.Index]);
                    }
                }
                if (rows.Count == 0 && m_grid.CurrentCell != null && m_grid.CurrentCell.RowIndex < Rows.Count)
                {
                    rows.Add(Rows[m_grid.CurrentCell.RowIndex]);
                }
                rows.Sort((a, b) => a.Index.CompareTo(b.Index));
                return new GridViewSelectedRowsCollection(rows);
            }
        }

        /// <summary>The row of the current cell; null for none.</summary>
        public GridViewRowInfo CurrentRow
        {
            // The new-row line reads as null here, since it is not among Rows; Telerik gives its
            // own new-row info object for that line.
            get
            {
                DataGridViewCell cell = m_grid.CurrentCell;
                return cell != null && cell.RowIndex >= 0 && cell.RowIndex < Rows.Count ? Rows[cell.RowIndex] : null;
            }
            set
            {
                try
                {
                    int index = value != null ? value.Index : -1;
                    if (value == null && m_grid.CurrentCell != null && m_grid.CurrentCell.RowIndex == m_grid.NewRowIndex)
                    {
                        // The new-row line reads as null; setting that back keeps the user on it.
                        return;
                    }
                    if (index < 0 || index >= m_grid.Rows.Count || m_grid.Columns.Count == 0)
                    {
                        m_grid.CurrentCell = null;
                    }
                    else
                    {
                        int column = m_grid.CurrentCell != null ? m_grid.CurrentCell.ColumnIndex : 0;
                        m_grid.CurrentCell = m_grid[column, index];
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public int RowCount
        {
            get { return Rows.Count; }
            set
            {
                using (DeferRefresh())
                {
                    while (Rows.Count < value)
                    {
                        Rows.AddNew();
                    }
                    while (Rows.Count > Math.Max(0, value))
                    {
                        Rows.RemoveAt(Rows.Count - 1, false);
                    }
                }
            }
        }

        public int ColumnCount
        {
            get { return Columns.Count; }
            set
            {
                using (DeferRefresh())
                {
                    while (Columns.Count < value)
                    {
                        Columns.Add(new GridViewTextBoxColumn("column" + (Columns.Count + 1)));
                    }
                    while (Columns.Count > Math.Max(0, value))
                    {
                        Columns.RemoveAt(Columns.Count - 1);
                    }
                }
            }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                ApplyOptions();
            }
        }

        public bool AllowAddNewRow
        {
            get { return MasterTemplate.AllowAddNewRow; }
            set { MasterTemplate.AllowAddNewRow = value; }
        }

        public override ContextMenu ContextMenu
        {
            get { return base.ContextMenu; }
            set
            {
                base.ContextMenu = value;
                m_grid.ContextMenu = value;
            }
        }

        // cosmetic
        public bool AutoScroll { get; set; }
        public bool EnableKineticScrolling { get; set; }
        public bool ShowCellErrors { get; set; }
        /// <summary>
        /// ShowGroupPanel and the grouping flag on the template are only stored, so no group panel
        /// is ever shown or used, unlike Telerik, which shows the panel when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowRowErrors { get; set; }
        public bool UseScrollbarsInHierarchy { get; set; }

        /// <summary>Until the returned object is disposed, row and column changes are shown only once, at the end.</summary>
        public IDisposable DeferRefresh()
        {
            SuspendUpdate();
            return new DeferToken(this);
        }

        public void SuspendUpdate()
        {
            m_deferCount++;
        }

        public void ResumeUpdate()
        {
            if (m_deferCount > 0 && --m_deferCount == 0 && m_structureDirty)
            {
                Rebuild();
            }
        }

        public void ClearSelection()
        {
            m_grid.ClearSelection();
        }

        public new bool Focus()
        {
            return m_grid.Focus();
        }

        public void EndEdit()
        {
            if (m_grid.IsCurrentCellInEditMode)
            {
                m_grid.EndEdit();
            }
        }

        public void PrintPreview(RadPrintDocument document)
        {
            document.AssociatedObject = this;
            using (PrintPreviewForm preview = new PrintPreviewForm(document))
            {
                preview.ShowDialog(FindForm());
            }
        }

        /// <summary>Runs CellFormatting for one cell and returns the element the handlers set up.</summary>
        internal GridDataCellElement FormatCell(int rowIndex, int columnIndex, Color rowBackColor)
        {
            GridViewRowInfo row = Rows[rowIndex];
            GridViewDataColumn column = Columns[columnIndex];
            GridViewCellInfo cell = row.Cells.Get(column);
            // A new element is built on each call, so a style a handler sets for one cell never
            // carries over to another; Telerik reuses cell elements as rows scroll, so there a
            // handler must reset whatever it set.
            GridDataCellElement element = new GridDataCellElement();
            element.Parent = RootElement;
            element.ColumnInfo = column;
            element.Value = cell.Value;
            element.Text = cell.Value != null && !(cell.Value is Image) ? Convert.ToString(cell.Value) : string.Empty;
            element.TextAlignment = column.TextAlignment;
            element.GridViewElement = m_gridViewElement;
            m_rowElement.BackColor = rowBackColor;
            element.RowElement = m_rowElement;
            CellFormatting?.Invoke(this, new CellFormattingEventArgs(element, row, rowIndex));
            cell.FormattedToolTip = element.ToolTipText;
            return element;
        }

        /// <summary>Shows text with Telerik's HTML-like markup as plain text (paragraphs and breaks as new lines).</summary>
        internal static string StripMarkup(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0 && text.IndexOf('&') < 0)
            {
                return text;
            }
            return s_tags.Replace(text.Replace("</p><p>", "\n").Replace("<br>", "\n"), string.Empty).Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
        }

        internal static DataGridViewContentAlignment ToGridAlignment(ContentAlignment a)
        {
            switch (a)
            {
                case ContentAlignment.TopLeft: return DataGridViewContentAlignment.TopLeft;
                case ContentAlignment.TopCenter: return DataGridViewContentAlignment.TopCenter;
                case ContentAlignment.TopRight: return DataGridViewContentAlignment.TopRight;
                case ContentAlignment.MiddleCenter: return DataGridViewContentAlignment.MiddleCenter;
                case ContentAlignment.MiddleRight: return DataGridViewContentAlignment.MiddleRight;
                case ContentAlignment.BottomLeft: return DataGridViewContentAlignment.BottomLeft;
                case ContentAlignment.BottomCenter: return DataGridViewContentAlignment.BottomCenter;
                case ContentAlignment.BottomRight: return DataGridViewContentAlignment.BottomRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        internal void RefreshView()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)RefreshView);
                return;
            }
            m_grid.Invalidate();
        }

        internal void ApplyOptions()
        {
            if (m_grid == null)
            {
                return;
            }
            m_grid.ReadOnly = m_readOnly;
            m_grid.AllowUserToAddRows = MasterTemplate.AllowAddNewRow && !m_readOnly;
            m_grid.AllowUserToDeleteRows = MasterTemplate.AllowDeleteRow && !m_readOnly;
            m_grid.MultiSelect = MasterTemplate.MultiSelect;
            m_grid.AlternatingRowsDefaultCellStyle.BackColor = MasterTemplate.EnableAlternatingRowColor
                ? Color.FromArgb(240, 244, 250) : Color.Empty;
            switch (MasterTemplate.ClipboardCopyMode)
            {
                case GridViewClipboardCopyMode.Disable:
                    m_grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    break;
                case GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText:
                    m_grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    break;
                default:
                    m_grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    break;
            }
        }

        internal void OnColumnsChanged()
        {
            m_structureDirty = true;
            if (m_deferCount == 0)
            {
                Rebuild();
            }
        }

        internal void OnRowsChanged()
        {
            m_structureDirty = true;
            if (m_deferCount == 0)
            {
                Rebuild();
            }
        }

        internal void OnRowInserted(int index, GridViewRowInfo row)
        {
            if (m_deferCount > 0 || m_structureDirty || InvokeRequired || index != m_grid.Rows.Count - (m_grid.AllowUserToAddRows ? 1 : 0))
            {
                OnRowsChanged();
                return;
            }
            if (Columns.OfType<GridViewComboBoxColumn>().Any(c => c.LacksItem(row.Cells.Get(c).Value)))
            {
                OnRowsChanged();
                return;
            }
            m_syncing = true;
            try
            {
                if (m_grid.Columns.Count > 0)
                {
                    m_grid.Rows.Insert(index, 1);
                    PushRow(index, row);
                }
            }
            finally
            {
                m_syncing = false;
            }
        }

        internal void OnCellChanged(GridViewRowInfo row, GridViewCellInfo cell)
        {
            if (m_structureDirty)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OnCellChanged(row, cell)));
                return;
            }
            int rowIndex = row.Index;
            GridViewDataColumn column = cell.ColumnInfo as GridViewDataColumn;
            int columnIndex = column != null ? Columns.IndexOf(column) : -1;
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= m_grid.Rows.Count || columnIndex >= m_grid.Columns.Count)
            {
                return;
            }
            GridViewComboBoxColumn combo = column as GridViewComboBoxColumn;
            if (combo != null && combo.LacksItem(cell.Value))
            {
                OnRowsChanged();
                return;
            }
            m_syncing = true;
            try
            {
                PushCell(m_grid.Rows[rowIndex].Cells[columnIndex], column, cell);
            }
            finally
            {
                m_syncing = false;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_grid)
            {
                // Controls laid over the grid (such as a "no rows" label) stay in front of it.
                e.Control.BringToFront();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_grid.BackgroundColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            m_grid.DefaultCellStyle.ForeColor = ForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Shows the rows and columns again from scratch (after structural changes).</summary>
        private void Rebuild()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)Rebuild);
                return;
            }
            m_structureDirty = false;
            m_syncing = true;
            // No editor may open while the rows are rebuilt (Mono opens one on the first cell).
            m_grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            try
            {
                int firstRow = m_grid.Rows.Count > 0 ? m_grid.FirstDisplayedScrollingRowIndex : -1;
                m_grid.CurrentCell = null;
                m_grid.Rows.Clear();
                bool sameColumns = m_grid.Columns.Count == Columns.Count;
                for (int i = 0; sameColumns && i < Columns.Count; i++)
                {
                    sameColumns = Columns[i].GridColumn != null && Columns[i].GridColumn.DataGridView == m_grid
                        && Columns[i].GridColumn.Index == i;
                }
                if (!sameColumns)
                {
                    m_grid.Columns.Clear();
                    foreach (GridViewDataColumn c in Columns)
                    {
                        c.ReleaseGridColumn();
                        c.Owner = this;
                        m_grid.Columns.Add(c.CreateGridColumn());
                    }
                }
                // The combo choices are set while no row shows (the new-row line included).
                m_grid.AllowUserToAddRows = false;
                foreach (GridViewComboBoxColumn combo in Columns.OfType<GridViewComboBoxColumn>())
                {
                    combo.FillItems(Rows.Select(r => r.Cells.Get(combo).Value).ToList());
                }
                ApplyOptions();
                if (m_grid.Columns.Count == 0 || Rows.Count == 0)
                {
                    return;
                }
                m_grid.Rows.Add(Rows.Count);
                for (int r = 0; r < Rows.Count; r++)
                {
                    PushRow(r, Rows[r]);
                }
                if (firstRow > 0 && firstRow < Rows.Count)
                {
                    m_grid.FirstDisplayedScrollingRowIndex = firstRow;
                }
                // The current cell began its edit as the rows were added, before its value was pushed.
                m_grid.RefreshEdit();
            }
            finally
            {
                m_syncing = false;
                m_grid.EditMode = DataGridViewEditMode.EditOnEnter;
            }
        }

        private void PushRow(int index, GridViewRowInfo row)
        {
            DataGridViewRow gridRow = m_grid.Rows[index];
            for (int c = 0; c < Columns.Count && c < gridRow.Cells.Count; c++)
            {
                PushCell(gridRow.Cells[c], Columns[c], row.Cells.Get(Columns[c]));
            }
        }

        private void PushCell(DataGridViewCell gridCell, GridViewDataColumn column, GridViewCellInfo cell)
        {
            gridCell.Value = column.ToGridValue(cell.Value);
            if (!column.ReadOnly && !m_grid.ReadOnly && gridCell.ReadOnly != cell.ReadOnly)
            {
                gridCell.ReadOnly = cell.ReadOnly;
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count || m_syncing)
            {
                return;
            }
            Color back = e.CellStyle.BackColor.IsEmpty ? m_grid.DefaultCellStyle.BackColor : e.CellStyle.BackColor;
            GridDataCellElement element = FormatCell(e.RowIndex, e.ColumnIndex, back);
            GridViewDataColumn column = Columns[e.ColumnIndex];
            if (!element.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = element.ForeColor;
                e.CellStyle.SelectionForeColor = element.ForeColor;
            }
            if (!element.Enabled)
            {
                e.CellStyle.ForeColor = SystemColors.GrayText;
            }
            e.CellStyle.Font = element.Font;
            e.CellStyle.Alignment = ToGridAlignment(element.TextAlignment);
            if (!(column is GridViewImageColumn) && !(column is GridViewCheckBoxColumn))
            {
                e.Value = StripMarkup(element.Text);
                e.FormattingApplied = true;
            }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_syncing || e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count)
            {
                return;
            }
            Rows[e.RowIndex].Cells.Get(Columns[e.ColumnIndex]).SetValueFromView(m_grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (m_grid.IsCurrentCellDirty && m_grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                m_grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>Mono toggles a check box without marking the cell dirty, so the click is committed here.</summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                m_grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Rows above the new-row line that are not yet among Rows join them with their values. Mono raises this as
        /// the line is entered (nothing to add yet) and again once a value was committed on it.
        /// </summary>
        private void Grid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            while (!m_syncing && Rows.Count < m_grid.NewRowIndex)
            {
                int index = Rows.Count;
                GridViewDataRowInfo row = new GridViewDataRowInfo(this);
                Rows.InsertFromView(index, row);
                for (int c = 0; c < Columns.Count && c < m_grid.Columns.Count; c++)
                {
                    row.Cells.Get(Columns[c]).SetValueFromView(m_grid.Rows[index].Cells[c].Value);
                }
            }
        }

        private void Grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (m_syncing)
            {
                return;
            }
            for (int i = e.RowIndex + e.RowCount - 1; i >= e.RowIndex; i--)
            {
                if (i >= 0 && i < Rows.Count)
                {
                    Rows.RemoveAt(i, true);
                }
            }
        }

        /// <summary>With AllowRowReorder, a row dragged by one of its cells is dropped where the mouse is let go.</summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            int row = m_grid.HitTest(e.X, e.Y).RowIndex;
            m_dragRow = MasterTemplate.AllowRowReorder && e.Button == MouseButtons.Left && row >= 0 && row < Rows.Count ? row : -1;
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            int from = m_dragRow;
            int to = m_grid.HitTest(e.X, e.Y).RowIndex;
            m_dragRow = -1;
            if (from >= 0 && to >= 0 && to < Rows.Count && to != from)
            {
                Rows.Move(from, to);
            }
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                CellClick?.Invoke(this, new GridViewCellEventArgs(Rows[e.RowIndex]));
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count)
            {
                return;
            }
            // The arguments carry no editor, so a handler cannot pick or replace the editor as
            // Telerik's EditorRequired allows; the DataGridView's own editing control for the
            // column is always used.
            EditorRequired?.Invoke(this, new EditorRequiredEventArgs());
        }

        /// <summary>The combo editor raises its column's ValueChanging as the user picks an item.</summary>
        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox box = e.Control as ComboBox;
            if (box == null || box.Tag == (object)this)
            {
                return;
            }
            box.Tag = this;
            object last = null;
            bool reverting = false;
            box.DropDown += (s, a) => last = box.SelectedItem;
            box.SelectionChangeCommitted += (s, a) =>
            {
                if (reverting)
                {
                    return;
                }
                DataGridViewCell cell = m_grid.CurrentCell;
                GridViewComboBoxColumn column = cell != null && cell.ColumnIndex < Columns.Count ? Columns[cell.ColumnIndex] as GridViewComboBoxColumn : null;
                if (column == null)
                {
                    return;
                }
                object old = cell.Value ?? last;
                if (!column.Editor.OnValueChanging(box.SelectedItem, old))
                {
                    reverting = true;
                    box.SelectedItem = old;
                    reverting = false;
                    return;
                }
                if (m_grid.IsCurrentCellInEditMode)
                {
                    m_grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
        }

        private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == m_toolTipRow && e.ColumnIndex == m_toolTipColumn)
            {
                return;
            }
            m_toolTipRow = e.RowIndex;
            m_toolTipColumn = e.ColumnIndex;
            string text = null;
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count && e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count)
            {
                GridDataCellElement element = FormatCell(e.RowIndex, e.ColumnIndex, m_grid.DefaultCellStyle.BackColor);
                text = Core.GetToolTipText(element, element.ToolTipText);
            }
            m_toolTip.SetToolTip(m_grid, text ?? string.Empty);
        }

        private void Grid_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                TableElement.HScrollBar.RaiseScroll(e);
            }
            Scroll?.Invoke(this, e);
        }

        private sealed class DeferToken : IDisposable
        {
            private RadGridView m_owner;

            public DeferToken(RadGridView owner)
            {
                m_owner = owner;
            }

            public void Dispose()
            {
                if (m_owner != null)
                {
                    m_owner.ResumeUpdate();
                    m_owner = null;
                }
            }
        }

        private sealed class InnerGrid : DataGridView
        {
            public InnerGrid()
            {
                DoubleBuffered = true;
            }

            /// <summary>Ctrl+C copies the selected cells as ClipboardCopyMode says; Mono's DataGridView has no copy of its own.</summary>
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == (Keys.Control | Keys.C) && ClipboardCopyMode != DataGridViewClipboardCopyMode.Disable)
                {
                    DataObject data = GetClipboardContent();
                    if (data != null)
                    {
                        Clipboard.SetDataObject(data);
                    }
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
