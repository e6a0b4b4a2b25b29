using System;
#region using rule
#endregion
	
namespace GALRILOR.Plugin.HotKeys.Shared
{
	/// <summary>
	/// HotKey modifiers
	/// </summary>
	/// <remarks>
	/// <para>Documentation: <see href="http://support.microsoft.com/default.aspx?scid=KB;en-us;181151&Product=winsdk32"/></para>
	/// </remarks>
	[Flags]
	public enum HotKeyModifiers : int
	{
		MOD_ALT = 1,
		MOD_CONTROL = 2,
		MOD_SHIFT = 4,
	}
}
