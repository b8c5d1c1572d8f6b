// Stand-in for the ActiveReports 9 designer: the kinds of report a layout can hold.
namespace GrapeCity.ActiveReports.Design
{
    public enum DesignerReportType
    {
        Section,
        Page,
        Rdl,
        Code
    }
}
