using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// The step table of the plans: each step type under its label, with its text, run cost and
    /// permission. SetValue changes the run cost given to steps made later.
    /// </summary>
    public sealed class RegistryTable : DocumentOptions
    {
        private readonly Dictionary<string, uint> costs = new Dictionary<string, uint>();

        public void Register<T>(string name, string text, uint cost, bool permitted) where T : TestStep, new()
        {
            costs[name] = cost;
            Add(name, () => Apply(new T { RunCost = costs[name] }, text, permitted));
        }

        public void SetValue(string name, uint cost) => costs[name] = cost;

        public StateSnapshot CreateStep(string name) => Create(name);
    }
}
