using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Opens the pages of the main window's body panel by the key (Title) each page sets: the page
    /// opened is shown, the others are hidden, and the pages opened form a history to go back in.
    /// </summary>
    public sealed class ClientOptions
    {
        private static readonly ClientOptions current = new ClientOptions();
        private static readonly Dictionary<string, BaseForm> pages = new Dictionary<string, BaseForm>();
        private static readonly List<BaseForm> history = new List<BaseForm>();
        private static bool forward;

        /// <summary>Shows the translated title of the page open.</summary>
        public static Label StatusLabel { get; set; }

        /// <summary>The page that Back returns to (the page open when there is none).</summary>
        public static BaseForm MainForm => history.Count > 1 ? history[history.Count - 2] : GetCurrent();

        public static BaseForm LastSaved => MainForm;

        /// <summary>True when the page open was opened forward, not returned to.</summary>
        public static bool ShowHomeOnStart => forward;

        public static bool ActiveProfile => forward;

        public static bool IsOnline => forward;

        public static bool IsSimulation => forward;

        public static ClientOptions Current() => current;

        public static BaseForm GetCurrent() => history.Count > 0 ? history[history.Count - 1] : null;

        public static BaseForm GetActiveForm() => GetCurrent();

        public static void SetPages(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is BaseForm page)
                {
                    page.Visible = false;
                    if (page.Title != null)
                    {
                        pages[page.Title] = page;
                    }
                }
            }
        }

        /// <summary>Opens the page of the key; false when no page has that key.</summary>
        public static bool ShowTopic(string key)
        {
            if (key == null || !pages.TryGetValue(key, out BaseForm page))
            {
                return false;
            }
            history.Remove(page);
            history.Add(page);
            forward = true;
            Display(page);
            return true;
        }

        public static bool OpenPage(string key) => ShowTopic(key);

        public static bool ShowMessage(string key) => ShowTopic(key);

        public static bool ShowPrompt(string key) => ShowTopic(key);

        public static bool IsSet(string key) => ShowTopic(key);

        public static bool IsEnabled(string key) => ShowTopic(key);

        public static void GoBack()
        {
            if (history.Count > 1)
            {
                history.RemoveAt(history.Count - 1);
                forward = false;
                Display(GetCurrent());
            }
        }

        public static void CloseScreen() => GoBack();

        public static void Save() => GoBack();

        public static void ShowMainForm() => GoBack();

        /// <summary>Returns to the first page opened.</summary>
        public static void ShowHome()
        {
            if (history.Count > 1)
            {
                history.RemoveRange(1, history.Count - 1);
                forward = false;
                Display(GetCurrent());
            }
        }

        public static void Reset() => ShowHome();

        /// <summary>Shows the page open again once the main window is loaded.</summary>
        public void Start()
        {
            if (GetCurrent() != null)
            {
                Display(GetCurrent());
            }
        }

        public void HandleKeyDown(KeyEventArgs e) => GetCurrent()?.HandleKeyDown(e);

        private static void Display(BaseForm page)
        {
            // The others are hidden before the page is shown, so the soft keys that the page sets
            // when it is shown are not overwritten by a hidden page's VisibleChanged handler.
            foreach (BaseForm other in pages.Values)
            {
                if (other != page)
                {
                    other.Visible = false;
                }
            }
            page.Visible = true;
            page.BringToFront();
            if (StatusLabel != null)
            {
                StatusLabel.Text = page.FormTitle;
            }
            page.ApplyState();
        }
    }
}
