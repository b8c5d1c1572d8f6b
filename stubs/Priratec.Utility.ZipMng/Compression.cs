// Stand-in for the maker's Priratec.Utility.ZipMng library (not in the first commit): the zlib
// deflate and inflate classes that 010's ZipHelper calls, handed on to the SharpZipLib package.
using System.IO;

namespace Priratec.Utility.ZipMng.Zip.Compression
{
    public class Deflater : ICSharpCode.SharpZipLib.Zip.Compression.Deflater
    {
        public Deflater(int level) : base(level) { }
    }
}

namespace Priratec.Utility.ZipMng.Zip.Compression.Streams
{
    public class DeflaterOutputStream : ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream
    {
        public DeflaterOutputStream(Stream baseOutputStream, Deflater deflater) : base(baseOutputStream, deflater)
        {
            IsStreamOwner = false;
        }
    }

    public class InflaterInputStream : ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream
    {
        public InflaterInputStream(Stream baseInputStream) : base(baseInputStream) { }
    }
}
