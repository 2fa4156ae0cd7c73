using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using CyviRel180.TestPlanA262;

namespace App
{
    internal static class DirectoryChecker { internal static bool Invoke(string path) => Directory.Exists(path); }
    internal static class DirectoryFactory { internal static DirectoryInfo Invoke(string path) => Directory.CreateDirectory(path); }
    internal static class Formatter2 { internal static string Format(ref int value, string format) => value.ToString(format); internal static string ToText(ref int value, string format) => Format(ref value, format); }
    internal static class Holder0112 { internal static double Invoke(double[,] table, int row, int column) => table[row, column]; }
    internal static class Holder022 { internal static void Invoke(double[,] table, int row, int column, double value) => table[row, column] = value; }
    internal static class Holder044 { internal static bool Call<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => table.ContainsKey(key); internal static bool Execute<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => Call(table, key); }
    internal static class Holder0662 { internal static Delegate Invoke(Delegate source, Delegate value) => Delegate.Remove(source, value); }
    internal static class Holder082 { internal static object Raise(Delegate callback) => callback.DynamicInvoke(); }
    internal static class Holder087 { internal static bool Invoke(TestPlanSet set, string v1File, string manDataFile, string v2File) => set.Convert(v1File, manDataFile, v2File); }
    internal static class Holder0912 { internal static void Invoke(string path) => Directory.Delete(path); }
    internal static class Holder1002 { internal static Delegate Invoke(Delegate a, Delegate b) => Delegate.Combine(a, b); }
    internal static class Holder1102 { internal static void Invoke(ChannelClient.DataHandler handler, string text) => handler.Invoke(text); }
    internal static class Holder136 { internal static bool Call(string a, string b) => string.Equals(a, b); }
    internal static class InstanceHolder0462 { internal static string[] Invoke(string folder, string pattern) => Directory.GetFiles(folder, pattern); }
    internal static class InstanceHolder0492 { internal static void Call(TestPlanSet.FeedbackFn feedback, string file, TestPlanSet.FeedbackStatus status) => feedback.Invoke(file, status); }
    internal static class InstanceHolder0672 { internal static string Invoke(string path) => Path.GetFileName(path); }
    internal static class InstanceHolder105 { internal static object Raise(Delegate callback) => callback.DynamicInvoke(); internal static object Update(Delegate callback) => Raise(callback); }
    internal static class InstanceHolder110 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class Logger2 { internal static bool Enabled => ControlHost.GetInstance().IsConnected; internal static bool IsAvailable => Enabled; }
    internal static class MathHelper { internal static double Abs(double value) => Math.Abs(value); internal static double Invoke(double value) => Abs(value); }
    internal static class PathHelper { internal static string GetFileName(string path) => Path.GetFileName(path); }
    internal static class ResourceRegistry { internal static void Invoke(DataConnection.CallbackHandler handler) => handler.Invoke(); internal static void Register(DataConnection.CallbackHandler handler) => Invoke(handler); }
    internal static class SingletonHolder010 { internal static ItemCache<CacheKey> GetInstance() => Bounds.GetInstance(); internal static ItemCache<CacheKey> Instance() => GetInstance(); internal static ItemCache<CacheKey> Invoke() => GetInstance(); }
    internal static class SingletonHolder025 { internal static TValue Call<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => table[key]; internal static TValue Execute<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => Call(table, key); }
    internal static class SingletonHolder081 { internal static double[,] Invoke(int rows, int columns) => new double[rows, columns]; }
    internal static class SingletonHolder0872 { internal static Dictionary<TKey, TValue>.KeyCollection Call<TKey, TValue>(Dictionary<TKey, TValue> table) => table.Keys; internal static Dictionary<TKey, TValue>.KeyCollection Execute<TKey, TValue>(Dictionary<TKey, TValue> table) => Call(table); }
    internal static class SingletonHolder100 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class SingletonHolder111 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class SingletonHolder1192 { internal static string[] Invoke(string folder, string pattern, SearchOption option) => Directory.GetDirectories(folder, pattern, option); }
    internal static class StaticHolder30 { internal static void Invoke(string path) => File.Delete(path); }
    internal static class StaticHolder31 { internal static void Append(ConnectionSession.DataHandler log, string text) => log.Invoke(text); internal static void WriteLine(ConnectionSession.DataHandler log, string text) => Append(log, text); }
    internal static class TraceLog { internal static void Write(Action<string> log, string text) => log.Invoke(text); }
}
