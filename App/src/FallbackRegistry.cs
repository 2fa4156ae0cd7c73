namespace App
{
    /// <summary>
    /// Reduced table with the same entries as the main one except WorkflowRunner, and without the
    /// uint flag per entry.
    /// </summary>
    public sealed class FallbackRegistry
    {
        private static FallbackTable instance;
        public static FallbackTable Instance => instance;
        public static FallbackTable Table => instance;
        public static FallbackTable BuildFallbackRegistry()
        {
            // Built once on first call. Instance returns null until then.
            if (instance == null)
            {
                instance = new FallbackTable();
instance.Register<SlotController>(StringTable.GetString(25146), StringTable.GetString(18941), ResourceLookup.GetFlag(88164) != 0);
instance.Register<PageStateProvider>(StringTable.GetString(25155), StringTable.GetString(18016), ResourceLookup.GetFlag(88168) != 0);
instance.Register<DocumentEditor>(StringTable.GetString(56401), StringTable.GetString(18958), ResourceLookup.GetFlag(88172) != 0);
// DocumentModel is registered before PageSource here, the reverse of the main table.
instance.Register<DocumentModel>(StringTable.GetString(56439), StringTable.GetString(14438), ResourceLookup.GetFlag(88176) != 0);
instance.Register<PageSource>(StringTable.GetString(56462), StringTable.GetString(15011), ResourceLookup.GetFlag(88180) != 0);
instance.Register<Sheet>(StringTable.GetString(56481), StringTable.GetString(14949), ResourceLookup.GetFlag(88184) != 0);
instance.Register<ScriptSession>(StringTable.GetString(56432), StringTable.GetString(17233), ResourceLookup.GetFlag(88188) != 0);
instance.Register<ProcessingNode>(StringTable.GetString(56425), StringTable.GetString(15565), ResourceLookup.GetFlag(88192) != 0);
instance.Register<PageGrid>(StringTable.GetString(54544), StringTable.GetString(17776), ResourceLookup.GetFlag(88196) != 0);
instance.Register<ChannelClient>(StringTable.GetString(56490), StringTable.GetString(17483), ResourceLookup.GetFlag(88200) != 0);
instance.Register<ConnectionSession>(StringTable.GetString(56501), StringTable.GetString(16735), ResourceLookup.GetFlag(88204) != 0);
instance.Register<DocumentSession>(StringTable.GetString(56522), StringTable.GetString(16021), ResourceLookup.GetFlag(88208) != 0);
instance.Register<EmissionsTest>(StringTable.GetString(19753), StringTable.GetString(14594), ResourceLookup.GetFlag(88212) != 0);
instance.Register<CalcBridge>(StringTable.GetString(19718), StringTable.GetString(13580), ResourceLookup.GetFlag(88216) != 0);
            }
            return instance;
        }
    }
}
