namespace App
{
    /// <summary>
    /// Builds the main lookup table once and keeps it for the life of the process. Instance returns
    /// null until BuildRegistry has been called.
    /// </summary>
    public sealed class PrimaryRegistry
    {
        private static RegistryTable instance;
        public static RegistryTable Instance => instance;
        public static RegistryTable BuildRegistry()
        {
            // Later calls return the existing table without registering again, so flag values are
            // read only on the first call.
            if (instance == null)
            {
                instance = new RegistryTable();
// Each entry takes two strings, a flag cast to uint and a flag that counts as true for any
// non-zero value. The fallback table reuses the same string ids but reads different flag ids.
instance.Register<WorkflowRunner>(StringTable.GetString(56418), StringTable.GetString(15796), (uint)ResourceLookup.GetFlag(88044), ResourceLookup.GetFlag(88048) != 0);
instance.Register<SlotController>(StringTable.GetString(25146), StringTable.GetString(18941), (uint)ResourceLookup.GetFlag(88052), ResourceLookup.GetFlag(88056) != 0);
instance.Register<PageStateProvider>(StringTable.GetString(25155), StringTable.GetString(18016), (uint)ResourceLookup.GetFlag(88060), ResourceLookup.GetFlag(88064) != 0);
instance.Register<DocumentEditor>(StringTable.GetString(56401), StringTable.GetString(18958), (uint)ResourceLookup.GetFlag(88068), ResourceLookup.GetFlag(88072) != 0);
instance.Register<PageSource>(StringTable.GetString(56462), StringTable.GetString(15011), (uint)ResourceLookup.GetFlag(88076), ResourceLookup.GetFlag(88080) != 0);
instance.Register<DocumentModel>(StringTable.GetString(56439), StringTable.GetString(14438), (uint)ResourceLookup.GetFlag(88084), ResourceLookup.GetFlag(88088) != 0);
instance.Register<Sheet>(StringTable.GetString(56481), StringTable.GetString(14949), (uint)ResourceLookup.GetFlag(88092), ResourceLookup.GetFlag(88096) != 0);
instance.Register<ScriptSession>(StringTable.GetString(56432), StringTable.GetString(17233), (uint)ResourceLookup.GetFlag(88100), ResourceLookup.GetFlag(88104) != 0);
instance.Register<ProcessingNode>(StringTable.GetString(56425), StringTable.GetString(15565), (uint)ResourceLookup.GetFlag(88108), ResourceLookup.GetFlag(88112) != 0);
instance.Register<PageGrid>(StringTable.GetString(54544), StringTable.GetString(17776), (uint)ResourceLookup.GetFlag(88116), ResourceLookup.GetFlag(88120) != 0);
instance.Register<ChannelClient>(StringTable.GetString(56490), StringTable.GetString(17483), (uint)ResourceLookup.GetFlag(88124), ResourceLookup.GetFlag(88128) != 0);
instance.Register<ConnectionSession>(StringTable.GetString(56501), StringTable.GetString(16735), (uint)ResourceLookup.GetFlag(88132), ResourceLookup.GetFlag(88136) != 0);
instance.Register<DocumentSession>(StringTable.GetString(56522), StringTable.GetString(16021), (uint)ResourceLookup.GetFlag(88140), ResourceLookup.GetFlag(88144) != 0);
instance.Register<EmissionsTest>(StringTable.GetString(19753), StringTable.GetString(14594), (uint)ResourceLookup.GetFlag(88148), ResourceLookup.GetFlag(88152) != 0);
instance.Register<CalcBridge>(StringTable.GetString(19718), StringTable.GetString(13580), (uint)ResourceLookup.GetFlag(88156), ResourceLookup.GetFlag(88160) != 0);
            }
            return instance;
        }
    }
}
