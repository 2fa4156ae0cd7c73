using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Keeps the views of a host panel by key (a child's Name, or a registered key) and shows one
    /// of them at a time: the current view. A nameless child (a placeholder) is no view and is
    /// never shown over it.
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

        /// <summary>
        /// Takes every named child of the host as a view, keyed by its Name; every child stays
        /// hidden until ShowView shows it.
        /// </summary>
        public void Initialize()
        {
            foreach (Control child in host.Controls)
            {
                child.Visible = false;
                if (!string.IsNullOrEmpty(child.Name))
                {
                    views[child.Name] = child;
                }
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

        /// <summary>
        /// Makes the key current and shows its view in front, hiding every other child of the host
        /// and every other view; with no view of the key none is shown. The item is bound to the
        /// view before it is shown.
        /// </summary>
        public void ShowView(string key, object item)
        {
            CurrentKey = key;
            Control shown = HasView(key) ? views[key] : null;
            foreach (Control view in host.Controls.Cast<Control>().Concat(views.Values).ToList())
            {
                if (view != shown)
                {
                    view.Visible = false;
                }
            }
            if (shown != null)
            {
                (shown as BaseForm2)?.BindDataSource(item);
                shown.Visible = true;
                shown.BringToFront();
            }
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
