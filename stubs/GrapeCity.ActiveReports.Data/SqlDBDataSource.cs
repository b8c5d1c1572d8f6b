// Stand-in for the ActiveReports 9 SQL data source: holds the connection string and the query a
// layout names; the report base runs the query itself.
namespace GrapeCity.ActiveReports.Data
{
    public class SqlDBDataSource
    {
        public string ConnectionString { get; set; } = "";

        public string SQL { get; set; } = "";
    }
}
