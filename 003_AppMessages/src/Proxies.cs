using System;
using System.IO;
namespace App.Messages
{
    internal static class Arbor { internal static string[] cc597f04714932fd2a1eaca27aad7fc0f(string path, string pattern, SearchOption option) => Directory.GetDirectories(path, pattern, option); }
    internal static class c2025d775b4895d395c22f1b9666ce521 { internal static string c40fdb25c4ba9e29e8bae0f9eb2e52b82(Exception e) => e.Message; }
    internal static class Delta { internal static bool cc597f04714932fd2a1eaca27aad7fc0f(string path) => Directory.Exists(path); }
    internal static class Falcon { internal static string cc597f04714932fd2a1eaca27aad7fc0f(string path, string extension) => Path.ChangeExtension(path, extension); }
    internal static class Kelp { internal static string cc597f04714932fd2a1eaca27aad7fc0f(string path1, string path2) => Path.Combine(path1, path2); }
    internal static class Nimbus { internal static string cc597f04714932fd2a1eaca27aad7fc0f(string path) => Path.GetDirectoryName(path); }
    internal static class Opal { internal static string cc597f04714932fd2a1eaca27aad7fc0f(string a, string b, string c) => string.Concat(a, b, c); }
    internal static class Pebble { internal static DateTime cc597f04714932fd2a1eaca27aad7fc0f() => DateTime.Now; }
    internal static class SettingsHolder { internal static string cc597f04714932fd2a1eaca27aad7fc0f(string a, string b) => string.Concat(a, b); }
    internal static class TimerHolder { internal static void c20a4ea397dbca3700b6aaa0e46d7d341(Logger.LogHandler handler, string message) => handler(message); }
    internal static class Willow { internal static string cc597f04714932fd2a1eaca27aad7fc0f(ref DateTime value, string format) => value.ToString(format); }
}
