/*
 * Parses a layout document from a TextReader into a DesContainerControl and keeps the result. Read
 * loads the text into an XmlDocument, hands it to DesXmlManagement.ConvertFromDocument, and stores
 * and returns the container. Container returns the last result and is null before the first Read.
 */
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Priratec.Design.Controls;
using Priratec.Design.Data;

namespace Priratec.Design.Xml
{
    /// <summary>
    /// Des布局读取器
    /// </summary>
    public class DesControlsReader
    {
        #region Fields
        /// <summary>
        /// 容器
        /// </summary>
        private DesContainerControl m_objContainer;
        #endregion

        #region Constructors

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DesControlsReader()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// 容器
        /// </summary>
        public DesContainerControl Container
        {
            get
            {
                return this.m_objContainer;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="input"></param>
        private void Reader(TextReader input)
        {
            XmlDocument _objDocument = new XmlDocument();
            // With no resolver, external entities and DTDs named by the document are not fetched
            // during loading.
            _objDocument.XmlResolver = null;
            // Malformed XML throws XmlException here, before the field changes, so Container keeps
            // any earlier result.
            _objDocument.Load(input);
            this.m_objContainer = DesXmlManagement.ConvertFromDocument(_objDocument);
        }

        /// <summary>
        /// 读取Des容器
        /// </summary>
        /// <returns>Des容器</returns>
        public DesContainerControl Read(TextReader reader)
        {
            this.Reader(reader);
            return this.m_objContainer;
        }
        #endregion
    }
}
