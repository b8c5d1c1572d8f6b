/*
 * Serializes a DesContainerControl as XML text by wrapping the container's own output in a
 * DesDocument root element. Write calls the two-argument Render, which writes the opening tag,
 * lets the container render itself, then writes the closing tag. The writer is never flushed or
 * closed, so the caller keeps ownership of it.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing.Design;
using Priratec.Design.Controls;
using Priratec.Design.Data;

namespace Priratec.Design.Xml
{
    /// <summary>
    /// Des布局写入器
    /// </summary>
    public sealed class DesControlsWriter
    {
        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        public DesControlsWriter()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// 开始转化
        /// </summary>
        /// <param name="writer"></param>
        private void Render(TextWriter writer)
        {
            //输出Des版本和企业信息
            writer.WriteLine("<DesDocument Company=\"PRIRATEC\" Version=\"1.0\">");
        }

        /// <summary>
        /// 结束
        /// </summary>
        /// <param name="writer"></param>
        private void End(TextWriter writer)
        {
            // This closing tag pairs with the opening tag that the one-argument Render writes.
            writer.WriteLine("</DesDocument>");
        }

        /// <summary>
        /// 序列化DesContainer
        /// </summary>
        private void Render(TextWriter writer, DesContainerControl desContainer)
        {
            this.Render(writer);
            // A null container still yields a DesDocument element, just an empty one.
            if (desContainer != null)
            {
                // Whatever RenderControl writes becomes the root element's content, between the
                // opening and closing tags.
                desContainer.RenderControl(writer);
            }
            this.End(writer);
        }

        /// <summary>
        /// 输出为XML
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="desContainer"></param>
        public void Write(TextWriter writer, DesContainerControl desContainer)
        {
            this.Render(writer, desContainer);
        }
        #endregion
    }
}
