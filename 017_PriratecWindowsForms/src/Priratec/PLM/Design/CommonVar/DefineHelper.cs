/*
 * Reads program-definition XML files into dictionaries keyed by program code. DefineHelper and
 * MobileDefineHelper each keep their own loaded dictionary, and both parse through
 * DefineInfoReader.Read, so the two files share one format. LoadXml takes the path as an argument
 * and replaces the whole dictionary; XmlPath is not read by LoadXml. Each DefineInfo holds a
 * program's head and body table names and its ordered list of SystemField entries.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Priratec.PLM.Design.CommonVar
{
    /// <summary>
    /// 可设计栏位的程式定义(DefineInfo.xml), 按程式代号索引。
    /// 文件格式: &lt;DefineInfo&gt;&lt;Program PGM="" TITLE_CN="" HEAD_TABLE="" BODY_TABLE=""&gt;
    /// &lt;Field DataMember="TABLE.FIELD" ResourceId=""/&gt;...&lt;/Program&gt;...&lt;/DefineInfo&gt;
    /// </summary>
    public static class DefineHelper
    {
        /// <summary>定义文件的位置(本地路径或网址)</summary>
        public static string XmlPath;

        /// <summary>已载入的定义, 载入前为 null</summary>
        public static Dictionary<string, DefineInfo> DefineInfo;

        /// <summary>
        /// The dictionary is assigned only after Read returns. If the file fails to load or parse,
        /// the exception propagates and the previously loaded definitions stay in place.
        /// </summary>
        public static void LoadXml(string xmlPath)
        {
            DefineInfo = DefineInfoReader.Read(xmlPath);
        }
    }

    /// <summary>
    /// 行动端可设计栏位的程式定义(MobileDefineInfo.xml), 格式同 DefineInfo.xml。
    /// </summary>
    public static class MobileDefineHelper
    {
        /// <summary>定义文件的位置(本地路径或网址)</summary>
        public static string XmlPath;

        /// <summary>已载入的定义, 载入前为 null</summary>
        public static Dictionary<string, DefineInfo> DefineInfo;

        public static void LoadXml(string xmlPath)
        {
            DefineInfo = DefineInfoReader.Read(xmlPath);
        }
    }

    /// <summary>
    /// 一个程式的定义
    /// </summary>
    public class DefineInfo
    {
        /// <summary>
        /// Created with the object and exposed get-only, so Fields is never null and readers add to
        /// this same list.
        /// </summary>
        private List<SystemField> _fields = new List<SystemField>();

        /// <summary>程式代号</summary>
        public string Pgm { get; set; }

        /// <summary>程式名称(简体)</summary>
        public string TitleCN { get; set; }

        /// <summary>表头表名</summary>
        public string HeadTableName { get; set; }

        /// <summary>表身表名</summary>
        public string BodyTableName { get; set; }

        /// <summary>系统栏位</summary>
        public List<SystemField> Fields
        {
            get { return _fields; }
        }
    }

    /// <summary>
    /// 程式的一个系统栏位
    /// </summary>
    public class SystemField
    {
        /// <summary>表名.栏位名</summary>
        public string DataMember { get; set; }

        /// <summary>栏位名称的资源代号</summary>
        public string ResourceId { get; set; }
    }

    internal static class DefineInfoReader
    {
        internal static Dictionary<string, DefineInfo> Read(string xmlPath)
        {
            Dictionary<string, DefineInfo> result = new Dictionary<string, DefineInfo>();
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            // Only Program elements directly under the root element are read; deeper ones are
            // ignored.
            foreach (XmlElement program in doc.DocumentElement.SelectNodes("Program"))
            {
                DefineInfo info = new DefineInfo();
                // GetAttribute returns "" for a missing attribute, so a Program without PGM is
                // stored under the key "".
                info.Pgm = program.GetAttribute("PGM");
                info.TitleCN = program.GetAttribute("TITLE_CN");
                info.HeadTableName = program.GetAttribute("HEAD_TABLE");
                info.BodyTableName = program.GetAttribute("BODY_TABLE");
                // Field elements are added in document order, and that order is kept in Fields.
                foreach (XmlElement field in program.SelectNodes("Field"))
                {
                    SystemField systemField = new SystemField();
                    systemField.DataMember = field.GetAttribute("DataMember");
                    systemField.ResourceId = field.GetAttribute("ResourceId");
                    info.Fields.Add(systemField);
                }
                // Uses the indexer rather than Add, so a repeated PGM does not throw; the later
                // Program replaces the earlier one.
                result[info.Pgm] = info;
            }
            return result;
        }
    }
}
