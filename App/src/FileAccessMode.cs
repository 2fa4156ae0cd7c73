namespace App
{
    public enum FileAccessMode
    {
        Read,
        Write,
        Open = Read,
        Create = Write,
    }
}
