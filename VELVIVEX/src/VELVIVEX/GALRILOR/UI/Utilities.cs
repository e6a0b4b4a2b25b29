/*
 * Declares two delegate types for callbacks that take no arguments and return nothing.
 */
using System.Windows.Forms;


namespace VELVIVEX.GALRILOR.UI
{
    public delegate void OnDataChanged();
    public delegate void OnNotSynchronized();
}
