/*
 * Delegate types whose arguments are raw sbyte pointers, or which return an ELTarget pointer.
 */
namespace GALRILOR.InfinityTuner
{
	unsafe public delegate void HostErrorMessageProxyDelegate ( sbyte* message ) ;

	unsafe public delegate void HostChangeUnitProxyDelegate ( sbyte* quantity , sbyte* unit ) ;

	unsafe public delegate ELTarget* GetELTargetDelegate () ;
}
