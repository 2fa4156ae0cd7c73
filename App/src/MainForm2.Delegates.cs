/*
 * Declares two private nested delegate types: a parameterless action and a yes/no callback.
 */
namespace App
{
    public sealed partial class MainForm2 : BaseForm
    {
        private delegate void DeferredAction();

        private delegate void ConfirmHandler(bool accept);
    }
}
