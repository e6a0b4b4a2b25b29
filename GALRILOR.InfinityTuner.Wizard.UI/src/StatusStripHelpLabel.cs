/*
 * Lets any control carry a help string that this status-strip label shows while the mouse is over
 * that control and clears when the mouse leaves. SetHelpText stores or updates the text in a
 * per-control dictionary and hooks the control's mouse events once. Empty text unregisters the
 * control through RemoveHelpText, which unhooks those events. In design mode the hooks are
 * skipped, so the designer only stores the text.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    /// <summary>
    /// 
    /// </summary>
    [ProvideProperty("HelpText", typeof(Control))]
    public class StatusStripHelpLabel : ToolStripStatusLabel, IExtenderProvider
    {
        /// <summary>
        /// A control's membership in this dictionary decides whether its mouse events are hooked.
        /// </summary>
        private readonly Dictionary<Control, string> _helpTextDict = new Dictionary<Control, string>();
        bool IExtenderProvider.CanExtend(object extendee)
        {
            return extendee is Control;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extendee"></param>
        /// <param name="text"></param>
        public void SetHelpText(Control extendee, string text)
        {
            if (extendee == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                RemoveHelpText(extendee);
                return;
            }
            // Only the first registration of a control subscribes, so changing its text later does
            // not stack extra handlers.
            if (!_helpTextDict.ContainsKey(extendee) && !this.DesignMode)
            {
                extendee.MouseEnter += ExtendeeMouseEnter;
                extendee.MouseLeave += ExtendeeMouseLeave;
            }
            _helpTextDict[extendee] = text;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extendee"></param>
        public void RemoveHelpText(Control extendee)
        {
            if (extendee == null)
            {
                return;
            }
            // Only registered controls are unsubscribed; removing an unknown control changes
            // nothing.
            if (_helpTextDict.ContainsKey(extendee) && !this.DesignMode)
            {
                extendee.MouseEnter -= ExtendeeMouseEnter;
                extendee.MouseLeave -= ExtendeeMouseLeave;
            }
            _helpTextDict.Remove(extendee);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extendee"></param>
        /// <returns></returns>
        public string GetHelpText(Control extendee)
        {
            string text;
            if (_helpTextDict.TryGetValue(extendee, out text))
            {
                return text;
            }
            // A control without help text reports an empty string rather than null.
            return string.Empty;
        }

        private void ExtendeeMouseEnter(object sender, EventArgs e)
        {
            // The key is present here because handlers are attached only for registered controls
            // and are removed together with their entries.
            this.Text = _helpTextDict[(Control)sender];
        }

        private void ExtendeeMouseLeave(object sender, EventArgs e)
        {
            this.Text = string.Empty;
        }
    }
}
