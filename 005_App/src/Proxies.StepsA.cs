using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal static class EntrySelector { internal static ChangeNotice Select(IEnumerable<ChangeNotice> d, int e) => d.ElementAt(e); }
    internal static class EventRegistry { internal static void Register(ChannelClient.CloseHandler d) => d.Invoke(); }
    internal static class Holder146 { internal static void Invoke(PageStateProvider.StateCallback d) => d.Invoke(); }
    internal static class InstanceHolder013 { internal static void Release(ConnectionSession.Callback d) => d.Invoke(); }
    internal static class InstanceHolder1312 { internal static void Release(DocumentSession.CommandHandler d) => d.Invoke(); }
    internal static class LinkValues { internal static CacheKey Get(IEnumerable<CacheKey> d, int e) => d.ElementAt(e); }
    internal static class SingletonHolder088 { internal static void Publish(Sheet.ChangeHandler d) => d.Invoke(); }
    internal static class SingletonHolder1142 { internal static void Write(DocumentSession.DataHandler d, string e) => d.Invoke(e); }
    internal static class StaticHolder50 { internal static int Invoke(double d) => Convert.ToInt32(d); }
}
