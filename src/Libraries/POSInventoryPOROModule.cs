/*
 * Lists the product levels that a staff role is permitted for a given permission item, using a
 * connection that the caller opens and passes to the constructor. The constructor keeps only that
 * connection, and ListInventoryName runs its query on it.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

namespace POSInventoryPOROModule
{
    public class ListInventory_Data
    {
        public int InventoryID;
        public string InventoryName;
    }

    public class POSInventoryPOROModule
    {
        MySqlConnection conn;

        public POSInventoryPOROModule(CDBUtil dbUtil, MySqlConnection conn, int staffID, int inventoryID, int langID)
        {
            this.conn = conn;
        }

        /// <summary>
        /// Rows are appended to listInv without clearing it first, ordered by ProductLevelID. On a
        /// MySqlException the message goes into resultText and the rows read so far stay in the
        /// list; otherwise resultText is left untouched.
        /// </summary>
        public void ListInventoryName(int staffRoleID, int permissionItemID, ref List<ListInventory_Data> listInv, ref string resultText)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT p.ProductLevelID, p.ProductLevelName FROM staffrolepermission s JOIN productlevel p ON p.ProductLevelID = s.ProductLevelID"
                + " WHERE s.StaffRoleID = @StaffRoleID AND s.PermissionItemID = @PermissionItemID ORDER BY p.ProductLevelID", conn);
            cmd.Parameters.AddWithValue("@StaffRoleID", staffRoleID);
            cmd.Parameters.AddWithValue("@PermissionItemID", permissionItemID);
            try
            {
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        listInv.Add(new ListInventory_Data { InventoryID = reader.GetInt32(0), InventoryName = reader.GetString(1) });
                    }
                }
            }
            catch (MySqlException ex)
            {
                resultText = ex.Message;
            }
        }
    }
}
