/*
 * Saves and loads DataSets as local files in one of two formats, chosen by the global
 * LocalDataFileFormt.CDSFormat. CDS10 is plain XML with schema under a .CDS extension. Any other
 * format stores the same XML gzip-compressed as Base64 text under .CDS2. SaveDataSet, LoadDataSet
 * and DeleteDataFile all add the current extension first, so a file written under one format
 * setting is not found under the other.
 */
using System;
using System.Data;
using System.IO;

using Priratec.Global;
using System.IO.Compression;

namespace ButtonStates
{
    class LocalFileStore
    {
        /// <summary>
        /// Every value other than CDS10 counts as the compressed format.
        /// </summary>
        public static string GetFileExtension()
        {
            if (LocalDataFileFormt.CDSFormat != CDSFormat.CDS10)
            {
                return ".CDS2";
            }
            else
            {
                return ".CDS";
            }
        }

        private static byte[] DecompressByte(byte[] data)
        {
            //将接收到的byte[]转换为Stream对象
            MemoryStream ms_origin = new MemoryStream(data);

            //用Stream对象构建GZipStream
            GZipStream ds_zip = new GZipStream(ms_origin, CompressionMode.Decompress);
            //调用GZipStream.Read(),将结果返回到内存流
            //使用内存流的原因是GZipStream.Read()要求一个Stream作为输出参粗
            //由于解压后的大小是未知的，只能用一个循环结合动态增加大小的内存流来解压
            //不能使用事先声明一个足够大的array方法。例如byte[] array=new byte[10000000]
            //这样解压后可能会溢出。
            MemoryStream ms_out = new MemoryStream();
            const int blockBufferSize = 40960;
            byte[] tmpBlockBuffer = new byte[blockBufferSize];
            int nReadLen;
            // Reads up to 40960 bytes per pass until Read returns 0, which marks the end of the
            // decompressed data.
            while ((nReadLen = ds_zip.Read(tmpBlockBuffer, 0, tmpBlockBuffer.Length)) > 0)
            {
                ms_out.Write(tmpBlockBuffer, 0, nReadLen);
            }
            ds_zip.Close();

            //返回解压后的byte[]
            return ms_out.ToArray();
        }

        /// <summary>
        /// Closing the GZipStream also closes the MemoryStream under it, but MemoryStream.ToArray
        /// still returns the buffer after closing, so the bytes are read afterwards.
        /// </summary>
        private static byte[] CompressByte(byte[] data)
        {
            //用内存流构建GZipStream，GZipStream接受的参数必须为Stream
            MemoryStream ms_origin = new MemoryStream();
            GZipStream ds_zip = new GZipStream(ms_origin, CompressionMode.Compress);

            //将待压缩的数据写入GZipStream
            //GZipStream没有提供类似ZipOutPutStream.write(byte[])的方法，所以只能用其Write(byte[]，int start，int length)来实现
            ds_zip.Write(data, 0, data.Length);
            ds_zip.Close();

            //正常关闭GZipSteam
            //经查msdn，GZipStream的Close有两个作用：
            //1.清理资源，这项功能可由Dispose来替代
            //2.写入结束信息，而这个作用确实只有Close()能完成。
            //所以经测试，如果GZipStream不是用Close来结束会造成数据丢失。
            return ms_origin.ToArray();
        }

        //修改CDS的存储格式为gzip格式
        public static void SaveDataSet(DataSet ds, string file)
        {
            CDSFormat cds_format = LocalDataFileFormt.CDSFormat;
            // LastIndexOf finds the extension anywhere in the name, not only at its end. Under the
            // compressed format "a.CDS" becomes "a.CDS.CDS2", while "a.CDS2.bak" is kept as it is.
            if (file.LastIndexOf(GetFileExtension()) == -1)
            {
                file += GetFileExtension();
            }
            // A null DataSet writes nothing and raises no error.
            if (ds != null)
            {
                string dir = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (cds_format == CDSFormat.CDS10)
                {
                    ds.WriteXml(file, XmlWriteMode.WriteSchema);
                }
                else
                {
                    using (MemoryStream ms_xml = new MemoryStream())
                    {
                        ds.WriteXml(ms_xml, XmlWriteMode.WriteSchema);
                        // Base64 turns the gzip bytes into text, so they can be written with
                        // WriteAllText and read back with ReadAllText.
                        File.WriteAllText(file, Convert.ToBase64String(CompressByte(ms_xml.ToArray())));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the file exists and reads without error. A missing file returns
        /// false, and so does any failure in decoding, decompressing or parsing, with the exception
        /// discarded.
        /// </summary>
        public static bool LoadDataSet(DataSet ds, string file)
        {
            CDSFormat cds_format = LocalDataFileFormt.CDSFormat;
            if (ds == null)
            {
                throw new ArgumentNullException("ds cannot be nul!!");
            }

            if (file.LastIndexOf(GetFileExtension()) == -1)
            {
                file += GetFileExtension();
            }

            if (File.Exists(file))
            {
                try
                {
                    if (cds_format == CDSFormat.CDS10)
                    {
                        ds.ReadXml(file, XmlReadMode.ReadSchema);
                    }
                    else
                    {
                        string strBase64 = File.ReadAllText(file);
                        using (MemoryStream ms_xml = new MemoryStream(DecompressByte(Convert.FromBase64String(strBase64))))
                        {
                            ds.ReadXml(ms_xml, XmlReadMode.ReadSchema);
                        }
                    }
                }
                catch (Exception)
                {

                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when no file exists under the adjusted name; errors raised by the delete
        /// itself are not caught.
        /// </summary>
        public static bool DeleteDataFile(string file)
        {
            if (file.LastIndexOf(GetFileExtension()) == -1)
            {
                file += GetFileExtension();
            }

            if (File.Exists(file))
            {
                File.Delete(file);
                return true;
            }

            return false;
            
        }
    }
}
