// STAND-IN for the SAP Crystal Reports runtime (namespace CrystalDecisions.Shared): only the types and members the
// suite's code calls. The logon details are kept but never used: the stand-in reads no database (see Engine.cs).
namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class TableLogOnInfos
    {
    }

    public struct PageMargins
    {
        public int leftMargin, topMargin, rightMargin, bottomMargin;
        public PageMargins(int left, int top, int right, int bottom) { leftMargin = left; topMargin = top; rightMargin = right; bottomMargin = bottom; }
    }

    public enum ExportFormatType
    {
        PortableDocFormat
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}
