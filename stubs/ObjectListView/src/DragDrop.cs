// Stand-in for the drag-and-drop helpers of the third-party ObjectListView library
// (BrightIdeasSoftware, not served by any registry): dragging rows and dropping them to reorder.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Starts a drag of the selected model objects.</summary>
    public class SimpleDragSource
    {
        internal const string DataFormat = "BrightIdeasSoftware.OLVModels";

        internal class Payload
        {
            public ObjectListView ListView;
            public IList Models;
        }

        internal virtual void StartDrag(ObjectListView listView)
        {
            IList models = listView.SelectedObjects;
            if (models.Count > 0)
                listView.DoDragDrop(new DataObject(DataFormat, new Payload { ListView = listView, Models = models }), DragDropEffects.Move | DragDropEffects.Copy);
        }
    }

    /// <summary>Accepts dragged model objects and raises the list's ModelDropped.</summary>
    public class SimpleDropSink
    {
        public bool AcceptExternal { get; set; }

        internal SimpleDragSource.Payload GetPayload(ObjectListView listView, IDataObject data)
        {
            var payload = data.GetDataPresent(SimpleDragSource.DataFormat) ? data.GetData(SimpleDragSource.DataFormat) as SimpleDragSource.Payload : null;
            return (payload != null && (AcceptExternal || payload.ListView == listView)) ? payload : null;
        }

        internal void DragOver(ObjectListView listView, DragEventArgs e)
        {
            e.Effect = (GetPayload(listView, e.Data) != null) ? DragDropEffects.Move : DragDropEffects.None;
        }

        internal void Drop(ObjectListView listView, DragEventArgs e)
        {
            var payload = GetPayload(listView, e.Data);
            if (payload == null)
                return;

            // The row under the pointer, or the last row when dropped below the rows.
            ListViewItem target = listView.GetItemAt(5, listView.PointToClient(new Point(e.X, e.Y)).Y);
            var args = new ModelDropEventArgs
            {
                ListView = listView,
                SourceListView = payload.ListView,
                SourceModels = payload.Models,
                DropTargetIndex = (target != null) ? target.Index : listView.Items.Count - 1,
                TargetModel = (target as OLVListItem)?.RowObject,
            };
            if (!listView.OnModelDropped(args))
                OnModelDropped(args);
        }

        /// <summary>What the sink does itself when the list has no ModelDropped handler.</summary>
        protected virtual void OnModelDropped(ModelDropEventArgs args)
        {
        }
    }

    /// <summary>Moves rows dropped on the list to just below the row they are dropped on.</summary>
    public class RearrangingDropSink : SimpleDropSink
    {
        public RearrangingDropSink(bool acceptDropsFromOtherLists)
        {
            AcceptExternal = acceptDropsFromOtherLists;
        }

        protected override void OnModelDropped(ModelDropEventArgs args)
        {
            args.ListView.MoveObjects(args.DropTargetIndex + 1, args.SourceModels);
        }
    }

    public class ModelDropEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public ObjectListView SourceListView { get; internal set; }
        public IList SourceModels { get; internal set; }
        public int DropTargetIndex { get; internal set; }
        public object TargetModel { get; internal set; }

        public void RefreshObjects()
        {
            ListView.RefreshObjects();
        }
    }
}
