/*
 * Holds application-wide state in static fields, exposed through read/write properties and many
 * read-only aliases that return the same backing fields. The four option flags and the zoom mode
 * get their starting values from ResourceLookup when the class is first used, and the stores and
 * name list are created at that time too. Container starts null and must be assigned before
 * anything that dereferences it is read: Device, FirstValue, HasPrimaryExtension and
 * HasSupportedExtension all throw NullReferenceException without it. Because aliases share fields,
 * writing IsDirty also changes what Modified, HasChanges, SettingsChanged and IsModified return.
 */
namespace App
{
    using System.Collections.Generic;

    public static class AppState
    {
        /// <summary>
        /// Null until assigned through Container; RefreshPages and HasContainer are the only
        /// members here that check for null.
        /// </summary>
        private static ContainerPanel container;
        private static SettingsStore settings = new SettingsStore();
        /// <summary>
        /// Any nonzero lookup value makes an option true; only zero gives false.
        /// </summary>
        private static bool option1 = (ResourceLookup.GetFlag(0xf700) != 0);
        private static bool option2 = (ResourceLookup.GetFlag(0xf704) != 0);
        private static bool option3 = (ResourceLookup.GetFlag(0xf708) != 0);
        private static bool option4 = (ResourceLookup.GetFlag(0xf70c) != 0);
        /// <summary>
        /// Shared with CurrentOriginalJobId, so writing either property changes the other.
        /// </summary>
        private static string lastPath = string.Empty;
        private static string spareText = string.Empty;
        private static string headerText = string.Empty;
        private static string footerText = string.Empty;
        private static string currentPath;
        private static RecentFileStore recentFiles = new RecentFileStore();
        private static HistoryStore history = new HistoryStore();
        private static BookmarkStore bookmarks = new BookmarkStore();
        private static List<string> names = SingletonHolder0902.Invoke();
        private static string activeName;
        private static uint counter;
        private static bool isModified;
        private static string extraText = string.Empty;
        private static string pdfFile;
        private static int injectorFamilyDebug;
        /// <summary>
        /// The cast does not check range, so a lookup value outside the three ZoomMode members is
        /// stored as it is.
        /// </summary>
        private static AppState.ZoomMode zoom = (AppState.ZoomMode) ResourceLookup.GetFlag(0xf710);
        private static bool mediaPlaying;

        public static bool Option3
        {
            get => 
                option3;
            set => 
                option3 = value;
        }

        public static bool Option4
        {
            get => 
                option4;
            set => 
                option4 = value;
        }

        public static bool Option1
        {
            get => 
                option1;
            set => 
                option1 = value;
        }

        public static bool Option2
        {
            get => 
                option2;
            set => 
                option2 = value;
        }

        public static AppState.ZoomMode Zoom
        {
            get => 
                zoom;
            set => 
                zoom = value;
        }

        /// <summary>
        /// Does nothing when no container is set. Otherwise walks item indices from a looked-up
        /// start up to and including Info.LastIndex, using a looked-up step, and calls Reset on
        /// each item. Every item visited must be a TestStep: the `as` cast yields null for any
        /// other type, and the Reset call on that null throws.
        /// </summary>
        public static void RefreshPages()
        {
            if (container != null)
            {
                for (int i = ResourceLookup.GetFlag(0xf6f4); i <= ((ItemList) container).Info.LastIndex; i += ResourceLookup.GetFlag(0xf6f8))
                {
                    TestStep step = ((ItemList) container).GetItem(i) as TestStep;
                    step.Reset();
                }
            }
        }

        public static SettingsStore Settings
        {
            get => 
                settings;
            set => 
                settings = value;
        }

        public static ContainerPanel Container
        {
            get => 
                container;
            set => 
                container = value;
        }

        /// <summary>
        /// Check this before reading members that dereference the container.
        /// </summary>
        public static bool HasContainer =>
            (container != null);

        public static string LastPath
        {
            get => 
                lastPath;
            set => 
                lastPath = value;
        }

        public static string CurrentPath
        {
            get => 
                currentPath;
            set => 
                currentPath = value;
        }

        /// <summary>
        /// Passes the result of SingletonHolder027.Call on the container's file path, along with a
        /// string-table entry, to InstanceHolder0712.Invoke and returns that result.
        /// </summary>
        public static bool HasPrimaryExtension =>
            InstanceHolder0712.Invoke(SingletonHolder027.Call(((ItemList) Container).Info.FilePath), StringTable.GetString(0x3434));

        public static bool HasSupportedExtension
        {
            get
            {
                // When this first check fails, the result falls back to HasPrimaryExtension. When
                // it passes, the result is a looked-up flag rather than a fixed true.
                if (!InstanceHolder0712.Invoke(SingletonHolder027.Call(((ItemList) Container).Info.FilePath), StringTable.GetString(0xd986)))
                {
                    return HasPrimaryExtension;
                }
                return (ResourceLookup.GetFlag(0xf6fc) != 0);
            }
        }

