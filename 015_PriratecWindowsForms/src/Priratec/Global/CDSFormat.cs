namespace Priratec.Global
{
    /// <summary>File format of the local data cache: CDS10 = XML with schema (.CDS); others = Base64 gzip XML (.CDS2).</summary>
    public enum CDSFormat
    {
        CDS10,
        CDS,
        SCD
    }
}
