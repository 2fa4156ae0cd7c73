using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Keeps the views of a host panel by key (a child's Name, or a registered key) and shows one
    /// of them at a time: the current view.
    /// </summary>
    public class ControlWrapper
    {
        private readonly Control host;
        private readonly Dictionary<string, Control> views = new Dictionary<string, Control>();

        public ControlWrapper(Control host)
        {
            this.host = host;
        }

        public string CurrentKey { get; private set; }

        public string CurrentView => CurrentKey;

        public string Items => CurrentKey;

        /// <summary>Takes every child of the host as a view, keyed by its Name.</summary>
        public void Initialize()
        {
            foreach (Control child in host.Controls)
            {
                views[child.Name] = child;
            }
        }

        public void Attach() => Initialize();

        public bool HasView(string key) => key != null && views.ContainsKey(key);

        public void Register(string key, Control view)
        {
            views[key] = view;
            CurrentKey = key;
        }

        public void Remove(string key)
        {
            views.Remove(key);
            if (CurrentKey == key)
            {
                CurrentKey = null;
            }
        }

        /// <summary>Shows the view of the key, hides the others and binds the item to the view.</summary>
        public void ShowView(string key, object item)
        {
            if (!HasView(key))
            {
                return;
            }
            CurrentKey = key;
            foreach (Control view in views.Values)
            {
                view.Visible = view == views[key];
            }
            (views[key] as BaseForm2)?.BindDataSource(item);
        }

        /// <summary>Brings the current view to the front again.</summary>
        public void ApplyState()
        {
            if (HasView(CurrentKey))
            {
                views[CurrentKey].Visible = true;
                views[CurrentKey].BringToFront();
            }
        }
    }
}
