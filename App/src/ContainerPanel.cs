/*
 * Builds a panel widget that owns a SettingsStore, an AppSettings and an EditorSnapshot as
 * children, and answers questions about its children by scanning them. The constructor adds the
 * three objects as children and sets the editor's Active flag from a lookup. Several properties
 * expose the same objects under other names. Each scan takes its start index, step, index offset
 * and both possible results from ResourceLookup.GetFlag, and stops at the first matching child.
 * SetFontSize writes the size into the settings table, then passes it to the first matching child.
 */
using App;

namespace App
{
    public sealed class ContainerPanel : Widget
    {
        private SettingsStore store;
        private AppSettings settings;
        private EditorSnapshot editor;
        /// <summary>
        /// The registry from PrimaryRegistry.BuildRegistry goes to the base constructor. Children
        /// are added store, then settings, then editor. The editor's Active flag is set only after
        /// the editor is already in the child list.
        /// </summary>
        public ContainerPanel(string name, int id)
            : base(name, PrimaryRegistry.BuildRegistry(), id)
        {
            this.Title = StringTable.GetString(12531);
            this.Description = StringTable.GetString(64013);
            base.Layout = new ConversionContext();
            this.store = new SettingsStore();
            base.AddChild(this.store);
            this.settings = new AppSettings();
            base.AddChild(this.settings);
            this.editor = new EditorSnapshot();
            base.AddChild(this.editor);
            this.editor.Active = ResourceLookup.GetFlag(69272) != 0;
        }
        public SettingsStore Store
        {
            get
            {
                return this.store;
            }
        }
        public AppSettings Settings
        {
            get
            {
                return this.settings;
            }
            set
            {
                // This replaces only the field. The object added as a child in the constructor
                // stays in the child list.
                this.settings = value;
            }
        }
        public EditorSnapshot Editor
        {
            get
            {
                return this.editor;
            }
            set
            {
                this.editor = value;
            }
        }
        /// <summary>
        /// PlugDataManager and Subject both return the same store instance as Store.
        /// </summary>
        public SettingsStore PlugDataManager => this.store;
        public SettingsStore Subject => this.store;
        /// <summary>
        /// CurrentSource and Conditions both return the same object as Settings.
        /// </summary>
        public AppSettings CurrentSource => this.settings;
        public AppSettings Conditions => this.settings;
        /// <summary>A plan with a coding step needs the run credits checked before it is selected.</summary>
        public bool RequiresCheck => this.HasActionControl();
        /// <summary>
        /// This is recomputed on every read, because RequiresCheck rescans the children through
        /// HasActionControl.
        /// </summary>
        public bool DefaultSelectable => !this.RequiresCheck;
        public bool AllowChanges => this.HasTextControl();
        /// <summary>
        /// The result starts as one looked-up flag. It becomes a second looked-up flag at the first
        /// non-null child whose InstanceHolder076 value matches, through SingletonHolder1332, the
        /// type handle of EmissionsTest or CalcBridge. If nothing matches, or the start index is
        /// already at or past ChildCount, the initial flag is returned.
        /// </summary>
        public bool HasActionControl()
        {
            bool result = ResourceLookup.GetFlag(69160) != 0;
            int index = ResourceLookup.GetFlag(69164);
            while (index < this.ChildCount)
            {
                StateSnapshot item = this.GetChild(index + ResourceLookup.GetFlag(69168));
                if (item != null)
                {
                    if (SingletonHolder1332.Invoke(InstanceHolder076.Invoke(item), SingletonHolder0772.Invoke(typeof(EmissionsTest).TypeHandle)) || SingletonHolder1332.Invoke(InstanceHolder076.Invoke(item), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle)))
                    {
                        result = ResourceLookup.GetFlag(69172) != 0;
                        break;
                    }
                }
                index += ResourceLookup.GetFlag(69176);
            }
            return result;
        }
        /// <summary>
        /// This is the same first-match scan as HasActionControl, but it compares only against the
        /// CalcBridge type handle.
        /// </summary>
        public bool HasTextControl()
        {
            bool result = ResourceLookup.GetFlag(69180) != 0;
            int index = ResourceLookup.GetFlag(69184);
            while (index < this.ChildCount)
            {
                StateSnapshot item = this.GetChild(index + ResourceLookup.GetFlag(69188));
                if (item != null)
                {
                    if (SingletonHolder1332.Invoke(InstanceHolder076.Invoke(item), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle)))
                    {
                        result = ResourceLookup.GetFlag(69192) != 0;
                        break;
                    }
                }
                index += ResourceLookup.GetFlag(69196);
            }
            return result;
        }
        public bool AnyEnabled()
        {
            bool result = ResourceLookup.GetFlag(69200) != 0;
            int index = ResourceLookup.GetFlag(69204);
            while (index < this.ChildCount)
            {
                // The as cast turns any child that is not a TestStep into null, so such children
                // are skipped instead of throwing.
                TestStep step = this.GetChild(index + ResourceLookup.GetFlag(69208)) as TestStep;
                if (step != null)
                {
                    if (step.Enabled)
                    {
                        result = ResourceLookup.GetFlag(69212) != 0;
                        break;
                    }
                }
                index += ResourceLookup.GetFlag(69216);
            }
            return result;
        }
        public bool AnyVisible()
        {
            bool result = ResourceLookup.GetFlag(69220) != 0;
            // This is the same scan as AnyEnabled written as a for loop. The step is still applied
            // only after the body runs, so the break leaves the index unchanged.
            for (int index = ResourceLookup.GetFlag(69224); index < this.ChildCount; index = index + ResourceLookup.GetFlag(69236))
            {
                TestStep step = this.GetChild(index + ResourceLookup.GetFlag(69228)) as TestStep;
                if (step != null)
                {
                    if (step.Visible)
                    {
                        result = ResourceLookup.GetFlag(69232) != 0;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Checks Focused with the same first-match scan over TestStep children.
        /// </summary>
        public bool AnyFocused()
        {
            bool result = ResourceLookup.GetFlag(69240) != 0;
            int index = ResourceLookup.GetFlag(69244);
            while (index < this.ChildCount)
            {
                TestStep step = this.GetChild(index + ResourceLookup.GetFlag(69248)) as TestStep;
                if (step != null)
                {
                    if (step.Focused)
                    {
                        result = ResourceLookup.GetFlag(69252) != 0;
                        break;
                    }
                }
                index += ResourceLookup.GetFlag(69256);
            }
            return result;
        }
        public void SetFontSize(uint size)
        {
            // The cast throws if GetSettings returns a non-null object that is not a
            // RegistryTable. A null result skips both writes, but the child scan below still runs.
            RegistryTable table = (RegistryTable)this.GetSettings();
            if (table != null)
            {
                // The same size value is stored under two separate keys.
                table.SetValue(StringTable.GetString(19753), size);
                table.SetValue(StringTable.GetString(19718), size);
            }
            int index = ResourceLookup.GetFlag(69260);
            while (index < this.ChildCount)
            {
                // Unlike the query methods, this is a direct cast, so a non-null child that does
                // not implement IStepIdentity throws here.
                IStepIdentity item = (IStepIdentity)this.GetChild(index + ResourceLookup.GetFlag(69264));
                if (item != null)
                {
                    if (SingletonHolder1332.Invoke(InstanceHolder076.Invoke(item), SingletonHolder0772.Invoke(typeof(EmissionsTest).TypeHandle)) || SingletonHolder1332.Invoke(InstanceHolder076.Invoke(item), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle)))
                    {
                        // Only the first matching child receives the size, because the return ends
                        // the scan.
                        Holder1052.Invoke(item, size);
                        return;
                    }
                }
                index += ResourceLookup.GetFlag(69268);
            }
        }
    }
}
