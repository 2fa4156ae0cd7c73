using System.Linq;

namespace App
{
    /// <summary>
    /// A plan built on the main step registry: the item list under the names its panel uses.
    /// </summary>
    public class Widget : ItemList
    {
        private readonly RegistryTable registry;

        public Widget(string name, RegistryTable registry, int id) : base(name, (DocumentOptions)registry)
        {
            this.registry = registry;
            this.Variant = id.ToString();
        }

        public string Title { get => this.DocumentType; set => this.DocumentType = value; }

        public string Description { get => this.DocumentVersion; set => this.DocumentVersion = value; }

        public ConversionState Layout { get => this.State; set => this.State = value; }

        public int ChildCount => this.Count;

        public StateSnapshot GetChild(int index) => this.GetItem(index);

        public RegistryTable GetSettings() => this.registry;

        /// <summary>The run cost of the steps chosen to run.</summary>
        public uint GetLimit() => (uint)this.Entries.OfType<TestStep>().Where(step => step.IsEnabled).Sum(step => (long)step.RunCost);

        /// <summary>Reads the plan file, puts the stamp in its header code and writes it back.</summary>
        public bool WriteStamp(ref string stamp)
        {
            if (!this.Load())
            {
                return false;
            }
            this.Header.Code = stamp;
            return this.Save();
        }
    }
}
