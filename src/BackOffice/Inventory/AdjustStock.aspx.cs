/*
 * Serves a back-office stock adjustment page that renders only when the request carries staff,
 * role and language IDs, and otherwise redirects to login. On load it writes those IDs and the
 * configured shop ID into a client-side script object. It then opens a MySQL connection and loads
 * culture formatting for the language. On the first request it translates labels from a language
 * XML file, fills the inventory dropdowns, and presets the date pickers to the current month. It
 * also stores an empty export table in session, which the export button later writes to CSV; the
 * connection is closed when the page unloads.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using System.Collections.Generic;
using System.Globalization;
using POSMySQL.POSControl;
using LoggingErrorMessage;
using MySql.Data.MySqlClient;
using pRoMiSeLanguage;
using POSInventoryPOROModule;
using InventoryStockCount;

public partial class Inventory_AdjustStock : System.Web.UI.Page
{
    protected CDBUtil dbUtil = new CDBUtil();
    protected MySqlConnection conn = new MySqlConnection();
    string resultText = "";
    /// <summary>
    /// Inventory ID used for listing and for the fallback product level; starts at 1 and is
    /// replaced by the parsed shop ID in Page_Load.
    /// </summary>
    int defaultInv = 1;
    /// <summary>
    /// Read from the DBShopID app setting; stays "0" if reading it throws.
    /// </summary>
    string dbShopId = "0";
    private FormatClass formatClass = new FormatClass();
    private UtilityFunction posUtil = new UtilityFunction();
    POSInventoryPOROModule.POSInventoryPOROModule posInv;
    protected ProductLevel productLevel;
    /// <summary>
    /// Used for year strings, so "yyyy" is formatted with the Gregorian invariant calendar whatever
    /// the server culture is.
    /// </summary>
    private IFormatProvider dateProvider = CultureInfo.InvariantCulture;
    /// <summary>
    /// Built in Page_Load from formatClass.CultureString and stays null if that step fails.
    /// </summary>
    private CultureInfo culture = null;
    
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
     
    protected void Page_Load(object sender, EventArgs e)
    {
        // Each of the three parameters is later passed to int.Parse, so a non-numeric value throws
        // FormatException.
        if (Request.Params.Get("StaffID") != null && Request.Params.Get("StaffRoleID") != null && Request.Params.Get("LangID") != null)
        {
            try
            {
                dbShopId = System.Configuration.ConfigurationSettings.AppSettings["DBShopID"];
            }
            catch (Exception ex) { };

            System.Text.StringBuilder sb = new System.Text.StringBuilder();


            // With StaffID=5, StaffRoleID=2, LangID=1 and dbShopId "3", the result is
            // {"staffId":5,"staffRole":2,"langId":1,"dbShopId":3,"docStatus":0}, with the shop ID
            // inserted as written in config.
            sb.Append("{");
            sb.Append("\"staffId\":" + int.Parse(Request.Params.Get("StaffID")));
            sb.Append(",\"staffRole\":" + int.Parse(Request.Params.Get("StaffRoleID")));
            sb.Append(",\"langId\":" + int.Parse(Request.Params.Get("LangID")));
            sb.Append(",\"dbShopId\":" + dbShopId);
            sb.Append(",\"docStatus\":" + "0");
            sb.Append("}");

            require_var.InnerHtml = "<script type=\"text/javascript\"> require_var = " + sb.ToString() + "</script>";


            // Failures are logged and loading continues, so culture may be null and defaultInv may
            // still be 1 for the steps below.
            try
            {
                conn = dbUtil.EstablishConnection();
                defaultInv = int.Parse(dbShopId);
                posUtil.FormatParam(ref formatClass, int.Parse(Request.Params.Get("LangID")),conn);
                culture = new CultureInfo(formatClass.CultureString);
                
            }
            catch (Exception s)
            {
                LoggingErrorMessage.LoggingErrorMessage.WriteErrorLog(Server.MapPath("../LogFiles") + System.IO.Path.DirectorySeparatorChar, "AddReduceStock", "PageLoad", s.ToString());
            }



            // Binding runs only on the first request; on postback the controls keep their state
            // through view state, and the session table is not recreated.
            if (!IsPostBack)
            {
                // Translate has to run before CreateTableExcel, because the export columns are
                // named from the lbl_4_* label text it sets.
                Translate();
                BindInv();
                BindDDLDateTime();
                CreateTableExcel();
            }


        }
        else
        {
            Response.Redirect("../Login.aspx");
        }
        
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }

    protected void BindDDLDateTime()
    {

        // The provider is a shared static, so it is set before any list is built to make the items
        // follow this page's culture.
        DateDropdownItem.dateProvider = culture;
        
        DateDropdownItem.CreateDateDropdownList(ref ddlDay);
        DateDropdownItem.CreateDateDropdownList(ref ddlDateFrom);
        DateDropdownItem.CreateDateDropdownList(ref ddlDateTo);

        DateDropdownItem.CreateMonthDropdownList(ref ddlMonth);
        DateDropdownItem.CreateMonthDropdownList(ref ddlMonthFrom);
        DateDropdownItem.CreateMonthDropdownList(ref ddlMonthTo);

        DateDropdownItem.CreateYearDropdownList(ref ddlYear);
        DateDropdownItem.CreateYearDropdownList(ref ddlYearFrom);
        DateDropdownItem.CreateYearDropdownList(ref ddlYearTo);

        //===Set value===/
        ddlDay.SelectedValue = DateTime.Now.Day.ToString();
        ddlMonth.SelectedValue = DateTime.Now.Month.ToString();
        ddlYear.SelectedValue = DateTime.Now.ToString("yyyy",dateProvider);

        // The range defaults to the whole current month, from day 1 to its last day.
        ddlDateFrom.SelectedValue = "1";
        ddlMonthFrom.SelectedValue = DateTime.Now.Month.ToString();
        ddlYearFrom.SelectedValue = DateTime.Now.ToString("yyyy",dateProvider);

        // For a 30-day month DaysInMonth returns 30, so ddlDateTo selects "30".
        ddlDateTo.SelectedValue = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month).ToString();
        ddlMonthTo.SelectedValue = DateTime.Now.Month.ToString();
        ddlYearTo.SelectedValue = DateTime.Now.ToString("yyyy",dateProvider);
            
    }

    protected void BindInv()
    {
        posInv = new POSInventoryPOROModule.POSInventoryPOROModule(dbUtil, conn, int.Parse(Request.Params.Get("StaffID")), defaultInv, int.Parse(Request.Params.Get("LangID")));
        List<ListInventory_Data> listInv = new List<ListInventory_Data>();
        // Fills listInv with the inventories returned for this staff role; resultText receives the
        // call's message.
        posInv.ListInventoryName(int.Parse(Request.Params.Get("StaffRoleID")), 57, ref listInv, ref resultText);
        if (listInv.Count > 0)
        {
            // The same ListItem instance is added to both the entry dropdown and the search
            // dropdown.
            for (int i = 0; i <= listInv.Count - 1; i++)
            {
                ListItem item = new ListItem();
                item.Text = listInv[i].InventoryName;
                item.Value = listInv[i].InventoryID.ToString();
                ddlInv.Items.Add(item);
                ddlSearchAddReduceInv.Items.Add(item);
            }
        }
        else
        {
            // When no inventory is listed, both dropdowns get one item taken from the product
            // level of defaultInv.
            ProductLevel productLevel = new ProductLevel();
            productLevel.GetProductLevel(conn, defaultInv);

            ListItem item = new ListItem();
            item.Text = productLevel.ProductLevelName;
            item.Value = productLevel.ProductLevelId.ToString();
            ddlInv.Items.Add(item);
            ddlSearchAddReduceInv.Items.Add(item);
        }

    }

    protected void CreateTableExcel()
    {
        // Only the columns are defined here, named after the five translated lbl_4_* texts; the
        // table starts with no rows.
        DataTable _dt = new DataTable();
        _dt.Columns.Add(lbl_4_1.Text);
        _dt.Columns.Add(lbl_4_2.Text);
        _dt.Columns.Add(lbl_4_3.Text);
        _dt.Columns.Add(lbl_4_4.Text);
        _dt.Columns.Add(lbl_4_5.Text);

        Session["dtAddReduceExportExcel"] = _dt;
    }

    protected void ExportStockExcel_Click(object sender, EventArgs e)
    {
        // Reads the table stored in session by CreateTableExcel and exports only when it has rows,
        // passing the lbl_1_1 text along with it.
        DataTable _dt = (DataTable)Session["dtAddReduceExportExcel"];
        if (_dt.Rows.Count > 0)
        {
            ExportDataTableToCSV.ExportDataToCSV(_dt, lbl_1_1.Text);
        }
    }
    protected void Translate()
    {
        //File title
        string filename = "Language_03.xml";

        //translate control text
        string path = Request.PhysicalApplicationPath;
        // The XML file is expected under Resources in the application root.
        path = path + "\\Resources\\" + filename;

        // Screen 20001 is read in groups 1 to 4, and entries are bound in list order, so the nth
        // entry of group g goes to lbl_g_n; for example, three entries in group 1 fill lbl_1_1 to
        // lbl_1_3.
        List<Language_Data> language_data = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20001, 1, -1, int.Parse(Request.Params.Get("LangID")), path);
        //===Bind Label===/
        int i = 1;
        foreach (Language_Data LD in language_data)
        {
            Label myLabel = (Label)this.FindControl("lbl_1_" + i.ToString());
            myLabel.Text = LD.Lang;
            i++;
        }

        language_data = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20001, 2, -1, int.Parse(Request.Params.Get("LangID")), path);
        //===Bind Label===/
        i = 1;
        foreach (Language_Data LD in language_data)
        {
            Label myLabel = (Label)this.FindControl("lbl_2_" + i.ToString());
            myLabel.Text = LD.Lang;
            i++;
        }

        language_data = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20001, 3, -1, int.Parse(Request.Params.Get("LangID")), path);
        //===Bind Label===/
        i = 1;
        foreach (Language_Data LD in language_data)
        {
            Label myLabel = (Label)this.FindControl("lbl_3_" + i.ToString());
            myLabel.Text = LD.Lang;
            i++;
        }

        language_data = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20001, 4, -1, int.Parse(Request.Params.Get("LangID")), path);
        //===Bind Label===/
        i = 1;
        foreach (Language_Data LD in language_data)
        {
            Label myLabel = (Label)this.FindControl("lbl_4_" + i.ToString());
            myLabel.Text = LD.Lang;
            i++;
        }
    }
}
