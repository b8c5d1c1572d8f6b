namespace Priratec.Windows.Forms
{
    /// <summary>Data set a print-template request asks the server for (sent by name as "DataSetType"):
    /// the template list of a program, or the bills to print.</summary>
    public enum PriratecDataSetType
    {
        ModList,
        BilList
    }

    /// <summary>Kind of string request (sent by name as "STRING_TYPE"): SQL_STRING runs the SQL it is given.</summary>
    public enum StringDataType
    {
        SQL_STRING
    }
}
