using System;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// The table of item types a plan is made of: Create makes a new item of the type registered
    /// under its label.
    /// </summary>
    public abstract class DocumentOptions
    {
        private readonly Dictionary<string, Func<StateSnapshot>> entries = new Dictionary<string, Func<StateSnapshot>>();

        protected void Add(string name, Func<StateSnapshot> create) => entries[name] = create;

        public StateSnapshot Create(string name) => entries[name]();

        /// <summary>
        /// Gives a new item the registered text and permission.
        /// </summary>
        protected static StateSnapshot Apply(StateSnapshot item, string text, bool permitted)
        {
            if (item is TestStep step)
            {
                step.DataPane = text;
                step.IsPermitted = permitted;
            }
            else if (item is SessionState2 state)
            {
                state.DataPane = text;
                state.IsPermitted = permitted;
            }
            return item;
        }
    }
}
