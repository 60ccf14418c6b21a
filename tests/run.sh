#!/bin/bash
# Starts run.sh, checks the Adjust Stock page, then stops the server.
cd "$(dirname "$0")/.."
rm -rf src/BackOffice/LogFiles
bash run.sh > /tmp/backoffice-run.log 2>&1 &
server=$!
trap 'kill $server; wait $server' EXIT
url="http://localhost:8080/Inventory/AdjustStock.aspx"
for i in $(seq 90); do curl -sf -o /dev/null "$url?StaffID=1&StaffRoleID=1&LangID=1" && break; sleep 2; done
passed=0
failed=0

check()
{
    if [ $? -eq 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "failed: $1"; fi
}

options()
{
    sed -n "/id=\"$1\"/,/<\/select>/p" <<< "$page" | grep -o '<option[^<]*</option>' | tr '\n' ' '
}

page=$(curl -s -c /tmp/backoffice-cookies -w '%{http_code}' "$url?StaffID=07&StaffRoleID=1&LangID=1")
inventories='<option value="2">Main Store</option> <option value="3">Back Store</option> '
[[ $page == *200 && $page == *'id="lbl_1_1">Adjust Stock<'* && $page == *'id="lbl_4_1">Document No.<'* && $page == *'id="lbl_4_5">Remark<'* ]] \
    && [ "$(options ddlInv)" = "$inventories" ] && [ "$(options ddlSearchAddReduceInv)" = "$inventories" ] \
    && options ddlDay | grep -q "selected=\"selected\" value=\"$(date +%-d)\"" \
    && [[ $page == *'{"staffId":7,"staffRole":1,"langId":1,"dbShopId":1,"docStatus":0}'* ]]
check "open the page"

field()
{
    grep -o "id=\"$1\" value=\"[^\"]*\"" <<< "$page" | cut -d'"' -f4
}

answer=$(curl -s -b /tmp/backoffice-cookies -D - "$url?StaffID=7&StaffRoleID=1&LangID=1" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
    --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" -d btnExport=Export)
[[ $answer == *'200 OK'* && $answer != *text/csv* && $answer == *'id="lbl_1_1">Adjust Stock<'* ]]
check "export with an empty table gives the page"

page=$(curl -s "$url?StaffID=7&StaffRoleID=2&LangID=1")
[ "$(options ddlInv)" = '<option value="1">Shop</option> ' ] && [ "$(options ddlSearchAddReduceInv)" = '<option value="1">Shop</option> ' ]
check "a role granted no inventory lists the shop"

curl -s -D - -o /dev/null "$url?StaffRoleID=1&LangID=1" | grep -q '^Location: /Login.aspx'
check "no StaffID redirects to Login.aspx"

[ "$(curl -s -o /dev/null -w '%{http_code}' "$url?StaffID=7&StaffRoleID=1&LangID=9")" = 200 ] && grep -q 'AddReduceStock PageLoad' src/BackOffice/LogFiles/*
check "a set-up failure is logged"

csharp -r:src/BackOffice/bin/BackOffice.dll -r:System.Web -r:System.Data <<'CS' | tail -1 | grep -qx True
using System.Data;
using System.IO;
using System.Web;
var output = new StringWriter();
HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(output));
var table = new DataTable();
table.Columns.Add("No");
table.Columns.Add("Remark");
table.Rows.Add("1", "plain");
table.Rows.Add("2", "a, \"b\"");
InventoryStockCount.ExportDataTableToCSV.ExportDataToCSV(table, "stock");
print(output.ToString() == "No,Remark\r\n1,plain\r\n2,\"a, \"\"b\"\"\"\r\n");
CS
check "a table is sent as CSV"

[ "$(mariadb -Ne "SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = 'pos'")" = 1 ]
check "page loads close their connection"

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
