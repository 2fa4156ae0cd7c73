namespace App
{
    /// <summary>
    /// Reads and writes values by path (element names joined by '/' or '\'); a missing path reads
    /// as default(T).
    /// </summary>
    public interface IRequestReader
    {
        T Read<T>(string key);
        void Write<T>(string key, T value);
    }
}
