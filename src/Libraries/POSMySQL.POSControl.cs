/*
 * Opens MySQL connections from the "pos" connection string, reads a language's culture string and
 * loads one product level's id and name. EstablishConnection hands back an open connection that
 * the other methods take as an argument.
 */
using System.Configuration;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["pos"].ConnectionString);
            // The connection is returned already open, so the caller must close or dispose it.
            conn.Open();
            return conn;
        }
    }

    public class FormatClass
    {
        public string CultureString;
    }

    public class UtilityFunction
    {
        public void FormatParam(ref FormatClass formatClass, int langID, MySqlConnection conn)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT CultureString FROM language WHERE LangID = @LangID", conn);
            cmd.Parameters.AddWithValue("@LangID", langID);
            object cultureString = cmd.ExecuteScalar();
            // ExecuteScalar gives null when no language row matches, and CultureString then keeps
            // its earlier value.
            if (cultureString != null)
            {
                formatClass.CultureString = cultureString.ToString();
            }
        }
    }

    public class ProductLevel
    {
        public int ProductLevelId;
        public string ProductLevelName;

        public void GetProductLevel(MySqlConnection conn, int productLevelID)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT ProductLevelID, ProductLevelName FROM productlevel WHERE ProductLevelID = @ProductLevelID", conn);
            cmd.Parameters.AddWithValue("@ProductLevelID", productLevelID);
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                // Only the first row is read; if none matches, both fields keep their previous
                // values.
                if (reader.Read())
                {
                    ProductLevelId = reader.GetInt32(0);
                    ProductLevelName = reader.GetString(1);
                }
            }
        }
    }
}
