/*
 * Reads and writes fields of a lambda-staged configuration item held in the shared ELGenericItem
 * buffer, picked by channel name. Each method maps the name through
 * ELGenericItem._channelNamesToBufferIndex to a slot and casts the slot to
 * tag_ConfigurationLambdaStagedItem_modifiable_TS. It then reads or writes the primary or
 * secondary fields chosen by InjectorTypes. Getters only read the buffer. Setters first check
 * ModifyChannelWhitelist, patch the slot in place, and then pass the whole slot to ELApi.SetItem,
 * whose result they return. An unmapped name gives false, unless a setter's whitelist check has
 * already returned true.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
	using System ;

	public static class ELLambdaStagedItem
	{
		/// <summary>
		/// Filler that SetInjectorNumbers writes into entries beyond the caller's array; it equals
		/// byte.MaxValue, 255.
		/// </summary>
		public const byte NOT_USED_INJECTOR_NUMBER_VALUE = byte.MaxValue ;

		/// <summary>
		/// As on every method here, the return is marshalled as a one-byte bool. An InjectorTypes
		/// value other than Primary or Secondary throws NotImplementedException here, whereas the
		/// injector-number methods return false for it.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetFuelStoichAfAndDensity ( string itemName , Wizard.InjectorTypes injectorType , ref float stoichAf , ref float density )
		{
			// Checked before the unsafe block, so an unknown name returns false without reading
			// the buffer.
			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				// Each item sits in its own 16384-byte slot, so the address is the buffer start
				// plus index times 16384; index 3, for example, begins at byte 49152.
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;

				// Switched on as the enum's byte value: 0 selects the primary fields and 1 the
				// secondary ones.
				switch ( ( byte ) injectorType )
				{
					case ( byte ) Wizard.InjectorTypes.Primary :
						stoichAf = item->primaryStoichAf ;
						density = item->primaryDensity ;
						return true ;

					case ( byte ) Wizard.InjectorTypes.Secondary :
						stoichAf = item->secondaryStoichAf ;
						density = item->secondaryDensity ;
						return true ;
						  
					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// Writes both values for one injector type into the slot, then submits the whole slot.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetFuelStoichAfAndDensity ( string itemName , Wizard.InjectorTypes injectorType , float stoichAf , float density )
		{
			// A name the whitelist rejects returns true with nothing written and no SetItem call.
			// The check runs before the name lookup, so it applies even to unmapped names.
			if ( !ModifyChannelWhitelist.Allow ( itemName ) )
				return true ;

			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				// Kept as a byte pointer because the same address is cast to the item type for the
				// writes and to the header type for SetItem.
				var pfuel = ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) InjectorTypes.Primary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->primaryStoichAf = stoichAf ;
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->primaryDensity = density ;
					break;

					case ( byte ) InjectorTypes.Secondary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->secondaryStoichAf = stoichAf ;
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->secondaryDensity = density ;
					break;

					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}

				// The slot is already patched when SetItem runs, and SetItem receives the slot's
				// start address through the header cast.
				return ELApi.SetItem ( itemName , ( tag_ConfigurationItemHeader_modifiable_TS* ) pfuel ) ? true : false ;
			}
		}

		/// <summary>
		/// Same lookup as GetFuelStoichAfAndDensity, but it fills only stoichAf and leaves density
		/// untouched.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetFuelStoichAf ( string itemName , Wizard.InjectorTypes injectorType , ref float stoichAf )
		{
			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) Wizard.InjectorTypes.Primary :
						stoichAf = item->primaryStoichAf ;
						return true ;

					case ( byte ) Wizard.InjectorTypes.Secondary :
						stoichAf = item->secondaryStoichAf ;
						return true ;

					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// Overwrites only the stoich field, so the density already in the slot goes to SetItem
		/// unchanged.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetFuelStoichAf ( string itemName , Wizard.InjectorTypes injectorType , float stoichAf )
		{
			if ( !ModifyChannelWhitelist.Allow ( itemName ) )
				return true ;

			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var pfuel = ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) InjectorTypes.Primary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->primaryStoichAf = stoichAf ;
					break;

					case ( byte ) InjectorTypes.Secondary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->secondaryStoichAf = stoichAf ;
					break;

					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}

				return ELApi.SetItem ( itemName , ( tag_ConfigurationItemHeader_modifiable_TS* ) pfuel ) ? true : false ;
			}
		}

		/// <summary>
		/// Reads only the density field for the chosen injector type; an unknown type throws.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetFuelDensity ( string itemName , Wizard.InjectorTypes injectorType , ref float density )
		{
			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;
				
				switch ( ( byte ) injectorType )
				{
					case ( byte ) Wizard.InjectorTypes.Primary :
						density = item->primaryDensity ;
						return true ;

					case ( byte ) Wizard.InjectorTypes.Secondary :
						density = item->secondaryDensity ;
						return true ;
						  
					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// Overwrites only the density field, so the stored stoich value is submitted as it was.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetFuelDensity ( string itemName , Wizard.InjectorTypes injectorType , float density )
		{
			if ( !ModifyChannelWhitelist.Allow ( itemName ) )
				return true ;

			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var pfuel = ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) InjectorTypes.Primary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->primaryDensity = density ;
					break;

					case ( byte ) InjectorTypes.Secondary :
						( ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) pfuel )->secondaryDensity = density ;
					break;

					default :
						throw new NotImplementedException ( injectorType.ToString () ) ;
				}

				return ELApi.SetItem ( itemName , ( tag_ConfigurationItemHeader_modifiable_TS* ) pfuel ) ? true : false ;
			}
		}

		/// <summary>
		/// Takes no injector type, so an unmapped name is its only false result.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetInjectorCount ( string itemName , ref byte primaryCount , ref byte secondaryCount )
		{
			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;
				primaryCount = item->primaryInjectors ;
				secondaryCount = item->secondaryInjectors ;

				return true ;
			}
		}

		/// <summary>
		/// Both counts are written together. To change one count, pass the other's current value as
		/// read by GetInjectorCount, or it is overwritten.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetInjectorCount ( string itemName , byte primaryCount , byte secondaryCount )
		{
			if ( !ModifyChannelWhitelist.Allow ( itemName ) )
				return true ;

			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;
				item->primaryInjectors = primaryCount ;
				item->secondaryInjectors = secondaryCount ;

				return ELApi.SetItem ( itemName , ( tag_ConfigurationItemHeader_modifiable_TS* ) item ) ? true : false ;
			}
		}

		/// <summary>
		/// Copies the chosen array into a newly allocated managed array that replaces whatever
		/// injectorNumbers referred to.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool GetInjectorNumbers ( string itemName , Wizard.InjectorTypes injectorType , ref byte[] injectorNumbers )
		{
			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;

				tag_GenericArray_DTS* injectorArray = null ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) Wizard.InjectorTypes.Primary :
						injectorArray = &item->primaryInjectorNumber ;
					break;

					case ( byte ) Wizard.InjectorTypes.Secondary :
						injectorArray = &item->secondaryInjectorNumber ;
					break;

					default :
						return false ;
				}

				if ( injectorArray == null )
				{
					return false ;
				}

				else
				{
					// Only arrays tagged 1 are read, since the copy treats each entry as one byte.
					// Any other tag throws InvalidOperationException rather than returning false.
					if ( 1 != injectorArray->generic_array_type )
						throw new InvalidOperationException ( "the generic array of the injectorNumbers is not unsigned char data type" ) ;

					// The entry count is number shifted left eight bits, OR'd with
					// numberofEntries. Number 0 with numberofEntries 6 gives 6; number 1 with 4
					// gives 260.
					int count = ( ( ( int ) injectorArray->number ) << 8 ) | injectorArray->numberofEntries ;
					// A count of 0 yields an empty array, and the method still returns true.
					injectorNumbers = new byte [ count ] ;
					// plater is read as count consecutive bytes.
					var pObjects = ( byte* ) injectorArray->plater ;

					for ( int i = 0 ; i < count ; i++ )
						injectorNumbers [ i ] = *( pObjects + i ) ;

					return true ;
				}
			}
		}

		/// <summary>
		/// The array length already stored in the slot, not injectorNumbers.Length, decides how
		/// many bytes are written.
		/// </summary>
		[ return : System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
		public static bool SetInjectorNumbers ( string itemName , Wizard.InjectorTypes injectorType , byte[] injectorNumbers )
		{
			if ( !ModifyChannelWhitelist.Allow ( itemName ) )
				return true ;

			if ( !ELGenericItem._channelNamesToBufferIndex.ContainsKey ( itemName ) )
				return false ;

			unsafe
			{
				int deviceOffset = ELGenericItem._channelNamesToBufferIndex [ itemName ] ;
				var item = ( tag_ConfigurationLambdaStagedItem_modifiable_TS* ) ( ( byte* ) ELGenericItem._pBuffer + deviceOffset * 16384 ) ;

				tag_GenericArray_DTS* injectorArray = null ;

				switch ( ( byte ) injectorType )
				{
					case ( byte ) Wizard.InjectorTypes.Primary :
						injectorArray = &item->primaryInjectorNumber ;
					break;

					case ( byte ) Wizard.InjectorTypes.Secondary :
						injectorArray = &item->secondaryInjectorNumber ;
					break;

					default :
						return false ;
				}

				if ( injectorArray == null )
				{
					return false ;
				}

				else
				{
					// Derived the same way as in GetInjectorNumbers, so the stored array size
					// never changes here.
					int count = ( ( ( int ) injectorArray->number ) << 8 ) | injectorArray->numberofEntries ;

					// The type check comes before any write, so a mismatched array leaves the slot
					// untouched and SetItem is not called.
					if ( 1 != injectorArray->generic_array_type )
						throw new InvalidOperationException ( "the generic array of the injectorNumbers is not unsigned char data type" ) ;

					var pObjects = ( byte* ) injectorArray->plater ;

					for ( int index = 0 ; index < count ; index++ )
					{
						// Shorter input is padded and longer input is cut. With count 4, {3, 5} is
						// stored as {3, 5, 255, 255} and {1, 2, 3, 4, 5} as {1, 2, 3, 4}.
						if ( index < injectorNumbers.Length )
							*( pObjects + index ) = injectorNumbers [ index ] ;

						else
							*( pObjects + index ) = NOT_USED_INJECTOR_NUMBER_VALUE ;
					}

					// The whole slot is passed, not only the edited array.
					return ELApi.SetItem ( itemName , ( tag_ConfigurationItemHeader_modifiable_TS* ) item ) ? true : false ;
				}
			}
		}
	}
}
