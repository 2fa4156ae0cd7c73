namespace App
{
    /// <summary>
    /// The main window as the program's one view. Nothing calls it through this interface, so it
    /// has no members.
    /// </summary>
    public interface IMainView
    {
    }
}
