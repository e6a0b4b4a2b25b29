// Stand-in for BrightIdeasSoftware.ObjectListView of the third-party ObjectListView library (not
// served by any registry), written over the standard ListView: a list built from model objects,
// with aspects, grouping, selection by model, cell editing, hyperlinks, drag-and-drop reordering
// and FormatRow. The custom selection colours are kept as settings only; the ListView draws its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode
        {
            None,
            SingleClick,
            DoubleClick,
            F2Only,
        }

        private readonly List<object> _objects = new List<object>();
        private List<object> _lastSelection = new List<object>();
        private int _suppressSelectionEvents;
        private bool _selectionEventPending;
        private OLVColumn _sortColumn;
        private CellEditEventArgs _cellEdit;

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            OLVGroups = new List<OLVGroup>();
            HyperlinkStyle = new HyperlinkStyle();
            CopySelectionOnControlC = true;
            SelectAllOnControlA = true;
            View = View.Details;
            FullRowSelect = true;
        }

        #region Settings
        public List<OLVColumn> AllColumns { get; private set; }
        public OLVColumn AlwaysGroupByColumn { get; set; }
        public IList<OLVGroup> OLVGroups { get; private set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public HyperlinkStyle HyperlinkStyle { get; private set; }
        public bool UseHyperlinks { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; }
        public bool ShowItemCountOnGroups { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; }
        /// <summary>
        /// Stored only: groups here cannot be collapsed, whereas the library makes them collapsible
        /// when this is set.
        /// </summary>
        public bool HasCollapsibleGroups { get; set; }
        public bool CopySelectionOnControlC { get; set; }
        public bool SelectAllOnControlA { get; set; }
        /// <summary>
        /// Stored only: right-clicking the header shows no menu here, unlike the library, which
        /// offers a menu to show or hide columns.
        /// </summary>
        public bool SelectColumnsOnRightClick { get; set; }
        public bool SelectColumnsMenuStaysOpen { get; set; }
        /// <summary>
        /// Stored only: no overlays are drawn here, unlike the library.
        /// </summary>
        public bool UseOverlays { get; set; }
        /// <summary>
        /// Stored only: this stub has no FormatCell event, and FormatRow is raised on every fill
        /// whatever this says; the library raises FormatCell events when it is set.
        /// </summary>
        public bool UseCellFormatEvents { get; set; }
        public bool UseCustomSelectionColors { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public Color UnfocusedHighlightBackgroundColor { get; set; }
        public Color UnfocusedHighlightForegroundColor { get; set; }

        /// <summary>Order of Sort(); a ListView's own text sorting is not used.</summary>
        public new SortOrder Sorting { get; set; }

        public SimpleDragSource DragSource { get; set; }

        public SimpleDropSink DropSink
        {
            get { return _dropSink; }
            set { _dropSink = value; AllowDrop = value != null; }
        }
        private SimpleDropSink _dropSink;

        public bool IsSimpleDragSource
        {
            get { return DragSource != null; }
            set { DragSource = value ? new SimpleDragSource() : null; }
        }

        public bool IsSimpleDropSink
        {
            get { return DropSink != null; }
            set { DropSink = value ? new SimpleDropSink() : null; }
        }

        public int RowHeightEffective
        {
            get { return Items.Count > 0 ? GetItemRect(0).Height : Font.Height + 5; }
        }

        /// <summary>While set, only the objects that ModelFilter accepts are shown.</summary>
        public bool UseFiltering
        {
            get { return _useFiltering; }
            set { _useFiltering = value; BuildList(SelectedObjects.Cast<object>().ToList()); }
        }
        private bool _useFiltering;

        public IModelFilter ModelFilter
        {
            get { return _modelFilter; }
            set { _modelFilter = value; BuildList(SelectedObjects.Cast<object>().ToList()); }
        }
        private IModelFilter _modelFilter;
        #endregion

        #region Events
        public event EventHandler<CreateGroupsEventArgs> BeforeCreatingGroups;
        public event EventHandler<CreateGroupsEventArgs> AboutToCreateGroups;
        /// <summary>Raised once per change of the selected objects.</summary>
        public event EventHandler SelectionChanged;
        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;
        public event EventHandler<ModelDropEventArgs> ModelDropped;
        public event EventHandler<FormatRowEventArgs> FormatRow;

        /// <summary>Returns false when no handler took the drop.</summary>
        internal bool OnModelDropped(ModelDropEventArgs args)
        {
            if (ModelDropped == null)
                return false;
            ModelDropped(this, args);
            return true;
        }
        #endregion

        #region Objects
        public IEnumerable Objects
        {
            get { return _objects.ToList(); }
            set { SetObjects(value); }
        }

        public void SetObjects(IEnumerable collection, bool preserveState = false)
        {
            List<object> selection = preserveState ? SelectedObjects.Cast<object>().ToList() : new List<object>();
            _objects.Clear();
            if (collection != null)
                _objects.AddRange(collection.Cast<object>());
            BuildList(selection);
        }

        public void AddObjects(ICollection modelObjects)
        {
            _objects.AddRange(modelObjects.Cast<object>());
            BuildList(SelectedObjects.Cast<object>().ToList());
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        public void RemoveObject(object modelObject)
        {
            _objects.Remove(modelObject);
            BuildList(SelectedObjects.Cast<object>().Where(o => o != modelObject).ToList());
        }

        /// <summary>Moves the objects so that they start at the given index of the list.</summary>
        public void MoveObjects(int index, ICollection modelObjects)
        {
            var moving = modelObjects.Cast<object>().Where(_objects.Contains).ToList();
            foreach (object o in moving)
            {
                if (_objects.IndexOf(o) < index)
                    index--;
                _objects.Remove(o);
            }
            _objects.InsertRange(Math.Max(0, Math.Min(index, _objects.Count)), moving);
            BuildList(moving);
        }

        /// <summary>Rereads every row's cells from its model.</summary>
        public void RefreshObjects()
        {
            // Rereads every row, whereas the library's RefreshObjects takes the list of models to
            // reread.
            foreach (OLVListItem item in Items)
                RefreshItem(item);
        }

        public void RefreshItem(OLVListItem item)
        {
            FillItem(item, item.Index);
        }

        /// <summary>The number of rows shown (after filtering).</summary>
        public int GetItemCount()
        {
            return Items.Count;
        }

        public int IndexOf(object modelObject)
        {
            OLVListItem item = ModelToItem(modelObject);
            return item == null ? -1 : item.Index;
        }

        /// <summary>Sorts the objects by the last clicked column, or the first, in Sorting order.</summary>
        public new void Sort()
        {
            OLVColumn column = _sortColumn ?? Columns.OfType<OLVColumn>().FirstOrDefault();
            if (Sorting != SortOrder.None && column != null)
            {
                var sorted = _objects.OrderBy(o => column.GetValue(o), Comparer<object>.Create(CompareValues)).ToList();
                if (Sorting == SortOrder.Descending)
                    sorted.Reverse();
                _objects.Clear();
                _objects.AddRange(sorted);
            }
            BuildList(SelectedObjects.Cast<object>().ToList());
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Shows the columns of AllColumns whose IsVisible is set.</summary>
        public void RebuildColumns()
        {
            Columns.Clear();
            Columns.AddRange(AllColumns.Where(c => c.IsVisible).ToArray());
            BuildList(SelectedObjects.Cast<object>().ToList());
        }
        #endregion

        #region Building
        private void BuildList(IList<object> selection)
        {
            FinishCellEdit(true);
            _suppressSelectionEvents++;
            BeginUpdate();
            try
            {
                Items.Clear();
                Groups.Clear();
                OLVGroups.Clear();
                var shown = (UseFiltering && ModelFilter != null) ? _objects.Where(ModelFilter.Filter) : _objects;
                var items = shown.Select(o => new OLVListItem(o)).ToList();
                // Grouped rows are added group by group, so Items is in display order.
                if (ShowGroups)
                    items = MakeGroups(items);
                Items.AddRange(items.ToArray());
                foreach (OLVListItem item in Items)
                {
                    FillItem(item, item.Index);
                    item.Selected = selection.Contains(item.RowObject);
                }
            }
            finally
            {
                EndUpdate();
                _suppressSelectionEvents--;
            }
            ResizeFreeSpaceFillingColumns();
            RaiseSelectionChangedIfChanged();
        }

        private List<OLVListItem> MakeGroups(List<OLVListItem> items)
        {
            OLVColumn column = AlwaysGroupByColumn ?? Columns.OfType<OLVColumn>().FirstOrDefault();
            if (column == null)
                return items;

            var parms = new GroupingParameters { PrimarySortOrder = Sorting, GroupByOrder = SortOrder.Ascending, GroupByColumn = column };
            BeforeCreatingGroups?.Invoke(this, new CreateGroupsEventArgs(parms));

            var groups = new List<OLVGroup>();
            foreach (OLVListItem item in items)
            {
                object key = (column.GroupKeyGetter != null) ? column.GroupKeyGetter(item.RowObject) : column.GetValue(item.RowObject);
                OLVGroup group = groups.FirstOrDefault(g => Equals(g.Key, key));
                if (group == null)
                {
                    string title = (column.GroupKeyToTitleConverter != null) ? column.GroupKeyToTitleConverter(key) : Convert.ToString(key);
                    groups.Add(group = new OLVGroup(key, title));
                }
                group.Items.Add(item);
            }

            if (parms.GroupByOrder != SortOrder.None)
            {
                groups = groups.OrderBy(g => g.Key, Comparer<object>.Create(CompareValues)).ToList();
                if (parms.GroupByOrder == SortOrder.Descending)
                    groups.Reverse();
            }

            if (parms.PrimarySortOrder != SortOrder.None)
            {
                OLVColumn primary = _sortColumn ?? (SortGroupItemsByPrimaryColumn ? Columns.OfType<OLVColumn>().FirstOrDefault() : column);
                foreach (OLVGroup g in groups)
                {
                    var sorted = g.Items.OrderBy(i => primary.GetValue(i.RowObject), Comparer<object>.Create(CompareValues)).ToList();
                    if (parms.PrimarySortOrder == SortOrder.Descending)
                        sorted.Reverse();
                    g.Items.Clear();
                    sorted.ForEach(g.Items.Add);
                }
            }

            var args = new CreateGroupsEventArgs(parms) { Groups = groups };
            AboutToCreateGroups?.Invoke(this, args);

            foreach (OLVGroup g in groups)
            {
                string header = ShowItemCountOnGroups ? string.Format("{0} [{1} items]", g.Header, g.Items.Count) : g.Header;
                g.ListViewGroup = new ListViewGroup(g.Name, header) { HeaderAlignment = g.HeaderAlignment };
                Groups.Add(g.ListViewGroup);
                foreach (OLVListItem item in g.Items)
                    item.Group = g.ListViewGroup;
                OLVGroups.Add(g);
            }
            return groups.SelectMany(g => g.Items).ToList();
        }

        /// <summary>Sets the cells' text from the model, then the row colours, then raises FormatRow.</summary>
        private void FillItem(OLVListItem item, int displayIndex)
        {
            var columns = Columns.Cast<ColumnHeader>().ToList();
            bool hasLinks = UseHyperlinks && columns.OfType<OLVColumn>().Any(c => c.Hyperlink);
            item.UseItemStyleForSubItems = !hasLinks;
            item.SubItems.Clear();
            for (int i = 0; i < columns.Count; i++)
            {
                OLVColumn column = columns[i] as OLVColumn;
                string text = (column == null) ? string.Empty : column.GetStringValue(item.RowObject);
                ListViewItem.ListViewSubItem sub = (i == 0) ? item.SubItems[0] : item.SubItems.Add(string.Empty);
                sub.Text = text;
                if (hasLinks && column != null && column.Hyperlink)
                {
                    sub.ForeColor = HyperlinkStyle.Normal.ForeColor;
                    sub.Font = new Font(Font, FontStyle.Underline);
                }
            }

            item.BackColor = (UseAlternatingBackColors && displayIndex % 2 == 1) ? AlternateRowBackColor : BackColor;
            FormatRow?.Invoke(this, new FormatRowEventArgs { ListView = this, Item = item, DisplayIndex = displayIndex });
            if (hasLinks)
            {
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                    sub.BackColor = item.BackColor;
            }
        }

        private void ResizeFreeSpaceFillingColumns()
        {
            var columns = Columns.Cast<ColumnHeader>().ToList();
            var fillers = columns.OfType<OLVColumn>().Where(c => c.FillsFreeSpace).ToList();
            if (fillers.Count == 0)
                return;

            int free = ClientSize.Width - columns.Except(fillers).Sum(c => c.Width);
            foreach (OLVColumn c in fillers)
                c.Width = Clamp(c, free / fillers.Count);
        }

        private static int Clamp(OLVColumn c, int width)
        {
            if (c.MaximumWidth > 0)
                width = Math.Min(width, c.MaximumWidth);
            // Every OLVColumn is held to at least 20 pixels, both when filling free space and when
            // the user drags its width. This holds even with MinimumWidth -1, which in the library
            // means no minimum.
            return Math.Max(width, Math.Max(c.MinimumWidth, 20));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeFreeSpaceFillingColumns();
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            OLVColumn c = Columns[e.ColumnIndex] as OLVColumn;
            if (c != null && e.NewWidth != Clamp(c, e.NewWidth))
                e.NewWidth = Clamp(c, e.NewWidth);
            base.OnColumnWidthChanging(e);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            OLVColumn column = Columns[e.Column] as OLVColumn;
            Sorting = (column == _sortColumn && Sorting == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            _sortColumn = column;
            Sort();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ResizeFreeSpaceFillingColumns();
        }
        #endregion

        #region Selection
        public IList SelectedObjects
        {
            get { return SelectedItems.Cast<OLVListItem>().Select(i => i.RowObject).ToList(); }
        }

        public object SelectedObject
        {
            get { return SelectedItems.Count > 0 ? ((OLVListItem)SelectedItems[0]).RowObject : null; }
            set { SelectedItem = ModelToItem(value); }
        }

        public ListViewItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] : null; }
            set
            {
                _suppressSelectionEvents++;
                try
                {
                    foreach (ListViewItem item in SelectedItems.Cast<ListViewItem>().ToList())
                    {
                        if (item != value)
                            item.Selected = false;
                    }
                    if (value != null)
                    {
                        value.Selected = true;
                        value.Focused = true;
                        if (IsHandleCreated)
                            value.EnsureVisible();
                    }
                }
                finally
                {
                    _suppressSelectionEvents--;
                }
                RaiseSelectionChangedIfChanged();
            }
        }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
        }

        public OLVListItem ModelToItem(object modelObject)
        {
            return (modelObject == null) ? null : Items.Cast<OLVListItem>().FirstOrDefault(i => Equals(i.RowObject, modelObject));
        }

        /// <summary>Rows in the order shown, which is the order of Items.</summary>
        private List<OLVListItem> ItemsInDisplayOrder()
        {
            return Items.Cast<OLVListItem>().ToList();
        }

        public OLVListItem GetNextItem(ListViewItem itemToFind)
        {
            var items = ItemsInDisplayOrder();
            int index = items.IndexOf(itemToFind as OLVListItem);
            return (index + 1 < items.Count) ? items[index + 1] : null;
        }

        public OLVListItem GetPreviousItem(ListViewItem itemToFind)
        {
            var items = ItemsInDisplayOrder();
            int index = items.IndexOf(itemToFind as OLVListItem);
            if (index < 0)
                return items.LastOrDefault();
            return (index > 0) ? items[index - 1] : null;
        }

        public OLVListItem GetLastItemInDisplayOrder()
        {
            return ItemsInDisplayOrder().LastOrDefault();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_suppressSelectionEvents > 0)
                return;

            // A click changes the selection in several steps; SelectionChanged follows them once.
            if (!IsHandleCreated)
            {
                RaiseSelectionChangedIfChanged();
            }
            else if (!_selectionEventPending)
            {
                _selectionEventPending = true;
                BeginInvoke(new MethodInvoker(() =>
                {
                    _selectionEventPending = false;
                    RaiseSelectionChangedIfChanged();
                }));
            }
        }

        private void RaiseSelectionChangedIfChanged()
        {
            List<object> selection = SelectedObjects.Cast<object>().ToList();
            if (selection.SequenceEqual(_lastSelection))
                return;
            _lastSelection = selection;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Mouse and keys
        /// <summary>The column under x on the given row, by the columns' widths.</summary>
        private int ColumnIndexAt(ListViewItem item, int x)
        {
            int left = item.Bounds.X;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (x < left + Columns[i].Width)
                    return i;
                left += Columns[i].Width;
            }
            return -1;
        }

        private Rectangle CellBounds(ListViewItem item, int columnIndex)
        {
            int left = item.Bounds.X + Columns.Cast<ColumnHeader>().Take(columnIndex).Sum(c => c.Width);
            return new Rectangle(left, item.Bounds.Y, Columns[columnIndex].Width, item.Bounds.Height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OLVListItem item = GetItemAt(e.X, e.Y) as OLVListItem;
            int index = (item == null) ? -1 : ColumnIndexAt(item, e.X);
            if (index < 0 || e.Button != MouseButtons.Left)
                return;

            OLVColumn column = Columns[index] as OLVColumn;
            if (UseHyperlinks && column != null && column.Hyperlink)
            {
                HyperlinkClicked?.Invoke(this, new HyperlinkClickedEventArgs { Model = item.RowObject, Column = column, Item = item, Url = item.SubItems[index].Text });
                // The visited colour lasts only until the row is next filled, which resets it to
                // the Normal colour; the library remembers visited URLs.
                item.SubItems[index].ForeColor = HyperlinkStyle.Visited.ForeColor;
            }
            else if (CellEditActivation == CellEditActivateMode.SingleClick)
            {
                StartCellEdit(item, index);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            OLVListItem item = GetItemAt(e.X, e.Y) as OLVListItem;
            int index = (item == null) ? -1 : ColumnIndexAt(item, e.X);
            if (index >= 0 && CellEditActivation == CellEditActivateMode.DoubleClick)
                StartCellEdit(item, index);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;

            if (e.KeyCode == Keys.F2 && CellEditActivation != CellEditActivateMode.None && SelectedItem != null)
            {
                int index = Columns.OfType<OLVColumn>().ToList().FindIndex(c => c.IsEditable);
                if (index >= 0)
                    StartCellEdit((OLVListItem)SelectedItem, index);
            }
            else if (e.Control && e.KeyCode == Keys.C && CopySelectionOnControlC && SelectedItems.Count > 0)
            {
                // Only tab-separated text goes on the clipboard, one line per selected row; the
                // library's copy also puts an HTML table there.
                Clipboard.SetText(string.Join(Environment.NewLine, SelectedItems.Cast<ListViewItem>()
                    .Select(i => string.Join("\t", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)))));
            }
            else if (e.Control && e.KeyCode == Keys.A && SelectAllOnControlA && MultiSelect)
            {
                foreach (ListViewItem item in Items)
                    item.Selected = true;
            }
        }
        #endregion

        #region Cell editing
        /// <summary>
        /// Raises CellEditStarting with a TextBox over the cell, shows the editor the handlers
        /// leave, and finishes on Enter or on leaving it (Escape cancels).
        /// </summary>
        public void StartCellEdit(OLVListItem item, int subItemIndex)
        {
            OLVColumn column = Columns[subItemIndex] as OLVColumn;
            if (column == null || !column.IsEditable)
                return;

            FinishCellEdit(false);
            Rectangle bounds = CellBounds(item, subItemIndex);
            // The editor offered is always a TextBox, whatever the column's value type, whereas
            // the library picks one by type, such as a NumericUpDown for numbers or a CheckBox for
            // booleans. Handlers here must swap args.Control themselves. Otherwise PutValue
            // converts the text back, e.g. "5" to an int member via Convert.ChangeType.
            var args = new CellEditEventArgs(column, new TextBox { Bounds = bounds }, bounds, item, subItemIndex);
            args.Control.Text = column.GetStringValue(item.RowObject);
            CellEditStarting?.Invoke(this, args);
            if (args.Cancel)
            {
                args.Control.Dispose();
                return;
            }

            _cellEdit = args;
            Control editor = args.Control;
            editor.Bounds = args.CellBounds;
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    FinishCellEdit(e.KeyCode == Keys.Escape);
                }
            };
            editor.Leave += (s, e) => FinishCellEdit(false);
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }

        /// <summary>Raises CellEditFinishing; unless cancelled, writes the new value through AspectName.</summary>
        public void FinishCellEdit(bool cancel)
        {
            CellEditEventArgs args = _cellEdit;
            if (args == null)
                return;
            _cellEdit = null;

            Control editor = args.Control;
            bool hadFocus = editor.ContainsFocus;
            args.Cancel = cancel;
            args.NewValue = EditorValue(editor);
            CellEditFinishing?.Invoke(this, args);
            if (!args.Cancel)
            {
                args.Column.PutValue(args.RowObject, args.NewValue);
                if (args.ListViewItem.ListView == this)
                    RefreshItem(args.ListViewItem);
            }

            Controls.Remove(editor);
            editor.Dispose();
            if (hadFocus)
                Focus();
        }

        private static object EditorValue(Control editor)
        {
            if (editor is NumericUpDown)
                return ((NumericUpDown)editor).Value;
            if (editor is CheckBox)
                return ((CheckBox)editor).Checked;
            if (editor is ComboBox)
                return ((ComboBox)editor).SelectedValue ?? ((ComboBox)editor).SelectedItem;
            return editor.Text;
        }
        #endregion

        #region Drag and drop
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            DragSource?.StartDrag(this);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            DropSink?.DragOver(this, e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            DropSink?.DragOver(this, e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            DropSink?.Drop(this, e);
        }
        #endregion
    }

    /// <summary>The wizard's own name for the list; it adds nothing.</summary>
    public class GALRILORObjectListView : ObjectListView
    {
    }
}
