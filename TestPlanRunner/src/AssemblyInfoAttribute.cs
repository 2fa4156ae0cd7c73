/*
 * Declares an attribute whose single string argument is accepted and discarded.
 */
using System;

namespace TestPlanRunner
{
	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
