/*
 * Keeps one group of settings: ten are held in labelled boxes that can be read and written under a
 * path, and three flags live only in memory. Get/Set pairs and properties route to the boxes and
 * flags. Load and Save walk the ten boxes in the same fixed order under a path built from the
 * caller's name and Title. Clone and CopyTo carry twelve values between instances. TryReset puts
 * eight back to defaults, and CanOpen and CanSave, also reached through IConfigurable, answer from
 * lookup flags alone.
 */
namespace App
{
    /// <summary>
    /// Holds one set of display settings. Most live in labelled boxes whose names come from the
    /// string table; the checked, expanded and visible flags are plain fields.
    /// </summary>
    public sealed class EditorSnapshot : IPlanVisitor, ICheckable, IConfigurable
    {
        /// <summary>
        /// Defaults come from the same sources TryReset uses, except the position kind, which is
        /// read from a different lookup key, so a reset position need not equal a freshly built
        /// one.
        /// </summary>
        public EditorSnapshot()
        {
            // Each box pairs a label read from the string table with its default, and enabled
            // turns a lookup flag into a bool by testing it against zero.
            this.enabled = new NamedValue<bool>(StringTable.GetString(72687u), ResourceLookup.GetFlag(78652u) != 0);
            this.total = new ValueBox<Accumulator>(StringTable.GetString(39756u), SingletonHolder053.GetDefault());
            this.lower = new ValueBox<ComparableValue>(StringTable.GetString(72734u), StaticHolder05.GetDefault());
            this.upper = new ValueBox<ComparableValue>(StringTable.GetString(72763u), SingletonHolder003.GetDefault());
            this.start = new ValueBox<Accumulator>(StringTable.GetString(72792u), AnchorFactory.GetDefault());
            this.end = new ValueBox<Accumulator>(StringTable.GetString(72825u), InstanceHolder122.GetDefault());
            // The kind is a plain integer cast to the enum, so whatever number the lookup returns
            // becomes the kind as it is.
            this.position = new NamedValue<Coordinate>(StringTable.GetString(39893u), new Coordinate(InstanceHolder065.GetDefault(), (Coordinate.CoordinateKind)ResourceLookup.GetFlag(78656u)));
            this.step = new ValueBox<ComparableValue>(StringTable.GetString(39914u), InstanceHolder040.GetDefault());
            this.autoScale = new ValueBox<bool>(StringTable.GetString(72860u), SingletonHolder124.GetDefault());
            this.size = new ValueBox<Dimension>(StringTable.GetString(39970u), Holder0032.GetDefault());
        }
        /// <summary>
        /// Title is looked up again on every access, and Load and Save build their path from it.
        /// </summary>
        public string Title
        {
            get
            {
                return StringTable.GetString(61531u);
            }
        }
        /// <summary>
        /// Active and IsEmpty both read the visible flag. A freshly built instance, including a
        /// Clone, starts with Active false and IsEmpty true.
        /// </summary>
        public bool Active { get => this.GetVisible(); set => this.SetVisible(value); }
        public bool IsEmpty => !this.GetVisible();
        /// <summary>
        /// Start reads and writes the total box, not the start box. That box is reached through
        /// Offset.
        /// </summary>
        public Accumulator Start { get => this.GetTotal(); set => this.SetTotal(value); }
        public ComparableValue Minimum { get => this.GetLower(); set => this.SetLower(value); }
        public ComparableValue Maximum { get => this.GetUpper(); set => this.SetUpper(value); }
        public Accumulator Offset { get => this.GetStart(); set => this.SetStart(value); }
        /// <summary>
        /// Scale reads and writes the end box.
        /// </summary>
        public Accumulator Scale { get => this.GetEnd(); set => this.SetEnd(value); }
        public Coordinate Position { get => this.GetPosition(); set => this.SetPosition(value); }
        /// <summary>
        /// Current reads and writes the step box, and Kind below reads and writes the autoScale
        /// box.
        /// </summary>
        public ComparableValue Current { get => this.GetStep(); set => this.SetStep(value); }
        public bool Kind { get => this.GetAutoScale(); set => this.SetAutoScale(value); }
        public Dimension Size { get => this.GetSize(); set => this.SetSize(value); }
        /// <summary>
        /// The checked, expanded and visible flags are not part of Load or Save, so they keep their
        /// in-memory values across a load.
        /// </summary>
        public bool GetChecked()
        {
            return this.isChecked;
        }
        public void SetChecked(bool value)
        {
            this.isChecked = value;
        }
        public bool GetExpanded()
        {
            return this.isExpanded;
        }
        public void SetExpanded(bool value)
        {
            this.isExpanded = value;
        }
        public bool GetVisible()
        {
            return this.isVisible;
        }
        public void SetVisible(bool value)
        {
            this.isVisible = value;
        }
        /// <summary>
        /// Private, so the enabled setting is written only by the constructor, Clone and CopyTo.
        /// </summary>
        private bool GetEnabled()
        {
            return this.enabled.Value;
        }
        private void SetEnabled(bool value)
        {
            this.enabled.Value = value;
        }
        public Accumulator GetTotal()
        {
            return this.total.Value;
        }
        public void SetTotal(Accumulator value)
        {
            this.total.Value = value;
        }
        public ComparableValue GetLower()
        {
            return this.lower.Value;
        }
        public void SetLower(ComparableValue value)
        {
            this.lower.Value = value;
        }
        public ComparableValue GetUpper()
        {
            return this.upper.Value;
        }
        public void SetUpper(ComparableValue value)
        {
            this.upper.Value = value;
        }
        public Accumulator GetStart()
        {
            return this.start.Value;
        }
        public void SetStart(Accumulator value)
        {
            this.start.Value = value;
        }
        public Accumulator GetEnd()
        {
            return this.end.Value;
        }
        public void SetEnd(Accumulator value)
        {
            this.end.Value = value;
        }
        public Coordinate GetPosition()
        {
            return this.position.Value;
        }
        public void SetPosition(Coordinate value)
        {
            this.position.Value = value;
        }
        public ComparableValue GetStep()
        {
            return this.step.Value;
        }
        public void SetStep(ComparableValue value)
        {
            this.step.Value = value;
        }
        public bool GetAutoScale()
        {
            return this.autoScale.Value;
        }
        public void SetAutoScale(bool value)
        {
            this.autoScale.Value = value;
        }
        public Dimension GetSize()
        {
            return this.size.Value;
        }
        public void SetSize(Dimension value)
        {
            this.size.Value = value;
        }
        /// <summary>
        /// Reads every setting below the given name joined with Title. Save writes the same
        /// settings under the same path.
        /// </summary>
        public bool Load(IRequestReader reader, string name)
        {
            // Save builds the path with the same expression, so a load reads back what a save
            // wrote only while name and Title stay the same.
            string path = PathUtil.Combine(name, this.Title);
            this.enabled.Load(reader, path);
            this.total.Load(reader, path);
            this.lower.Load(reader, path);
            this.upper.Load(reader, path);
            this.start.Load(reader, path);
            this.end.Load(reader, path);
            this.position.Load(reader, path);
            this.step.Load(reader, path);
            this.autoScale.Load(reader, path);
            this.size.Load(reader, path);
            // True is returned whatever the individual box loads did.
            return true;
        }
        public bool Save(IRequestReader reader, string name)
        {
            // The reader passed to Save is handed on to each box's Save, in the same order as
            // Load.
            string path = PathUtil.Combine(name, this.Title);
            this.enabled.Save(reader, path);
            this.total.Save(reader, path);
            this.lower.Save(reader, path);
            this.upper.Save(reader, path);
            this.start.Save(reader, path);
            this.end.Save(reader, path);
            this.position.Save(reader, path);
            this.step.Save(reader, path);
            this.autoScale.Save(reader, path);
            this.size.Save(reader, path);
            return true;
        }
        /// <summary>
        /// These explicit implementations are reachable only through an IConfigurable reference.
        /// They forward unchanged to CanOpen and CanSave.
        /// </summary>
        bool IConfigurable.Check(IRequestReader reader, string path) => this.CanOpen(reader, path);
        bool IConfigurable.Verify(IRequestReader reader, string path) => this.CanSave(reader, path);
        /// <summary>
        /// The answer depends only on a lookup flag, whatever reader and path are passed.
        /// </summary>
        public bool CanOpen(IRequestReader reader, string path)
        {
            return ResourceLookup.GetFlag(78636u) != 0;
        }
        public bool CanSave(IRequestReader reader, string path)
        {
            // Like CanOpen, this ignores both arguments. It reads a different lookup flag.
            return ResourceLookup.GetFlag(78640u) != 0;
        }
        /// <summary>
        /// Builds a defaulted instance and then overwrites every setting except the visible flag,
        /// which stays false in the copy.
        /// </summary>
        public EditorSnapshot Clone()
        {
            // The constructor runs all its default lookups first, and the calls below then replace
            // twelve of those values.
            EditorSnapshot copy = new EditorSnapshot();
            copy.SetChecked(this.GetChecked());
            // SetEnabled is private but can be called on another instance because C# access is per
            // class, which lets Clone and CopyTo transfer enabled.
            copy.SetEnabled(this.GetEnabled());
            copy.SetTotal(this.GetTotal());
            copy.SetLower(this.GetLower());
            copy.SetUpper(this.GetUpper());
            copy.SetStart(this.GetStart());
            copy.SetEnd(this.GetEnd());
            copy.SetPosition(this.GetPosition());
            copy.SetStep(this.GetStep());
            copy.SetAutoScale(this.GetAutoScale());
            copy.SetSize(this.GetSize());
            copy.SetExpanded(this.GetExpanded());
            return copy;
        }
        /// <summary>
        /// Writes the same settings as Clone; the target's visible flag keeps whatever value it
        /// already had.
        /// </summary>
        public void CopyTo(EditorSnapshot target)
        {
            // The target is used without a check, so a null target throws NullReferenceException
            // on this first call, before anything is written.
            target.SetChecked(this.GetChecked());
            target.SetEnabled(this.GetEnabled());
            target.SetTotal(this.GetTotal());
            target.SetLower(this.GetLower());
            target.SetUpper(this.GetUpper());
            target.SetStart(this.GetStart());
            target.SetEnd(this.GetEnd());
            target.SetPosition(this.GetPosition());
            target.SetStep(this.GetStep());
            target.SetAutoScale(this.GetAutoScale());
            target.SetSize(this.GetSize());
            target.SetExpanded(this.GetExpanded());
        }
        /// <summary>
        /// Restores only range, position, step, auto scale and size. Enabled, total and the
        /// checked, expanded and visible flags keep their current values. The result comes from a
        /// lookup flag, not from these assignments.
        /// </summary>
        public bool TryReset(ServerSettings settings)
        {
            // The settings argument is not read. The defaults come from the same holders the
            // constructor uses.
            this.SetLower(StaticHolder05.GetDefault());
            this.SetUpper(SingletonHolder003.GetDefault());
            this.SetStart(AnchorFactory.GetDefault());
            this.SetEnd(InstanceHolder122.GetDefault());
            this.SetPosition(new Coordinate(InstanceHolder065.GetDefault(), (Coordinate.CoordinateKind)ResourceLookup.GetFlag(78644u)));
            this.SetStep(InstanceHolder040.GetDefault());
            this.SetAutoScale(SingletonHolder124.GetDefault());
            this.SetSize(Holder0032.GetDefault());
            // A false result does not undo the defaults already written above.
            return ResourceLookup.GetFlag(78648u) != 0;
        }
        /// <summary>
        /// These three flags have no initializer, so each new instance starts with all of them
        /// false.
        /// </summary>
        private bool isChecked;
        private bool isExpanded;
        private bool isVisible;
        /// <summary>
        /// The enabled and position boxes are NamedValue and the other eight are ValueBox. Load and
        /// Save treat all ten alike.
        /// </summary>
        private NamedValue<bool> enabled;
        private ValueBox<Accumulator> total;
        private ValueBox<ComparableValue> lower;
        private ValueBox<ComparableValue> upper;
        private ValueBox<Accumulator> start;
        private ValueBox<Accumulator> end;
        private NamedValue<Coordinate> position;
        private ValueBox<ComparableValue> step;
        private ValueBox<bool> autoScale;
        private ValueBox<Dimension> size;
    }
}
