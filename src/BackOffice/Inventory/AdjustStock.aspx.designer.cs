using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Inventory_AdjustStock
{
    protected HtmlGenericControl require_var;
    protected Label lbl_1_1, lbl_4_1, lbl_4_2, lbl_4_3, lbl_4_4, lbl_4_5;
    protected DropDownList ddlDay, ddlMonth, ddlYear, ddlInv;
    protected DropDownList ddlDateFrom, ddlMonthFrom, ddlYearFrom, ddlDateTo, ddlMonthTo, ddlYearTo, ddlSearchAddReduceInv;
}
