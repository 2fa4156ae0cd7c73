namespace App
{
    /// <summary>
    /// A record that reads and writes its values under a path of a plan file.
    /// </summary>
    public interface ICheckable
    {
        bool Load(IRequestReader reader, string name);

        bool Save(IRequestReader reader, string name);
    }
}
