namespace App
{
    /// <summary>
    /// Status of a step or of a held value; the other members are cast from looked-up numbers.
    /// </summary>
    public enum Callback
    {
        None
    }
}
