/*
 * Loads an assembly that is embedded in this one as an encoded manifest resource, and answers
 * later lookups from it. The static constructor hooks two AppDomain events and then loads the
 * assembly by a name built from this assembly's simple name. ResolveFromResource answers that load
 * by decoding the matching resource into bytes. ResolveFromLoaded then answers ResourceResolve
 * requests with the loaded assembly. Initialize has an empty body, so calling it only forces the
 * static constructor to run.
 */
using System;
using System.IO;
using System.Reflection;

namespace TestPlanRunner
{
	internal sealed class AssemblyResolver
	{
		static AssemblyResolver()
		{
			// Both handlers must be registered before the Load call below, because that call can
			// only be answered through the AssemblyResolve handler.
			AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(AssemblyResolver.ResolveFromLoaded);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver.ResolveFromResource);
			Assembly assembly = Assembly.GetExecutingAssembly();
			string resourceName = AssemblyResolver.GetResourceName(assembly);
			AssemblyResolver.loadedAssembly = Assembly.Load(resourceName);
		}

		internal static void Initialize()
		{
		}

		private static Assembly ResolveFromResource(object sender, ResolveEventArgs args)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string resourceName = AssemblyResolver.GetResourceName(executingAssembly);
			if (string.Equals(args.Name, resourceName))
			{
				Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName);
				byte[] assemblyBytes = ResourceDecoder.Decode(97L, resourceStream);
				return Assembly.Load(assemblyBytes);
			}
			return null;
		}

		private static string GetResourceName(Assembly assembly)
		{
			string name = assembly.FullName;
			int commaIndex = name.IndexOf(',');
			if (commaIndex >= 0)
			{
				name = name.Substring(0, commaIndex);
			}
			return string.Concat(name, '&');
		}

		/// <summary>
		/// Returns the loaded assembly only when one of its manifest resource names equals the
		/// requested name exactly. Otherwise, or when nothing was loaded, it returns null.
		/// </summary>
		private static Assembly ResolveFromLoaded(object sender, ResolveEventArgs args)
		{
			if (AssemblyResolver.loadedAssembly != null)
			{
				foreach (string resourceName in AssemblyResolver.loadedAssembly.GetManifestResourceNames())
				{
					if (resourceName == args.Name)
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
