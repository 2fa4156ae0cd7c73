namespace Torvomex.Library.CodeGen
{
    /* Special function asked of a coder, chosen by list position in the gradient editor */
    public enum specialFuncEnums
    {
        none,
        special1,
        special2
    }
}
