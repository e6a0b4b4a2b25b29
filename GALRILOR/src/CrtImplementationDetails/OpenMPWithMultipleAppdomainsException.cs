/*
 * Exception type with no extra data. It is serializable, and its protected constructor rebuilds it
 * from SerializationInfo during deserialization.
 */
namespace CrtImplementationDetails
{
	using System ;
	using System.Runtime.Serialization ;
	using System.Security.Permissions ;

	[ System.Serializable ] internal class OpenMPWithMultipleAppdomainsException : Exception
	{
		protected OpenMPWithMultipleAppdomainsException ( global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context ) : base ( info , context )
		{
		}

		public OpenMPWithMultipleAppdomainsException ()
		{
		}
	}
}
