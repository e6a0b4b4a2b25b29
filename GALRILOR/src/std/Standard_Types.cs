/*
 * Pointer-based helpers for fixed-layout structs. WideString is a 28-byte sequential struct: its
 * copy helper resets a header and then calls Module1.mf, and its destruct helper may free a stored
 * pointer before writing the same reset. The two empty structs have copy helpers that do nothing.
 */
namespace std
{
		using System.Runtime.InteropServices ;
		using System.Runtime.CompilerServices;
		using Microsoft.VisualC ;

	[ System.Runtime.InteropServices.StructLayout ( System.Runtime.InteropServices.LayoutKind.Sequential , Size = 28 ) ] [ System.Runtime.CompilerServices.UnsafeValueType ] [ System.Runtime.CompilerServices.NativeCppClass ] [ Microsoft.VisualC.MiscellaneousBits ( 64 ) ] [ Microsoft.VisualC.DebugInfoInPDB ] internal struct WideString
	{
		/// <summary>
		/// The first pointer, named source, is the one written. It is reset to 7 at byte 20, 0 at
		/// byte 16 and 0 in its first short, and then passed with other, 0 and uint.MaxValue to
		/// Module1.mf.
		/// </summary>
		[ System.Runtime.CompilerServices.SpecialName ] public unsafe static void CopyConstruct ( global::std.WideString* source , global::std.WideString* other )
		{
			* ( int* ) ( ( byte* ) source + 20 ) = 7 ;
			* ( int* ) ( ( byte* ) source + 16 ) = 0 ;
			* ( short* ) source = 0 ;
			Module1.mf ( source , other , 0u , uint.MaxValue ) ;
		}

		[ System.Runtime.CompilerServices.SpecialName ] public unsafe static void Destruct ( global::std.WideString* source )
		{
			// Unsigned compare, so 8 or more, or any negative int, sends the int at offset 0 to
			// Module1.delete. Afterwards the struct gets the same reset CopyConstruct starts from.
			if ( ( uint ) 8u <= ( uint ) * ( int* ) ( ( byte* ) source + 20 ) )
			{
				Module1.delete ( * ( ( int* ) source ) ) ;
			}

			* ( int* ) ( ( byte* ) source + 20 ) = 7 ;
			* ( int* ) ( ( byte* ) source + 16 ) = 0 ;
			* ( short* ) source = 0 ;
		}
	}

	[ System.Runtime.CompilerServices.NativeCppClass ] [ Microsoft.VisualC.DebugInfoInPDB ] [ Microsoft.VisualC.MiscellaneousBits ( 64 ) ] internal struct EmptyAllocator
	{
		/// <summary>
		/// Does nothing, since the struct declares no fields to copy.
		/// </summary>
		[ System.Runtime.CompilerServices.SpecialName ] public unsafe static void CopyConstruct ( global::std.EmptyAllocator* source , global::std.EmptyAllocator* other )
		{
		}
	}

	[ Microsoft.VisualC.DebugInfoInPDB ] [ System.Runtime.CompilerServices.NativeCppClass ] [ Microsoft.VisualC.MiscellaneousBits ( 64 ) ] internal struct EmptyTraits
	{
		[ System.Runtime.CompilerServices.SpecialName ] public unsafe static void CopyConstruct ( global::std.EmptyTraits* source , global::std.EmptyTraits* other )
		{
		}
	}
}
