namespace App
{
    public interface IConfigurable
    {
        bool Check(IRequestReader reader, string name);

        bool Verify(IRequestReader reader, string name);
    }
}
