using System;
using System.Globalization;
using System.Text;

namespace GALRILOR.Plugin.HotKeys.Shared
{
    public static class HotKeyHelper
    {
        /// <summary>
        ///  Strings name
        /// </summary>
		public static string HKLaunchDB = "HKLaunchDB";
		/// <summary>
		///  Strings name
		/// </summary>
		public static string HKLaunchWZ = "HKLaunchWZ";


		/// <summary>
		/// Gets array of string representation of all modifiers combinations
		/// </summary>
		public static string[] ModifierStrings
		{
			get
			{
				// A new array on each read, so callers may change it freely; Ctrl alone, Shift
				// alone and no modifier are not offered.
				return new string[] { "Alt", "Ctrl+Alt", "Ctrl+Shift", "Alt+Shift", "Ctrl+Alt+Shift" };
			}
        }

		/// <summary>
		/// Retrives <see cref="HotKeyModifiers"/> value from string
		/// </summary>
		public static HotKeyModifiers StringToModifiers( string sMod )
		{
			// Matching is case-insensitive and by substring, so "CTRL-ALT" and "alt+ctrl" both
			// parse, unknown words are ignored, and text with no match returns 0; a null argument
			// throws here.
			string sMod2 = sMod.ToLower( CultureInfo.InvariantCulture );
			HotKeyModifiers mods = 0;
			if ( sMod2.IndexOf( "ctrl" ) > -1 )
			{
				mods |= HotKeyModifiers.MOD_CONTROL;
			}
			if ( sMod2.IndexOf( "shift" ) > -1 )
			{
				mods |= HotKeyModifiers.MOD_SHIFT;
			}
			if ( sMod2.IndexOf( "alt" ) > -1 )
			{
				mods |= HotKeyModifiers.MOD_ALT;
			}
			return mods;
		}

		/// <summary>
		/// Converts <see cref="HotKeyModifiers"/> to stiring
		/// </summary>
		public static string ModifiersToString( HotKeyModifiers Mod )
		{
			// Output order is always Ctrl, Alt, Shift regardless of flag order, so Alt|Shift gives
			// "Alt+Shift" and 0 gives an empty string.
			StringBuilder sb = new StringBuilder( 16 );
			if ( ( Mod & HotKeyModifiers.MOD_CONTROL ) > 0 )
				sb.Append( "Ctrl" );
			if ( ( Mod & HotKeyModifiers.MOD_ALT ) > 0 )
			{
				if ( sb.Length > 0 )
					sb.Append( "+" );
				sb.Append( "Alt" );
			}
			if ( ( Mod & HotKeyModifiers.MOD_SHIFT ) > 0 )
			{
				if ( sb.Length > 0 )
					sb.Append( "+" );
				sb.Append( "Shift" );
			}
			return sb.ToString();
		}
    }
}
