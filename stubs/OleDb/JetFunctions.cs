// Stand-in for Jet's OLE DB provider: the parts of Jet SQL that SQLite lacks, registered on every connection.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    // VAL(text): the number that the text starts with, 0 when it starts with none
    [SqliteFunction(Name = "VAL", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetVal : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string sText = Convert.ToString(args[0], CultureInfo.InvariantCulture).Replace(" ", "").Replace("\t", "");
            int iLength = 0;
            while (iLength < sText.Length && (char.IsDigit(sText[iLength]) || sText[iLength] == '.' || (iLength == 0 && (sText[0] == '-' || sText[0] == '+'))))
                iLength++;
            for (; iLength > 0; iLength--)
            {
                double dValue;
                if (double.TryParse(sText.Substring(0, iLength), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                    return dValue;
            }
            return 0.0;
        }
    }

    // Jet's text comparison: without case and without trailing blanks; columns declared COLLATE NOCASE use it
    [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
    internal sealed class JetTextCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            // folded to lower case as SQLite's own NOCASE folds, so that its indexes keep their order
            return string.CompareOrdinal(param1.TrimEnd(' ').ToLowerInvariant(), param2.TrimEnd(' ').ToLowerInvariant());
        }
    }
}
