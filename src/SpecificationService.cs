/*
 * Answers the autocomplete's request by running the stored procedure sp_tbSpecification with flag
 * 7 and turning up to count rows into serialized text/value items, opening and disposing its own
 * connection on each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Web.Script.Services;
using System.Web.Services;
/// <summary>
/// Service of the specification autocomplete (aceeditspecification) on frmElementDetails.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[ScriptService]
public class SpecificationService : WebService
{
    //returns at most count specifications whose name starts with prefixText, each with its id
    [WebMethod]
    public string[] GetSpecificationList(string prefixText, int count)
    {
        AccessDB dbobj = new AccessDB();
        List<string> items = new List<string>();
        try
        {
            dbobj.dbManager.Open();
            // All seven parameters are sent even where this flag does not use them; the two string
            // outputs get size 150.
            dbobj.dbManager.CreateParameters(7);
            // Flag 7 lists the specifications whose name starts with @SpecNm.
            dbobj.dbManager.AddParameters(0, "@flag", 7, "Input");
            dbobj.dbManager.AddParameters(1, "@SpecID", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@SpecNm", prefixText, "Input");
            dbobj.dbManager.AddParameters(3, "@SpecDescription", "", "Input");
            dbobj.dbManager.AddParameters(4, "@ResultId", 0, "Output");
            dbobj.dbManager.AddParameters(5, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(6, "@OutParaTable", "inoutparam", "Output", 150);
            DataSet ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbSpecification");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The check runs before each add, so count 0 gives an empty array and count 1
                // keeps only the first row.
                if (items.Count == count)
                {
                    break;
                }
                // Each item is the JSON of a Pair; the client script reads First (the name) and
                // Second (the id) from any item that starts with '{'.
                items.Add(AjaxControlToolkit.AutoCompleteExtender.CreateAutoCompleteItem(dr["SpecNm"].ToString(), dr["SpecID"].ToString()));
            }
        }
        finally
        {
            dbobj.dbManager.Dispose();
        }
        return items.ToArray();
    }
}
