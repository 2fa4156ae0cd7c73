namespace App
{
    /// <summary>
    /// Reads a value of a settings file; a missing key gives the fallback.
    /// </summary>
    public interface IConfigReader
    {
        T Read<T>(string key, T fallback);
        T ReadValue<T>(string key, T fallback);
        T GetValue<T>(string key, T fallback);
        T get_Value<T>(string key, T fallback);
    }
}
