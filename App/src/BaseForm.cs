using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A page of the main window's body panel. Title is the key ClientOptions opens it by,
    /// FormTitle the translated text shown while it is open; ApplyState runs each time it is shown.
    /// </summary>
    public class BaseForm : UserControl
    {
        private static Control host;

        public string Title { get; set; }

        public string PageTitle { get => Title; set => Title = value; }

        public string HeaderText { get => Title; set => Title = value; }

        protected string headerText { get => Title; set => Title = value; }

        public string Heading { get => Title; set => Title = value; }

        public string FormKey { get => Title; set => Title = value; }

        public string Mode => Title;

        public string FormTitle { get; set; }

        public string PageIcon { get => FormTitle; set => FormTitle = value; }

        public string TitleImage { get => FormTitle; set => FormTitle = value; }

        public string HeaderValue { get => FormTitle; set => FormTitle = value; }

        protected string headerImage { get => FormTitle; set => FormTitle = value; }

        public string HelpContext { get => FormTitle; set => FormTitle = value; }

        public string FormColor { get => FormTitle; set => FormTitle = value; }

        private bool nextEnabled;

        /// <summary>
        /// Set by a page (or a view inside it) when the step after it may be taken: the main
        /// window's Next soft key (its slot in MainForm.InitializeButtons) follows it.
        /// </summary>
        public bool NextEnabled
        {
            get => nextEnabled;
            set
            {
                nextEnabled = value;
                StateManager.SetState(ResourceLookup.GetFlag(59448), value ? StateManager.State.Enabled : StateManager.State.Disabled);
            }
        }

        /// <summary>True while the panel that holds the pages is hidden.</summary>
        public static bool IsHidden() => host != null && !host.Visible;

        public static void ShowPanel() => host.Visible = true;

        public virtual void ApplyState()
        {
        }

        public void HandleKeyDown(KeyEventArgs e) => OnKeyDown(e);

        internal void DisposeBase(bool disposing) => base.Dispose(disposing);

        protected void InitializeBase() => Dock = DockStyle.Fill;

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                host = Parent;
            }
        }
    }
}
