namespace App
{
    public sealed partial class MainForm2 : BaseForm
    {
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true; a null components field is
            // skipped.
            if (disposing)
            {
                if (components != null)
                {
                    ComponentDisposer.Dispose(components);
                }
            }
            // This runs for either disposing value, after the components are handled.
            InstanceHolder0902.DisposeBase(this, disposing);
        }
    }
}
