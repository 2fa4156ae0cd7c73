namespace TestPlanRunner
{
	/// <summary>
	/// Start-up work done before anything else in Main: the assembly resolvers are installed.
	/// </summary>
	internal static class Bootstrap
	{
		internal static void Run()
		{
			AssemblyResolver.Initialize();
		}
	}
}
