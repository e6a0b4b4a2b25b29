/*
 * A tab control whose tab strip is hidden and whose pages cannot be switched from the keyboard, so
 * pages change only through code.
 */
using System;
using System.Windows.Forms;

namespace GALRILOR.UI
{
    public class HeaderlessTabControl : TabControl
    {
        public HeaderlessTabControl()
        {
            this.TabStop = false;

            // Mono never sends TCM_ADJUSTRECT, so there the tab strip is shrunk to nothing instead.
            if (Type.GetType("Mono.Runtime") != null)
            {
                this.Appearance = TabAppearance.FlatButtons;
                this.ItemSize = new System.Drawing.Size(0, 1);
                this.SizeMode = TabSizeMode.Fixed;
            }
        }

        #region methods
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            // Ctrl+Tab, Ctrl+Page Down and Ctrl+Page Up are swallowed, which stops keyboard page
            // switching.
            if (ke.Control)
            {
                if (ke.KeyCode == Keys.Tab || ke.KeyCode == Keys.Next || ke.KeyCode == Keys.Prior)
                {
                    return;
                }
            }


            base.OnKeyDown(ke);
        }

        protected override void WndProc(ref Message m)
        {
            // Hide tabs by trapping the TCM_ADJUSTRECT message
            const int TCM_ADJUSTRECT = 0x1328;

            // Returning without base handling leaves the message's rectangle unadjusted, so the
            // page area covers the whole control; in the designer tabs still show for picking
            // pages.
            if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
            {
                m.Result = new IntPtr(1);
                return;
            }


            base.WndProc(ref m);
        }

        #endregion
    }

}
