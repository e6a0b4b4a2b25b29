/*
 * Keeps a process-wide stack of EventHandlers and runs them, newest first, when the AppDomain
 * unloads or the process exits. The static constructor creates the lock and the single instance.
 * That instance's constructor subscribes SingletonDomainUnload to both events. AddHandler pushes
 * under the lock, and the unload handler walks the stack under the same lock without emptying it.
 */
namespace CrtImplementationDetails
{
		using System.Runtime.CompilerServices;
		using Microsoft.VisualC ;
		using System ;
		using System.Collections ;
		using System.Collections.Generic ;
		using System.Security ;
		using System.Security.Permissions ;
		using System.Runtime.ConstrainedExecution;
		using System.Threading ;

	internal class ModuleUninitializer : Stack
	{
		[ SecuritySafeCritical ] internal void AddHandler ( EventHandler handler )
		{
			bool lockTaken = false ;

			// Preparing the region before try makes the finally blocks constrained code, so the
			// lock is still released under resource pressure.
			RuntimeHelpers.PrepareConstrainedRegions () ;

			try
			{
				Monitor.Enter ( @lock , ref lockTaken ) ;

				// Prepared at registration so the handler needs no further preparation when the
				// unload path calls it.
				RuntimeHelpers.PrepareDelegate ( handler ) ;

				Push ( handler ) ;
			}

			finally
			{
				if ( lockTaken )
				{
					Monitor.Exit ( @lock ) ;
				}
			}
		}

		[ SecurityCritical ] static ModuleUninitializer ()
		{
			// The lock is created before the instance so it exists before any AddHandler call.
			@lock = new Object () ;

			_ModuleUninitializer = new ModuleUninitializer () ;
		}

		private static object @lock ;

		internal static ModuleUninitializer _ModuleUninitializer ;

		[ SecuritySafeCritical ] private ModuleUninitializer ()
		{
			EventHandler eventDelegate = new EventHandler ( SingletonDomainUnload ) ;

			AppDomain.CurrentDomain.DomainUnload += eventDelegate ;

			AppDomain.CurrentDomain.ProcessExit += eventDelegate ;
		}

		[ PrePrepareMethod ] [ SecurityCritical ] private void SingletonDomainUnload ( Object source , EventArgs arguments )
		{
			bool lockTaken = false ;

			RuntimeHelpers.PrepareConstrainedRegions () ;

			try
			{
				Monitor.Enter ( @lock , ref lockTaken ) ;

				IEnumerator enumerator = GetEnumerator () ;

				try
				{
					// A handler that throws stops the later ones, while both finally blocks still
					// dispose the enumerator and release the lock.
					while ( enumerator.MoveNext () )
					{
						( ( EventHandler ) enumerator.Current ).Invoke ( source , arguments ) ;
					}
				}

				finally
				{
					IDisposable disposable = enumerator as IDisposable ;

					if ( disposable != null )
					{
						disposable.Dispose () ;
					}
				}
			}

			finally
			{
				if ( lockTaken )
				{
					Monitor.Exit ( @lock ) ;
				}
			}
		}
	}
}
