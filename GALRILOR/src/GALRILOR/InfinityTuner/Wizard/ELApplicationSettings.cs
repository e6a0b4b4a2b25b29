namespace GALRILOR.InfinityTuner.Wizard
{
	using System.Linq;

	/// <summary>
	/// Reads and writes the key-off commit flag, bit 0 of the ApplicationSettings value.
	/// </summary>
	public static class ELApplicationSettings
	{
		private const int APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_SHIFT = 0 ;
		private const int APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_MASK = 1 << APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_SHIFT ;

		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetKeyOffCommit ( ref bool enabled )
		{
			bool value ;
			int output ;
			bool isInitialValid = false ;
			float output_value = 0 ;
			bool result2 ;

			result2 = ELGenericItem.GetBothOutputAndInitialValue ( "ApplicationSettings" , ref output_value , ref isInitialValid ) ;
			// The float is truncated to int and masked to its low byte, then bit 0 is tested. For
			// example 3.0 gives 3 & 0xFF & 1 = 1, which is enabled.
			value = ( ( ( ( int ) output_value ) & 0xFF & APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_MASK ) ) != 0 ;
			enabled = value ;

			// this is for the values which were imported from the old TS3.5 platform project untill the valid intial value is set the first time.
			if ( !isInitialValid )
			{
				// Without a valid initial value, the stored bit is read as inverted.
				output = ( value ) ? 0 : 1 ;
				enabled = ( output != 0 ) ? true : false ;
			}

			// Returns the read result even when enabled was derived by inversion.
			return result2 ;
		}

		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetKeyOffCommit ( [ System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ] bool enable )
		{
			int output ;
			int flags ;
			bool value ;
			bool result2 ;
			bool result3 ;
			bool isInitialValid = false ;
			float output_value = 0 , initial_value = 0 ;
			bool isInitialValidLocal = false ;

			result2 = ELGenericItem.GetBothOutputAndInitialValue ( "ApplicationSettings" , ref initial_value , ref isInitialValid ) ;
			// The comparison uses the initial value, read with the same inversion rule as
			// GetKeyOffCommit.
			value = ( ( ( ( int ) initial_value ) & 0xFF & APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_MASK ) ) != 0 ;
			output = ( value ) ? 1 : 0 ;

			// this is for the values which were imported from the old TS3.5 platform project untill the valid intial value is set the first time.
			if ( !isInitialValid )
			{
				output = ( value ) ? 0 : 1 ;
			}

			// If this is a value that doesn't need to change then bail now. This will keep from sending a message
			if ( ( result2 == true ) && ( ( output != 0 ) == enable ) )
				return true ;

			// The value is read again so the other flag bits are kept when bit 0 is replaced.
			if ( !ELGenericItem.GetBothOutputAndInitialValue ( "ApplicationSettings" , ref output_value , ref isInitialValidLocal ) )
				return false ;

			flags = ( int ) output_value ;
			output = ( enable ) ? APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_MASK : 0 ;
			// Clears bit 0 and ORs in the new setting. For example flags 6 with enable true give
			// (6 & ~1) | 1 = 7.
			result3 = ELGenericItem.SetBothTestOutputAndInitialValue ( "ApplicationSettings" , ( ( ( flags & ( ~APPLICATION_SETTINGS_FLAGS_KEY_OFF_COMMIT_MASK ) ) ) | output ) ) ;

			return ( result3 ) ? true : false ;
		}
	}
}
