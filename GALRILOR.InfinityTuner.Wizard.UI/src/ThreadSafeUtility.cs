/*
 * Runs an action on the thread that owns a control, or calls it directly when already on that
 * thread.
 */
using System.Windows.Forms;
using System;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class ThreadSafeUtility
    {
        public static void DoActionInUIThread( Control control,  MethodInvoker action)
        {
            if(control == null)
            {
                throw new ArgumentNullException("control");
            }
            if(action == null)
            {
                throw new ArgumentNullException("action");
            }
            // Invoke blocks until the owning thread has run the action.
            if(control.InvokeRequired )
            {
                control.Invoke(action);
                return;
            }
            action();
        }

        public ThreadSafeUtility()
        {
        }
    }
}
