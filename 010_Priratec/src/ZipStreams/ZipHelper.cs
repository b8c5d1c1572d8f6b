/*
 * Converts whole streams between plain and deflate-compressed form in memory for the remoting
 * sinks. Each method reads its input to the end in 5120-byte chunks and closes it. It then returns
 * a new memory stream rewound to position zero, so callers must not reuse the stream they passed
 * in.
 */
using System;
using System.IO;
using Priratec.Utility.ZipMng.Zip.Compression;
using Priratec.Utility.ZipMng.Zip.Compression.Streams;

namespace ZipStreams {
    internal class ZipHelper {
        public static Stream ZipStream(Stream stream) {
            Stream memoryStream = new MemoryStream();
            try {
                DeflaterOutputStream deflaterOutputStream = new DeflaterOutputStream(memoryStream, new Deflater(Deflater.BEST_SPEED));
                byte[] numArray = new byte[5120];
                // For a 12000-byte input the reads return 5120, 5120 and 1760 bytes, then 0, which
                // ends the loop.
                int n = stream.Read(numArray, 0, 5120);
                while (n > 0) {
                    deflaterOutputStream.Write(numArray, 0, n);
                    n = stream.Read(numArray, 0, 5120);
                }
                // Finish writes the remaining compressed data into the memory stream; without it
                // the output would be incomplete.
                deflaterOutputStream.Finish();
                deflaterOutputStream.Flush();
                stream.Close();
                memoryStream.Position = 0L;
            }
            catch (Exception exception) {
                throw new Exception("Current error in CZipHelper.ZipStream(Stream) \n{ " + exception.Message + " }");
            }
            return memoryStream;
        }

        public static Stream UnZipStream(Stream stream) {
            MemoryStream memoryStream = new MemoryStream();
            try {
                InflaterInputStream inflaterInputStream = new InflaterInputStream(stream);
                byte[] numArray = new byte[5120];
                int n;
                while ((n = inflaterInputStream.Read(numArray, 0, numArray.Length)) > 0) {
                    memoryStream.Write(numArray, 0, n);
                }
                stream.Close();
                inflaterInputStream.Close();
                // Rewinding lets the caller read the inflated data from the start.
                memoryStream.Seek(0L, SeekOrigin.Begin);
            }
            catch (Exception exception) {
                throw new Exception("Current error in CZipHelper.UnZipStream(Stream) \n{ " + exception.Message + " }");
            }
            return memoryStream;
        }
    }
}
