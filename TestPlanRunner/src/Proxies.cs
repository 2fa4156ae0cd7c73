using System;

namespace TestPlanRunner
{
	internal static class BirchHolder { internal static bool Call(int comparison) => comparison.Equals(0); }
	internal static class CedarHolder { internal static int Call(string value, string key) => string.CompareOrdinal(value, key); }
	internal static class ThistleHolder { internal static string Call(string a, string b) => string.Concat(a, b); }
}
