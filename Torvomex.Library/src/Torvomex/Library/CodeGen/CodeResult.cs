namespace Torvomex.Library.CodeGen
{
    /* The codes a coder produced, its error and the values it worked from */
    public interface CodeResult
    {
        string Code { get; set; }

        string ExtendedCode { get; set; }

        string Remark { get; set; }

        string Message { get; set; }

        errorEnums Error { get; set; }

        double[] Values { get; set; }

        int Row { get; set; }

        char Grade { get; set; }
    }
}
