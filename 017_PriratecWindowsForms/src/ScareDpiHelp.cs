/*
 * Reads the screen's horizontal DPI once, on first use, and at 120 DPI or more enlarges controls
 * and pixel values by 20% or by a given ratio.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms {
    public static class ScareDpiHelp {
        /// <summary>
        /// -1 means not read yet. If reading fails the value stays -1, so the next access tries
        /// again, and every threshold check treats it as below 120.
        /// </summary>
        private static float m_ScaleDip = -1;

        /// <summary>
        /// The DPI comes from a temporary button's Graphics, and both are disposed right after.
        /// </summary>
        public static float ScaleDipPro {
            get {
                if (m_ScaleDip == -1)
                {
                    try
                    {
                        using (Button btnTemp = new Button())
                        using (Graphics g = btnTemp.CreateGraphics())
                        {
                            m_ScaleDip = g.DpiX;
                        }
                    }
                    catch (Exception) { }
                }

                return m_ScaleDip;
            }
        }

        public static void ScaleCtrl(Control pCtrl)
        {
            if(ScareDpiHelp.ScaleDipPro >= 120)
                pCtrl.Scale(new SizeF(1.2F, 1.2F));
        }

        /// <summary>
        /// Adds the rounded product to the value; for example, 100 with ratio 0.5 gives 150 at 120
        /// DPI or more, and 100 otherwise.
        /// </summary>
        public static int ChangToScaleByRato(Int32 pValueOrg, float pRto)
        {
            if(ScareDpiHelp.ScaleDipPro >= 120)
                pValueOrg += CommonHelper.Convert2Int(Math.Round(pValueOrg * pRto, 0));

            return pValueOrg;
        }

        /// <summary>
        /// Same as ChangToScaleByRato with a fixed ratio of 0.2; for example, 50 becomes 60.
        /// </summary>
        public static int ChangToScale(Int32 pValueOrg)
        {
            if (ScareDpiHelp.ScaleDipPro >= 120)
                pValueOrg += CommonHelper.Convert2Int(Math.Round(pValueOrg * 0.2, 0));

            return pValueOrg;
        }
    }
}
