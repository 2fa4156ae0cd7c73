namespace Torvomex.Library.CodeGen
{
    /* Coding error reported in a CodeResult; the default value means no error */
    public enum errorEnums
    {
        noError
    }
}
