/*
 * Carries a hotkey as a serializable event that keeps the key and modifier flags. It passes the
 * base class the same "Key+Modifiers" text that HotKeyEventDescriptor uses as its name.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;
    
namespace GALRILOR.Plugin.HotKeys.Shared
{
    [Serializable]
    public class HotkeyEvent : BaseGALRILOREvent
    {
        private Keys Key_;

		private HotKeyModifiers Modifiers_;

        public Keys Key
        {
            get { return Key_; }
        }
		public HotKeyModifiers Modifier
		{
			get { return Modifiers_; }
		}

        /// <summary>
        /// The base text comes only from the arguments, because it is built before the fields are
        /// assigned.
        /// </summary>
        public HotkeyEvent(Keys key,HotKeyModifiers modifiers)
            : base( key.ToString()+"+"+ HotKeyHelper.ModifiersToString(modifiers))
        {
            Key_ = key;
			Modifiers_ = modifiers;
        }
    }
}