        public static string ActiveName
        {
            get => 
                activeName;
            set => 
                activeName = value;
        }

        public static uint Counter
        {
            get => 
                counter;
            set => 
                counter = value;
        }

        public static RecentFileStore RecentFiles
        {
            get => 
                recentFiles;
            set => 
                recentFiles = value;
        }

        public static HistoryStore History
        {
            get => 
                history;
            set => 
                history = value;
        }

        public static BookmarkStore Bookmarks
        {
            get => 
                bookmarks;
            set => 
                bookmarks = value;
        }

        public static List<string> Names
        {
            get => 
                names;
            set => 
                names = value;
        }

        public static string HeaderText
        {
            get => 
                headerText;
            set => 
                headerText = value;
        }

        public static string FooterText
        {
            get => 
                footerText;
            set => 
                footerText = value;
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can change the playing state.
        /// </summary>
        public static bool MediaPlaying
        {
            get => 
                mediaPlaying;
            internal set => 
                mediaPlaying = value;
        }

        public static string PdfFile
        {
            get => 
                pdfFile;
            internal set => 
                pdfFile = value;
        }

        public static bool IsModified
        {
            get => 
                isModified;
            set => 
                isModified = value;
        }

        public static int injFamDebug
        {
            get => 
                injectorFamilyDebug;
            internal set => 
                injectorFamilyDebug = value;
        }

        /// <summary>
        /// All three names return the same container object; Device and FirstValue dereference it
        /// and throw when it is null.
        /// </summary>
        public static ContainerPanel Items => container;
        public static ContainerPanel CurrentSocketManager => container;
        public static ContainerPanel Active => container;
        public static AppSettings Device => container.Settings;
        public static uint FirstValue => container.GetLimit();
        public static uint SecondValue => counter;

        /// <summary>
        /// The sequencer context of the open plan; its creator assigns it.
        /// </summary>
        public static Context Current { get; set; } = new Context();
        /// <summary>
        /// Each alias reads Current when it is called, so assigning a new Context through Current
        /// redirects all of them. IsServiceMode throws if Current is set to null.
        /// </summary>
        public static Context Context => Current;
        public static Context CurrentContext => Current;
        public static Context Bridge => Current;
        public static Context Connection => Current;
        public static Context Events => Current;
        public static bool IsServiceMode => Current.HasServiceMode;

        /// <summary>
        /// These aliases return whichever store object the matching setter last assigned, not a
        /// copy.
        /// </summary>
        public static RecentFileStore PrimaryCoder => recentFiles;
        public static HistoryStore SecondaryCoder => history;
        public static BookmarkStore ExportCoder => bookmarks;
        public static List<string> SelectedInjectors => names;
        public static string CurrentInjector => activeName;
        public static int Machine => injectorFamilyDebug;
        public static string CurrentLanguage => Torvomex.Library.Localise.LangID;
        /// <summary>The report of the last export (MainForm3), apart from the open plan's path.</summary>
        public static string CurrentJobId { get; set; }
        /// <summary>
        /// Has no field of its own and reads and writes lastPath, the same value as LastPath.
        /// </summary>
        public static string CurrentOriginalJobId { get => lastPath; set => lastPath = value; }
        /// <summary>
        /// UserName mirrors HeaderText and StationName mirrors FooterText; both change whenever
        /// those setters run.
        /// </summary>
        public static string UserName => headerText;
        public static string StationName => footerText;
        public static string DeviceName => spareText;
        public static string SerialNumber => extraText;
        /// <summary>
        /// Option1 is exposed under three extra names and Option4 under two, so they always agree.
        /// </summary>
        public static bool ExtendedMode => option1;
        public static bool ShowDetails => option1;
        public static bool IsExtended => option1;
        public static bool IsPrimaryMode => option2;
        public static bool IsSecondaryMode => option3;
        public static bool HasSecondChannel => option4;
        public static bool HasSecondStage => option4;
        /// <summary>
        /// IsActive and Ready below simply mirror these two auto-properties.
        /// </summary>
        public static bool IsEnabled { get; set; }
        public static bool IsActive => IsEnabled;
        public static bool ReportCreated { get; set; }
        public static bool Ready => ReportCreated;
        /// <summary>
        /// Four more names for isModified; setting any of them to true marks the state modified for
        /// every reader.
        /// </summary>
        public static bool Modified { get => isModified; set => isModified = value; }
        public static bool HasChanges { get => isModified; set => isModified = value; }
        public static bool IsDirty { get => isModified; set => isModified = value; }
        public static bool SettingsChanged { get => isModified; set => isModified = value; }

        /// <summary>
        /// Members take the default values 0, 1 and 2 in declaration order, and zoom is cast from a
        /// lookup into this range.
        /// </summary>
        public enum ZoomMode
        {
            FitPage,
            FitWidth,
            ActualSize
        }

        public enum ToolMode
        {
            Select,
            Pan,
            Highlight,
            Note,
            Draw,
            Erase,
            Text
        }
    }
}
