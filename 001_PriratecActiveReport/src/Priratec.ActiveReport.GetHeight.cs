/*
 * Totals the report's section heights by kind and returns seven sums through out parameters: page
 * header, report header, group header, detail, page footer, report footer and group footer. Each
 * section is matched on the full name of its runtime type, so several sections of one kind add
 * together and any other type is skipped. As a side effect, markers in a Detail section's name and
 * a PageFooter's Tag change instance flags and the blank-hint field.
 */
namespace Priratec.ActiveReport
{
    using DataDynamics.ActiveReports;

    public partial class ReportBase
    {
        // Section heights for the page-row count; as ReportBase9.GetHeight, the Detail name and the
        // PageFooter tag also switch fill-blank, paper auto-height and the blank-hint field.
        private void GetHeight(out float pageHeaderHeight, out float reportHeaderHeight,
            out float groupHeaderHeight, out float detailHeight, out float pageFooterHeight, out float reportFooterHeight,
            out float groupFooterHeight)
        {
            // Totals build up in locals and are copied out at the end, so every out parameter is
            // assigned, as zero, even when Sections is null.
            float PAGEHEADERHEIGHT = 0;
            float REPORTHEADERHEIGHT = 0;
            float GROUPHEADERHEIGHT = 0;
            float DETAILHEIGHT = 0;
            float PAGEFOOTERHEIGHT = 0;
            float REPORTFOOTERHEIGHT = 0;
            float GROUPFOOTERHEIGHT = 0;
            if (this.Sections != null)
            {
                int cnt = this.Sections.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // ToString gives the namespace-qualified runtime type name, so a class derived
                    // from one of these section types has a different name, falls to default and
                    // adds nothing.
                    string tp = this.Sections[i].GetType().ToString();

                    switch (tp)
                    {
                        case "DataDynamics.ActiveReports.PageHeader":
                            PAGEHEADERHEIGHT = PAGEHEADERHEIGHT + ((PageHeader)this.Sections[i]).Height;
                            break;
                        case "DataDynamics.ActiveReports.ReportHeader":
                            REPORTHEADERHEIGHT = REPORTHEADERHEIGHT + ((ReportHeader)this.Sections[i]).Height;
                            break;
                        case "DataDynamics.ActiveReports.GroupHeader":
                            GROUPHEADERHEIGHT = GROUPHEADERHEIGHT + ((GroupHeader)this.Sections[i]).Height;
                            break;
                        case "DataDynamics.ActiveReports.Detail":
                            DETAILHEIGHT = DETAILHEIGHT + ((Detail)this.Sections[i]).Height;

                            // Markers are case-sensitive substrings, so "FB" anywhere in the name
                            // turns fill-blank off; a name without a marker leaves the flag as it
                            // was.
                            if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("FB") >= 0)
                            {
                                bFillBlank = false;
                            }
                            // NOAUTO must be tested before AUTO because it contains AUTO;
                            // otherwise "Detail_NOAUTO" would switch auto-height on.
                            if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("NOAUTO") >= 0)
                            {
                                bAutoAdjustPaperHeight = false;
                            }
                            else
                                if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("AUTO") >= 0)
                                {
                                    bAutoAdjustPaperHeight = true;
                                }

                            // FIX is tested after the AUTO branch and wins over it, so
                            // "Detail_AUTO_FIX" ends with auto-height off.
                            if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("FIX") >= 0)
                            {
                                bAutoAdjustPaperHeight = false;
                            }
                            // The prefix is cut off to leave the field name, so "BH_QTY" gives
                            // "QTY". With several Detail sections, the last matching one sets each
                            // flag and the field.
                            if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.StartsWith("BH_"))
                            {
                                m_blankHintField = Sections[i].Name.Substring(3);
                            }
                            break;
                        case "DataDynamics.ActiveReports.PageFooter":
                            PAGEFOOTERHEIGHT = PAGEFOOTERHEIGHT + ((PageFooter)this.Sections[i]).Height;
                            // Only the exact Tag text NO_BLANK counts, and it goes through the
                            // FillBlank property rather than assigning bFillBlank directly.
                            if (((PageFooter)this.Sections[i]).Tag != null && ((PageFooter)this.Sections[i]).Tag.ToString() == "NO_BLANK")
                            {
                                FillBlank = false;
                            }
                            break;
                        case "DataDynamics.ActiveReports.ReportFooter":
                            REPORTFOOTERHEIGHT = REPORTFOOTERHEIGHT + ((ReportFooter)this.Sections[i]).Height;
                            break;
                        case "DataDynamics.ActiveReports.GroupFooter":
                            GROUPFOOTERHEIGHT = GROUPFOOTERHEIGHT + ((GroupFooter)this.Sections[i]).Height;
                            break;
                        default:
                            break;
                    }
                }
            }
            pageHeaderHeight = PAGEHEADERHEIGHT;
            reportHeaderHeight = REPORTHEADERHEIGHT;
            groupHeaderHeight = GROUPHEADERHEIGHT;
            detailHeight = DETAILHEIGHT;
            pageFooterHeight = PAGEFOOTERHEIGHT;
            reportFooterHeight = REPORTFOOTERHEIGHT;
            groupFooterHeight = GROUPFOOTERHEIGHT;
        }
    }
}
