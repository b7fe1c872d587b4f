/*
 * Builds a Jet 4.0 OLE DB connection string for the file path returned by Common.CatalogFileSpec,
 * then creates an OleDbConnection on it inside a using block, which disposes it on exit.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ZennoRia
{
  internal static class AdminTools
  {

    internal static void ExportCatalogTablesToXml()
    {
      // Connect to the local Common database
      string dbConnstr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", Common.CatalogFileSpec());
      using (OleDbConnection dbc = new OleDbConnection(dbConnstr))
      {
      }
    }

    private static void ExportTableToXml(OleDbConnection dbc, string TableName, string XmlFilename)
    {
    }
  }
}
