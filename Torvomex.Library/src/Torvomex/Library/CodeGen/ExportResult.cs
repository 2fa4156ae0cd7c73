namespace Torvomex.Library.CodeGen
{
    /* The result of the export coder, read into a CodeResult by the caller */
    public interface ExportResult
    {
        string Code { get; }

        string ExtendedCode { get; }

        string Remark { get; }

        errorEnums Error { get; }

        double[] Values { get; }

        int Row { get; }

        char Grade { get; }
    }
}
