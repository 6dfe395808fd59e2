// Stand-in for Jet's OLE DB provider: the error that Jet raises for a file it cannot open or a statement it cannot run.
using System.Runtime.InteropServices;

namespace System.Data.OleDb
{
    public sealed class OleDbException : ExternalException
    {
        public OleDbException(string message, Exception innerException) : base(message, innerException) { }
    }
}
