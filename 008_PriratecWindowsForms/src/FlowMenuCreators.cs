/*
 * Turns flow-menu XML nodes into Windows Forms controls on a given panel. FlowMenuControl picks a
 * creator for each node by its element name, keeps one creator per type, and numbers every control
 * it creates in order. The creators share FMBaseControlWin, which copies text, link, size and
 * position from the node's attributes. When item images exist, FMBaseControlWin also gives a
 * ThemeButton its normal and alternate images and places its caption. FMButtonCreateWin builds the
 * plain link buttons and wires the first supplied delegate as their Click handler.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using Priratec.Common.CommonVar;
using System.Xml;

namespace Priratec.Windows.Forms
{
    public class FMBaseControlWin
    {
        /// <summary>
        /// Copies attributes onto the control: Text, LinkPGM as the Tag that the click handlers
        /// open, Width and Height, and position only when both Left and Top are present. A numeric
        /// attribute that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        public void SetControlPro(XmlNode pNode, Control pControl)
        {
            if (pNode.Attributes.GetNamedItem("Text") != null)
            {
                pControl.Text = pNode.Attributes.GetNamedItem("Text").Value;
            }
            if (pNode.Attributes.GetNamedItem("LinkPGM") != null)
            {
                pControl.Tag = pNode.Attributes.GetNamedItem("LinkPGM").Value;
            }
            if (pNode.Attributes.GetNamedItem("Width") != null)
            {
                pControl.Width = Convert.ToInt32(pNode.Attributes.GetNamedItem("Width").Value);
            }
            if (pNode.Attributes.GetNamedItem("Height") != null)
            {
                pControl.Height = Convert.ToInt32(pNode.Attributes.GetNamedItem("Height").Value);
            }
            if (pNode.Attributes.GetNamedItem("Left") != null && pNode.Attributes.GetNamedItem("Top") != null)
            {
                pControl.Left = Convert.ToInt32(pNode.Attributes.GetNamedItem("Left").Value);
                pControl.Top = Convert.ToInt32(pNode.Attributes.GetNamedItem("Top").Value);
            }
            pControl.Cursor = Cursors.Hand;
        }

        public void SetButtonTheme(XmlNode pNode, ThemeButton pBtn, Control pnl_parent)
        {
            // CustomFlowItemImage takes precedence over FlowItemImage; both are paths relative to
            // the executable's folder.
            string s = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string FloatImg = GetNodeValue(pNode, "CustomFlowItemImage");
            if (FloatImg.Trim() == "")
            {
                FloatImg = GetNodeValue(pNode, "FlowItemImage");
            }
            string s1 = s + "\\" + FloatImg;
            // The alternate image has "_1" before the extension, so Img\order.png pairs with
            // Img\order_1.png; both files must exist, or the button keeps its plain look.
            string s2 = System.IO.Path.GetDirectoryName(s1) + "\\" + System.IO.Path.GetFileNameWithoutExtension(s1) + "_1" + System.IO.Path.GetExtension(s1);
            if (File.Exists(s1) && File.Exists(s2))
            {
                FontLocation oFtLoc = GetFontLocationValue(pNode, "FontLocation");
                // The first image is the normal background; both images are given to the button
                // before AddMouseEvent is called.
                pBtn.ListThemeImage = new List<Image>();
                pBtn.ListThemeImage.Add(Image.FromFile(s1));
                pBtn.ListThemeImage.Add(Image.FromFile(s2));
                pBtn.AddMouseEvent();
                pBtn.BackgroundImage = pBtn.ListThemeImage[0];
                pBtn.BackgroundImageLayout = ImageLayout.None;
                pBtn.UseVisualStyleBackColor = true;
                pBtn.FlatStyle = FlatStyle.Flat;
                pBtn.FlatAppearance.BorderSize = 0;
                pBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
                pBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
                // For bottom placement the button loses 25 pixels of height and its text moves to
                // a 25-pixel label directly underneath; a 100-pixel button at Top 50 becomes 75
                // pixels tall, with the label at Top 125.
                if (oFtLoc == FontLocation.Bottom)
                {
                    pBtn.Height = pBtn.Height - 25;
                    Label lb = new Label();
                    lb.Font = new Font("Arial", 11f, FontStyle.Bold);
                    lb.ForeColor = System.Drawing.ColorTranslator.FromHtml(this.GetNodeValue(pNode, "FontColor"));
                    lb.Width = pBtn.Width;
                    lb.Height = 25;
                    lb.Left = pBtn.Left;
                    lb.Top = pBtn.Top + pBtn.Height;
                    lb.Text = pBtn.Text;
                    lb.TextAlign = ContentAlignment.BottomCenter;
                    pBtn.Text = "";
                    pnl_parent.Controls.Add(lb);
                }
                else
                {
                    // Centred placement keeps the text on the button, in 8-point Arial and the
                    // node's FontColor.
                    pBtn.Font = new Font("Arial", 8f);
                    pBtn.ForeColor = System.Drawing.ColorTranslator.FromHtml(this.GetNodeValue(pNode, "FontColor"));
                }
            }
        }
        public string GetNodeValue(XmlNode pNode, string pField)
        {
            if (pNode.Attributes.GetNamedItem(pField) != null)
            {
                return pNode.Attributes.GetNamedItem(pField).Value;
            }
            return "";
        }
        public FontLocation GetFontLocationValue(XmlNode pNode, string pField)
        {
            FontLocation oFtLoc = FontLocation.Center;
            if (pNode.Attributes.GetNamedItem(pField) != null)
            {
                // Enum.Parse throws for a value that is not a FontLocation name.
                oFtLoc = (FontLocation)Enum.Parse(typeof(FontLocation), pNode.Attributes.GetNamedItem(pField).Value);
            }
            return oFtLoc;
        }
    }

    public class FMButtonCreateWin : FMBaseControlWin, IFMCrlCreateWin
    {
        /// <summary>
        /// Builds a ThemeButton named button&lt;index&gt; on pnl_parent.
        /// </summary>
        public Control CreateFMControlWin(System.Xml.XmlNode pNode, Control pnl_parent, int pbtnIndex, List<Delegate> pListEvent)
        {
            ThemeButton btn = new ThemeButton();
            btn.Name = string.Format("button{0}", Convert.ToString(pbtnIndex));
            this.SetControlPro(pNode, btn);
            // GetNodeValue never returns null, so this disables the button whenever LinkPGM is
            // missing or empty.
            if (this.GetNodeValue(pNode, "LinkPGM") == null || String.IsNullOrEmpty(this.GetNodeValue(pNode, "LinkPGM")))
            {
                btn.Enabled = false;
            }
            // pListEvent must hold an EventHandler at index 0; an empty list throws here.
            btn.Click += (EventHandler)pListEvent[0];
            btn.BackColor = Color.Transparent;
            btn.Parent = pnl_parent;
            pnl_parent.Controls.Add(btn);
            // Theme images are applied only when an image attribute is non-blank, and only after
            // the button is on its parent, because a bottom caption label is added to that same
            // parent.
            if (this.GetNodeValue(pNode, "FlowItemImage").Trim() != "" || this.GetNodeValue(pNode, "CustomFlowItemImage").Trim() != "")
            {
                this.SetButtonTheme(pNode, btn, pnl_parent);
            }
            return btn;
        }
    }
}
