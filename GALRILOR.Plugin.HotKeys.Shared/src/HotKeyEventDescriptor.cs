/*
 * Wraps a hotkey as a serializable event descriptor: the key and modifier flags are set once at
 * construction and read through properties, and the descriptor's name joins both.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;

namespace GALRILOR.Plugin.HotKeys.Shared
{
	[Serializable]
	public sealed class HotKeyEventDescriptor : EventDescriptor
	{
		#region Fields

		private Keys Key_;

		private HotKeyModifiers Modifiers_;

		#endregion

		#region Properties

		public Keys Key
		{
			get { return Key_; }
		}
		public HotKeyModifiers Modifier
		{
			get { return Modifiers_; }
		}
		#endregion

		public HotKeyEventDescriptor( Keys key,HotKeyModifiers modifiers )
			: base( "HotKey Source" )
		{
			Key_ = key;
			Modifiers_ = modifiers;
		}

		protected override string GetName()
		{
			// Key text comes first, then flags in Ctrl, Alt, Shift order. For example, F5 with Alt
			// and Ctrl gives "F5+Ctrl+Alt", and F5 with no flags gives "F5+".
			return Key_.ToString() + "+" + HotKeyHelper.ModifiersToString( Modifiers_ );
		}
	}
}
