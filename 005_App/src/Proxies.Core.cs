using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App
{
    internal static class AnchorFactory { internal static Accumulator GetDefault() => default; }
    internal static class FileRemover { internal static void Invoke(string path) => File.Delete(path); }
    internal static class Holder0032 { internal static Dimension GetDefault() => default; }
    internal static class Holder104 { internal static string Invoke(Match match) => match.Value; }
    internal static class Holder1062 { internal static Regex Call(string pattern, RegexOptions options) => new Regex(pattern, options); }
    internal static class Holder117 { internal static bool Invoke(string text, string prefix) => text.StartsWith(prefix); }
    internal static class Holder120 { internal static void Invoke(SessionState2 state, Context context) => state.Context = context; }
    internal static class Holder123 { internal static Process[] Invoke(string name) => Process.GetProcessesByName(name); }
    internal static class Holder1362 { internal static Exception Create(string message) => new NotSupportedException(message); }
    internal static class InstanceHolder028 { internal static bool Call(Process process) => process.Id == Process.GetCurrentProcess().Id; }
    internal static class InstanceHolder040 { internal static ComparableValue GetDefault() => default; }
    internal static class InstanceHolder046 { internal static MatchCollection Invoke(Regex regex, string text) => regex.Matches(text); }
    internal static class InstanceHolder065 { internal static double GetDefault() => default; }
    internal static class InstanceHolder122 { internal static Accumulator GetDefault() => default; }
    internal static class InstanceHolder145 { internal static string Invoke() => Path.GetTempPath(); }
    internal static class MatchCountHolder { internal static int Invoke(MatchCollection matches) => matches.Count; }
    internal static class PathBuilder { internal static string Invoke(string path, string name) => Path.Combine(path, name); }
    internal static class ProcessTerminator { internal static void Call(Process process) => process.Kill(); }
    internal static class RestartHelper { internal static void Invoke() => Application.Restart(); }
    internal static class SingletonHolder003 { internal static ComparableValue GetDefault() => default; }
    internal static class SingletonHolder021 { internal static string Call(object[] parts) => string.Concat(parts); }
    internal static class SingletonHolder034 { internal static void Invoke() => GC.Collect(); }
    internal static class SingletonHolder0412 { internal static string[] Invoke(string text, char[] separators) => text.Split(separators); }
    internal static class SingletonHolder053 { internal static Accumulator GetDefault() => default; }
    internal static class SingletonHolder097 { internal static Match Invoke(MatchCollection matches, int index) => matches[index]; }
    internal static class SingletonHolder124 { internal static bool GetDefault() => default; }
    internal static class SingletonHolder125 { internal static void Invoke(TestStep step, bool enabled) => step.IsEnabled = enabled; }
    internal static class SingletonHolder1292 { internal static string Call(string text, char oldChar, char newChar) => text.Replace(oldChar, newChar); }
    internal static class StaticHolder05 { internal static ComparableValue GetDefault() => default; }
    internal static class SubstringHolder { internal static string Invoke(string text, int start, int length) => text.Substring(start, length); }
}
