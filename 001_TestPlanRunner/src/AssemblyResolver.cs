using System;
using System.IO;
using System.Reflection;

namespace TestPlanRunner
{
	internal sealed class AssemblyResolver
	{
		/// <summary>
		/// Both handlers are registered before the resource assembly is loaded below.
		/// </summary>
		static AssemblyResolver()
		{
			HazelHolder.Invoke(KestrelHolder.Call(), new ResolveEventHandler(AssemblyResolver.ResolveFromLoaded));
			MapleHolder.Invoke(KestrelHolder.Call(), new ResolveEventHandler(AssemblyResolver.ResolveFromResource));
			Assembly assembly = IvyHolder.Call();
			string resourceName = AssemblyResolver.GetResourceName(assembly);
			AssemblyResolver.loadedAssembly = VelvetHolder.Call(resourceName);
		}

		/// <summary>
		/// This is empty on purpose. Calling it forces the static constructor to run once.
		/// </summary>
		internal static void Initialize()
		{
		}

		private static Assembly ResolveFromResource(object sender, ResolveEventArgs args)
		{
			Assembly executingAssembly = IvyHolder.Call();
			string resourceName = AssemblyResolver.GetResourceName(executingAssembly);
			if (JuniperHolder.Invoke(PineHolder.Invoke(args), resourceName))
			{
				Stream resourceStream = HarborHolder.Invoke(executingAssembly, resourceName);
				byte[] assemblyBytes = ResourceDecoder.Decode(97L, resourceStream);
				return LarchHolder.Call(assemblyBytes);
			}
			// Returns null for names it does not match, so other resolvers can still try.
			return null;
		}

		/// <summary>
		/// Keeps the text before the first comma, or the whole name if there is none. For example,
		/// "A, B" becomes "A".
		/// </summary>
		private static string GetResourceName(Assembly assembly)
		{
			string name = YewHolder.Invoke(assembly);
			int commaIndex = WillowHolder.Invoke(name, ',');
			if (commaIndex >= 0)
			{
				name = BasaltHolder.Invoke(name, 0, commaIndex);
			}
			return DuneHolder.Call(name, '&');
		}

		private static Assembly ResolveFromLoaded(object sender, ResolveEventArgs args)
		{
			// Returns the loaded assembly only when one of its names matches the request.
			if (AssemblyResolver.loadedAssembly != null)
			{
				foreach (string resourceName in MossHolder.Invoke(AssemblyResolver.loadedAssembly))
				{
					if (ZephyrHolder.Call(resourceName, PineHolder.Invoke(args)))
					{
						return AssemblyResolver.loadedAssembly;
					}
				}
				return null;
			}
			return AssemblyResolver.loadedAssembly;
		}

		private static readonly Assembly loadedAssembly;
	}
}
