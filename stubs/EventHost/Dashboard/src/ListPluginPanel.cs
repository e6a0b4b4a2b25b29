// Stand-in for a UI plug-in's panel (none is in the tree): the list of a source's events or of a
// sink's actions. In the Event Manager it lists them all, bound ones marked, and raises the one
// selected; in the Bindings dialog it lists those of the other end, all or only the ones bound to
// the dialog's target, and raises the selection with its binding to the target.
using System;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.UI;
using VELVIVEX.GALRILOR.UI.Shared;

namespace EventHost
{
    public class ListPluginPanel : BasePluginPanel
    {
        readonly IUIPlugin Plugin_;
        readonly ListView List_ = new ListView();

        public ListPluginPanel(IUIPlugin plugin)
        {
            Plugin_ = plugin;
            List_.Dock = DockStyle.Fill;
            List_.View = View.Details;
            List_.HeaderStyle = ColumnHeaderStyle.None;
            List_.Columns.Add("", 300);
            List_.FullRowSelect = true;
            List_.MultiSelect = false;
            List_.HideSelection = false;
            List_.SelectedIndexChanged += new EventHandler(List__SelectedIndexChanged);
            Controls.Add(List_);
        }

        public override void ShowItems(ToolStrip toolStrip)
        {
            base.ShowItems(toolStrip);
            Fill();
        }

        public override void ShowBindings(AbstractDescriptor descriptor, bool showAll)
        {
            base.ShowBindings(descriptor, showAll);
            Fill();
        }

        /// <summary>
        /// Marks the item again; in the bindings view of bound items only, an item no longer bound goes.
        /// </summary>
        public override void BindingStatusChanged(AbstractDescriptor descriptor, bool isBound)
        {
            ListViewItem item = List_.Items[descriptor.Name];
            if (item == null)
                return;
            if (IsShowBindings_ && !ShowAll_ && !isBound)
                List_.Items.Remove(item);
            else
                Mark(item, isBound);
        }

        public override void NotDisplayed()
        {
            base.NotDisplayed();
            List_.Items.Clear();
        }

        void Fill()
        {
            List_.Items.Clear();
            foreach (AbstractDescriptor descriptor in GetItems())
            {
                bool isBound = IsShowBindings_ ? GetBinding(descriptor).SinkName != null
                    : descriptor is EventDescriptor ? EventManager_.GetBoundActions((EventDescriptor)descriptor).Length > 0
                    : EventManager_.GetBoundEvents((ActionDescriptor)descriptor).Length > 0;
                if (IsShowBindings_ && !ShowAll_ && !isBound)
                    continue;
                ListViewItem item = List_.Items.Add(descriptor.Name, GetDisplayableName(descriptor), -1);
                item.Tag = descriptor;
                Mark(item, isBound);
            }
        }

        /// <summary>
        /// The source's events or the sink's actions.
        /// </summary>
        AbstractDescriptor[] GetItems()
        {
            if (Plugin_ is IUISourcePlugin)
                return EventManager_.GetSourceEvents(Array.Find(EventManager_.GetSources(), s => s.Name == Plugin_.Name));
            return EventManager_.GetSinkActions(Array.Find(EventManager_.GetSinks(), s => s.Name == Plugin_.Name));
        }

        string GetDisplayableName(AbstractDescriptor descriptor)
        {
            if (descriptor is EventDescriptor)
                return ((IUISourcePlugin)Plugin_).GetDisplayableName((EventDescriptor)descriptor);
            return ((IUISinkPlugin)Plugin_).GetDisplayableName((ActionDescriptor)descriptor);
        }

        /// <summary>
        /// In the bindings view, the item's binding to the target; otherwise, or when they are not
        /// bound, an empty one.
        /// </summary>
        BindingDescriptor GetBinding(AbstractDescriptor descriptor)
        {
            if (!IsShowBindings_)
                return new BindingDescriptor();
            EventDescriptor eventDescriptor = (descriptor as EventDescriptor) ?? (TargetDescriptor_ as EventDescriptor);
            ActionDescriptor actionDescriptor = (descriptor as ActionDescriptor) ?? (TargetDescriptor_ as ActionDescriptor);
            if (!EventManager_.AreBound(eventDescriptor, actionDescriptor))
                return new BindingDescriptor();
            return new BindingDescriptor(actionDescriptor, eventDescriptor, true);
        }

        void Mark(ListViewItem item, bool isBound)
        {
            item.BackColor = isBound ? BoundItemBackground_ : ItemBackground_;
            item.ForeColor = isBound ? BoundItemForeground_ : ItemForeground_;
        }

        void List__SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (List_.SelectedItems.Count == 0)
                {
                    OnSelectionChanged(null);
                    return;
                }
                AbstractDescriptor descriptor = (AbstractDescriptor)List_.SelectedItems[0].Tag;
                BindingDescriptor binding = GetBinding(descriptor);
                if (binding.SinkName == null)
                    OnSelectionChanged(descriptor);
                else
                    OnSelectionChanged(descriptor, binding);
            }
            catch (GALRILORNotSynchronizedException ex)
            {
                ex.HandleNotSynchronizedCondition();
            }
        }
    }
}
