using System;
using System.Collections.Generic;

namespace App
{
    internal static class ActionDispatcher { internal static void Invoke(ProcessingNode.ActionHandler d) => d.Invoke(); }
    internal static class Holder011 { internal static void Call<T>(List<T> list) => list.Clear(); }
    internal static class Holder0192 { internal static void Add<T>(List<T> list, T item) => list.Add(item); }
    internal static class Holder0202 { internal static void Run(Delegate d) => d.DynamicInvoke(); }
    internal static class Holder033 { internal static void Release(DocumentModel.ActionCallback d) => d.Invoke(); internal static void Apply(DocumentModel.ActionCallback d) => Release(d); }
    internal static class Holder0392 { internal static int Count<T>(List<T> list) => list.Count; internal static int Call<T>(List<T> list) => Count(list); internal static int GetCount<T>(List<T> list) => Count(list); }
    internal static class Holder121 { internal static int Call<T>(List<T> list) => list.Count; }
    internal static class InstanceHolder025 { internal static void Invoke(WorkflowRunner.ExecuteCallback d) => d.Invoke(); }
    internal static class InstanceHolder049 { internal static void Invoke<T>(List<T> list, T item) => list.Add(item); }
    internal static class InstanceHolder0632 { internal static void Invoke(DocumentEditor.ActionHandler d) => d.Invoke(); internal static void Post(DocumentEditor.ActionHandler d) => Invoke(d); }
    internal static class InstanceHolder1222 { internal static List<ProcessingNode.Segment> Invoke() => new List<ProcessingNode.Segment>(); }
    internal static class InstanceHolder139 { internal static void Dispose(PageGrid.RefreshHandler d) => d.Invoke(); }
    internal static class ItemAccessor { internal static T Call<T>(List<T> list, int index) => list[index]; }
    internal static class ListAccess { internal static T Get<T>(List<T> list, int index) => list[index]; internal static T Call<T>(List<T> list, int index) => Get(list, index); internal static T Find<T>(List<T> list, int index) => Get(list, index); internal static T GetAt<T>(List<T> list, int index) => Get(list, index); }
    internal static class SingletonHolder0182 { internal static void Release(SlotController.RefreshHandler d) => d.Invoke(); }
    internal static class SingletonHolder0492 { internal static void Apply<T>(List<T> list) => list.Clear(); }
    internal static class SingletonHolder0712 { internal static void Invoke(DocumentModel.MessageCallback d, string text) => d.Invoke(text); }
    internal static class SingletonHolder0732 { internal static List<DocumentModel.SlotInfo> Invoke() => new List<DocumentModel.SlotInfo>(); }
    internal static class SingletonHolder094 { internal static void Write(DocumentEditor.DataHandler d, string text) => d.Invoke(text); internal static void Post(DocumentEditor.DataHandler d, string text) => Write(d, text); }
    internal static class StaticHolder04 { internal static void Call<T>(List<T> list) => list.Clear(); }
}
