using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A view shown inside a page: BindDataSource hands it the item it shows, RefreshLayout brings
    /// its controls up to date with that item.
    /// </summary>
    public class BaseForm2 : UserControl
    {
        public virtual void BindDataSource(object d)
        {
        }

        public virtual void RefreshLayout()
        {
        }

        public void RefreshAll() => RefreshLayout();

        internal void DisposeBase(bool disposing) => base.Dispose(disposing);

        /// <summary>True when a change made in a control may be written back into the item.</summary>
        protected bool PreventChangedEvents() => !DesignMode;
    }
}
