namespace App
{
    /// <summary>
    /// The samples collected under the settings Id they were made for.
    /// </summary>
    public class Cache<T> : RecordList<T>
    {
        public Cache(long id) => Id = id;

        public long Id { get; }
    }
}
