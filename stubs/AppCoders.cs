// Stand-in for the vendor's injector code generators and modem-code decoder (not part of this source): they code nothing and report so.
using Torvomex.Library.CodeGen;

namespace App
{
    public class RecentFileStore
    {
        internal const string Unavailable = "No injector coder available";

        public string Generate(RequestBase request, out CodeResult result) => Fail(out result);

        internal static string Fail(out CodeResult result)
        {
            result = new CodeData { Error = (errorEnums)1, Message = Unavailable, Values = new double[0] };
            return Unavailable;
        }

        public class CodeData : CodeResult, ExportResult
        {
            public string Code { get; set; }
            public string ExtendedCode { get; set; }
            public string Remark { get; set; }
            public string Message { get; set; }
            public errorEnums Error { get; set; }
            public double[] Values { get; set; }
            public int Row { get; set; }
            public char Grade { get; set; }
        }
    }

    public class HistoryStore
    {
        public string Generate(RequestBase request, out CodeResult result) => RecentFileStore.Fail(out result);
    }

    public class BookmarkStore
    {
        public string Export(ExportRequestBase request, out ExportResult result)
        {
            string message = RecentFileStore.Fail(out CodeResult data);
            result = (ExportResult)data;
            return message;
        }
    }

    public class ModemDecoder
    {
        public static readonly string[] ModeNames = new string[0];

        public string BaseName { get; set; }
        public int Mode { get; }
        public string RequestedMode { get; set; }
        public int ErrorCode { get; private set; }
        public string Message { get; private set; } = string.Empty;
        public string Details { get; private set; } = string.Empty;

        public string DecodeSamples(double[] samples)
        {
            ErrorCode = 1;
            Message = "No modem-code decoder available";
            Details = samples.Length + " samples of " + BaseName + " not decoded";
            return string.Empty;
        }
    }
}
