using System;
using System.IO;
using System.Reflection;
using CyviRel180.TestPlanA262;

namespace TestPlanRunner
{
	internal static class AnchorHolder { internal static string Call(ref DateTime time, string format) => time.ToString(format); }
	internal static class AspenHolder { internal static Delegate Call(Delegate a, Delegate b) => Delegate.Combine(a, b); }
	internal static class BasaltHolder { internal static string Invoke(string text, int start, int length) => text.Substring(start, length); }
	internal static class BirchHolder { internal static bool Call(int comparison) => comparison.Equals(0); }
	internal static class BrookHolder { internal static void Invoke(PlanExecutor.MessageHandler handler, string message) => handler.Invoke(message); }
	internal static class CedarHolder { internal static int Call(string value, string key) => string.CompareOrdinal(value, key); }
	internal static class Clock { internal static DateTime Call() => DateTime.Now; }
	internal static class CobaltHolder { internal static bool Invoke(TestPlanSet set, string rootFolder, string outFilename) => set.Backup(rootFolder, outFilename); }
	internal static class ContentBuilder { internal static string Call(string folder, string name) => Path.Combine(folder, name); }
	internal static class DuneHolder { internal static string Call(string name, char suffix) => string.Concat(name, suffix); }
	internal static class EddyHolder { internal static string Call(string a, string b, string c, string d) => string.Concat(a, b, c, d); }
	internal static class EmberHolder { internal static TestPlanSet Call() => new TestPlanSet(); }
	internal static class FernHolder { internal static bool Invoke(TestPlanSet set, string rootFolder, bool keepHart) => set.ConvertAllPlans(rootFolder, keepHart); }
	internal static class GraniteHolder { internal static string Invoke(string text) => text.ToLower(); }
	internal static class HarborHolder { internal static Stream Invoke(Assembly assembly, string name) => assembly.GetManifestResourceStream(name); }
	internal static class HazelHolder { internal static void Invoke(AppDomain domain, ResolveEventHandler handler) => domain.ResourceResolve += handler; }
	internal static class InputChecker { internal static bool Call(string path) => Directory.Exists(path); }
	internal static class IvyHolder { internal static Assembly Call() => Assembly.GetExecutingAssembly(); }
	internal static class JuniperHolder { internal static bool Invoke(string a, string b) => string.Equals(a, b); }
	internal static class KestrelHolder { internal static AppDomain Call() => AppDomain.CurrentDomain; }
	internal static class LarchHolder { internal static Assembly Call(byte[] image) => Assembly.Load(image); }
	internal static class LaurelHolder { internal static string Call(string path) => Path.GetFileName(path); }
	internal static class MapleHolder { internal static void Invoke(AppDomain domain, ResolveEventHandler handler) => domain.AssemblyResolve += handler; }
	internal static class MossHolder { internal static string[] Invoke(Assembly assembly) => assembly.GetManifestResourceNames(); }
	internal static class PebbleHolder { internal static void Invoke(TestPlanSet set, TestPlanSet.FeedbackFn handler) => set.FeedbackMsg += handler; }
	internal static class PineHolder { internal static string Invoke(ResolveEventArgs args) => args.Name; }
	internal static class SageHolder { internal static Delegate Call(Delegate a, Delegate b) => Delegate.Remove(a, b); }
	internal static class ThistleHolder { internal static string Call(string a, string b) => string.Concat(a, b); }
	internal static class TimberHolder { internal static void Call(string text) => Console.WriteLine(text); }
	internal static class VelvetHolder { internal static Assembly Call(string name) => Assembly.Load(name); }
	internal static class WillowHolder { internal static int Invoke(string text, char value) => text.IndexOf(value); }
	internal static class WrenHolder { internal static string Call(string path) => Path.GetDirectoryName(path); }
	internal static class YewHolder { internal static string Invoke(Assembly assembly) => assembly.FullName; }
	internal static class ZephyrHolder { internal static bool Call(string a, string b) => a == b; }
}
