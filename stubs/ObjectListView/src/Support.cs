// Stand-in for the support types of the third-party ObjectListView library (BrightIdeasSoftware,
// not served by any registry): list items, groups, styles, event arguments and the text filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A row of an ObjectListView, remembering its model object.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }

    /// <summary>
    /// A group of rows. The .NET Framework ListView has no collapsible groups, so Collapsed is
    /// kept as state but the rows stay shown.
    /// </summary>
    public class OLVGroup
    {
        public OLVGroup(object key, string header)
        {
            Key = key;
            Header = header;
            Name = Convert.ToString(key);
            Items = new List<OLVListItem>();
        }

        public object Key { get; private set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public bool Collapsed { get; set; }
        public HorizontalAlignment HeaderAlignment { get; set; }
        public IList<OLVListItem> Items { get; private set; }
        internal ListViewGroup ListViewGroup { get; set; }
    }

    public class GroupingParameters
    {
        public SortOrder PrimarySortOrder { get; set; }
        public SortOrder SecondarySortOrder { get; set; }
        /// <summary>Order of the groups by key.</summary>
        public SortOrder GroupByOrder { get; set; }
        public OLVColumn GroupByColumn { get; set; }
    }

    public class CreateGroupsEventArgs : EventArgs
    {
        public CreateGroupsEventArgs(GroupingParameters parameters)
        {
            Parameters = parameters;
        }

        public GroupingParameters Parameters { get; private set; }
        /// <summary>Null before the groups are made (BeforeCreatingGroups).</summary>
        public IList<OLVGroup> Groups { get; internal set; }
    }

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(OLVColumn column, Control control, Rectangle cellBounds, OLVListItem item, int subItemIndex)
        {
            Column = column;
            Control = control;
            CellBounds = cellBounds;
            ListViewItem = item;
            SubItemIndex = subItemIndex;
            RowObject = item.RowObject;
            Value = column.GetValue(RowObject);
        }

        public bool Cancel { get; set; }
        public Rectangle CellBounds { get; private set; }
        public OLVColumn Column { get; private set; }
        /// <summary>The editor shown over the cell; a handler of CellEditStarting may replace it.</summary>
        public Control Control { get; set; }
        public OLVListItem ListViewItem { get; private set; }
        public object RowObject { get; private set; }
        public int SubItemIndex { get; private set; }
        public object Value { get; private set; }
        public object NewValue { get; set; }
    }

    public class HyperlinkClickedEventArgs : EventArgs
    {
        public object Model { get; internal set; }
        public OLVColumn Column { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public string Url { get; internal set; }
    }

    public class FormatRowEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public object Model { get { return Item.RowObject; } }
        public int DisplayIndex { get; internal set; }
    }

    public class CellStyle
    {
        public Color ForeColor { get; set; }
    }

    public class HyperlinkStyle
    {
        public HyperlinkStyle()
        {
            Normal = new CellStyle { ForeColor = Color.Blue };
            Visited = new CellStyle { ForeColor = Color.Purple };
        }

        public CellStyle Normal { get; set; }
        public CellStyle Visited { get; set; }
    }

    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>Keeps the objects of which a shown cell contains the text, ignoring case.</summary>
    public class TextMatchFilter : IModelFilter
    {
        private readonly ObjectListView _olv;
        private readonly string _text;

        public TextMatchFilter(ObjectListView olv, string text)
        {
            _olv = olv;
            _text = text;
        }

        public bool Filter(object modelObject)
        {
            return _olv.Columns.OfType<OLVColumn>().Any(c =>
                (c.GetStringValue(modelObject) ?? string.Empty).IndexOf(_text, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }
    }
}
