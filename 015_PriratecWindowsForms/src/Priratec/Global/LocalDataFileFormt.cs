/*
 * Holds the process-wide file format that LocalFileStore reads on every call.
 */
namespace Priratec.Global
{
    public static class LocalDataFileFormt
    {
        public static CDSFormat CDSFormat;
    }
}
