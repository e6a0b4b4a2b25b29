/*
 * Carries the descriptor a panel has selected and, when the selection is a binding, that binding
 * too.
 */
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.UI.Shared
{
    using System;

    public class PluginPanelSelectionEventArgs : EventArgs
    {
        private AbstractDescriptor Descriptor_;
        private BindingDescriptor BindingDescriptor_;

        public AbstractDescriptor Descriptor
        {
            get { return Descriptor_; }
        }

        public BindingDescriptor BindingDescriptor
        {
            get { return BindingDescriptor_; }
        }

        /// <summary>
        /// With this constructor, BindingDescriptor stays null.
        /// </summary>
        public PluginPanelSelectionEventArgs(AbstractDescriptor descriptor)
        {
            Descriptor_ = descriptor;
        }

        /// <summary>
        /// Chains to the single-argument constructor so that Descriptor is set before the binding.
        /// </summary>
        public PluginPanelSelectionEventArgs(AbstractDescriptor descriptor, BindingDescriptor bindingDescriptor)
            : this(descriptor)
        {
            BindingDescriptor_ = bindingDescriptor;
        }
    }
}
