// Stand-in for the ActiveReports 3 SQL data source: holds the connection string and the query a
// layout names; the report base runs the query itself.
namespace DataDynamics.ActiveReports.DataSources
{
    public class SqlDBDataSource
    {
        public string ConnectionString { get; set; } = "";

        public string SQL { get; set; } = "";
    }
}
