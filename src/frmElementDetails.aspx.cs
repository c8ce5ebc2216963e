/*
 * Maintains which test types and parameters (paras) belong to each grade of a specification, using
 * cascading drop-downs and an editable grid. A specification loads its grade codes. A grade loads
 * its test categories and types. A test type loads the grade's paras into gridPara, which are
 * cached in ViewState["CurrentTable"] between postbacks. Every query goes through the shared
 * dbobj.dbManager: Open, CreateParameters, positional AddParameters, then a stored procedure whose
 * @flag picks the action. getGradeID works out the grade again from the current controls before
 * each para read or write. Two panels save a new grade or test type and rebind the lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Web.Profile;
using AjaxControlToolkit;
/// <summary>
/// this page is used for creating Grade,Testcategory,testtype,parameter
/// also display parameter list added in testtype.
/// </summary>
public partial class MasterForms_frmElementDetails : System.Web.UI.Page
{
    System.Web.UI.WebControls.Table TableId = new System.Web.UI.WebControls.Table();
    /// <summary>
    /// Data-access object shared by every handler in the request. Each call builds its parameter
    /// list with CreateParameters and AddParameters by position. Output values are read right after
    /// the execute they belong to, before the next CreateParameters call.
    /// </summary>
    AccessDB dbobj = new AccessDB();
    string stroperation = "";
    int newGradeid;
    DataTable dtPara;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session or missing user id or role sends the user to the login page.
        // Response.Redirect ends the response, so the rest of the handler does not run for a
        // signed-out user.
        if ((Session.Count == 0) || (Session["UserId"] == null) || (Session["UserRole"] == null))
        {
            Response.Redirect("~/frmLogin.aspx");
        }
        if (!Page.IsPostBack)
        {
            // "" is the marker for "nothing stored" under these three keys. BindPara, BindParaData
            // and fnSaveGrade test for it through Convert.ToString before they use the value.
            ViewState["CurrentTable"] = "";
            ViewState["sortOrder"] = "";
            ViewState["SpecID"] = "";
            FillTestCategory();
            FillTestType();
            FillAddTestCategory();
            FillAddTestType();
            // Grade, category and test type controls start disabled. txtSpecification_TextChanged
            // and the drop-down handlers enable them step by step, so the user works down from
            // specification to grade to category and test type.
            btnAddGrade.Enabled = false;
            btnAddTestType.Enabled = false;
            ddlGrade.Enabled = false;
            ddltesttype.Enabled = false;
            ddltestcategory.Enabled = false;
        }

    }
    private void FillAddTestCategory()
    {
        try
        {
            ddladdtestCategory.Items.Clear();

            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            // The three outputs take the last slots: @ResultId, @OutParaID and @OutParaTable, each
            // declared with size 150. The write methods below read their results back by these
            // positions, so the order of AddParameters calls matters.
            dbobj.dbManager.CreateParameters(8);
            dbobj.dbManager.AddParameters(0, "@flag", 2, "Input");
            dbobj.dbManager.AddParameters(1, "@TestCatId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatNm", "temp", "Input");
            dbobj.dbManager.AddParameters(3, "@TestCatDescription", 0, "Input");
            dbobj.dbManager.AddParameters(4, "@Quantity", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(6, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestCategory");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddladdtestCategory.DataSource = ds.Tables[0];
                    ddladdtestCategory.DataTextField = "TestCatNm";
                    ddladdtestCategory.DataValueField = "TestCatId";
                    ddladdtestCategory.DataBind();
                    // Every path that does not throw puts "Select" at index 0, whose text and
                    // value are both "Select". That is why the handlers treat SelectedIndex > 0 as
                    // a real choice.
                    ddladdtestCategory.Items.Insert(0, "Select");
                }
                else
                {
                    ddladdtestCategory.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddladdtestCategory.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            // A failure shows one generic alert under the key "MyScript". Several methods register
            // that same key and type in one request, for example both category fills on first
            // load. ScriptManager keeps only the first script registered for a type and key, so
            // only one alert appears.
            string message = "Error While Loading Test Category .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            // The connection is disposed even when the query throws. The catch shows an error and
            // leaves the list empty or holding just "Select".
            dbobj.dbManager.Dispose();
        }
    }
    /// <summary>
    /// Fills the add-grade panel's test type list with every test type (flag 2).
    /// ddladdtestCategory_SelectedIndexChanged later narrows it to one category.
    /// </summary>
    private void FillAddTestType()
    {
        try
        {
            ddladdtesttype.Items.Clear();
            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 2, "Input");
            dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatID", 0, "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeNm", "temp", "Input");
            dbobj.dbManager.AddParameters(4, "@TestTypeDescription", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@Observation", 0, "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddladdtesttype.DataSource = ds.Tables[0];
                    ddladdtesttype.DataTextField = "TestTypeNm";
                    ddladdtesttype.DataValueField = "TestTypeId";
                    ddladdtesttype.DataBind();
                    ddladdtesttype.Items.Insert(0, "Select");
                }
                else
                {
                    ddladdtesttype.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddladdtesttype.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            string message = "Error While Loading Test Type .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            dbobj.dbManager.Dispose();
        }
    }
    //This function Bind para list to the GridView according to grade 
    public void BindPara()
    {
        // Does nothing until a specification id is stored. While SpecID still holds the "" set on
        // first load, the grid is left as it is.
        int gradeid = 0;
        if (Convert.ToString(ViewState["SpecID"]) != "")
        {
            gradeid = getGradeID();
            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            // Flag 10 returns the para rows for this grade, spec and test type. ddltesttype must
            // hold a numeric id here, because Convert.ToInt32 throws on the "Select" entry.
            dbobj.dbManager.AddParameters(0, "@flag", 10, "Input");
            dbobj.dbManager.AddParameters(1, "@GradeID", gradeid, "Input");
            dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"]), "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
            dbobj.dbManager.AddParameters(4, "@GradeCode", "", "Input");
            dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The rows are cached in ViewState so later postbacks (edit, cancel) can
                    // rebind the grid without another query. When no tables come back at all, the
                    // cache and grid are left untouched.
                    ViewState["CurrentTable"] = ds.Tables[0];
                    BindParaData();
                }
                else
                {
                    ViewState["CurrentTable"] = "";
                    BindParaData();
                }
            }
        }
    }
    /// <summary>
    /// Loads every category into the main category list. Unlike FillAddTestCategory, it does not
    /// clear the list first; its one caller in this page is the first-load branch of Page_Load.
    /// </summary>
    private void FillTestCategory()
    {
        try
        {
            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(8);
            dbobj.dbManager.AddParameters(0, "@flag", 2, "Input");
            dbobj.dbManager.AddParameters(1, "@TestCatId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatNm", "temp", "Input");
            dbobj.dbManager.AddParameters(3, "@TestCatDescription", 0, "Input");
            dbobj.dbManager.AddParameters(4, "@Quantity", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(6, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestCategory");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddltestcategory.DataSource = ds.Tables[0];
                    ddltestcategory.DataTextField = "TestCatNm";
                    ddltestcategory.DataValueField = "TestCatId";
                    ddltestcategory.DataBind();
                    ddltestcategory.Items.Insert(0, "Select");
                }
                else
                {
                    ddltestcategory.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddltestcategory.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            string message = "Error While Loading Test Category .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            dbobj.dbManager.Dispose();
        }
    }
    /// <summary>
    /// Loads every test type into the main test type list on first load. It does not clear the
    /// list, just like FillTestCategory.
    /// </summary>
    private void FillTestType()
    {
        try
        {
            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 2, "Input");
            dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatID", 0, "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeNm", "temp", "Input");
            dbobj.dbManager.AddParameters(4, "@TestTypeDescription", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@Observation", 0, "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddltesttype.DataSource = ds.Tables[0];
                    ddltesttype.DataTextField = "TestTypeNm";
                    ddltesttype.DataValueField = "TestTypeId";
                    ddltesttype.DataBind();
                    ddltesttype.Items.Insert(0, "Select");
                }
                else
                {
                    ddltesttype.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddltesttype.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            string message = "Error While Loading Test Type .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            dbobj.dbManager.Dispose();
        }
    }
    //filter testtype based on teat category
    protected void ddltestcategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing a real category enables adding a test type but disables adding a grade. It then
        // replaces ddltesttype with only that category's types, using flag 12 with the category
        // id.
        if (ddltestcategory.SelectedIndex > 0 && ddltestcategory.SelectedValue != "Select")
        {
            btnAddGrade.Enabled = false;
            btnAddTestType.Enabled = true;
            ddltesttype.Enabled = true;
            ddltesttype.Items.Clear();

            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 12, "Input");
            dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatID", Convert.ToInt32(ddltestcategory.SelectedValue), "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeNm", "temp", "Input");
            dbobj.dbManager.AddParameters(4, "@TestTypeDescription", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@Observation", 0, "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
            // The returned DataSet holds its rows without the connection, so the connection is
            // closed before binding.
            dbobj.dbManager.Close();
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddltesttype.DataSource = ds.Tables[0];
                    ddltesttype.DataTextField = "TestTypeNm";
                    ddltesttype.DataValueField = "TestTypeId";
                    ddltesttype.DataBind();
                    ddltesttype.Items.Insert(0, "Select");
                }
                else
                {
                    ddltesttype.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddltesttype.Items.Insert(0, "Select");
            }
        }
    }
    //filter testtype according to testcategory
    protected void bindNewTestType()
    {
        // Uses the same category filter as ddltestcategory_SelectedIndexChanged but leaves
        // btnAddGrade alone. fnSaveTestType calls it after an insert so the new type is in
        // ddltesttype before it is selected.
        if (ddltestcategory.SelectedIndex > 0 && ddltestcategory.SelectedValue != "Select")
        {
            btnAddTestType.Enabled = true;
            ddltesttype.Enabled = true;
            ddltesttype.Items.Clear();

            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 12, "Input");
            dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatID", Convert.ToInt32(ddltestcategory.SelectedValue), "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeNm", "temp", "Input");
            dbobj.dbManager.AddParameters(4, "@TestTypeDescription", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@Observation", 0, "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddltesttype.DataSource = ds.Tables[0];
                    ddltesttype.DataTextField = "TestTypeNm";
                    ddltesttype.DataValueField = "TestTypeId";
                    ddltesttype.DataBind();
                    ddltesttype.Items.Insert(0, "Select");
                }
                else
                {
                    ddltesttype.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddltesttype.Items.Insert(0, "Select");
            }
        }
    }
    protected void txtSpecification_TextChanged(object sender, EventArgs e)
    {
        // The prompt text counts as empty. In that case the grade list and its add button are
        // disabled; any other text enables them.
        if (txtSpecification.Text == "" || txtSpecification.Text == "Type Alphabet to Get Specification List")
        {
            ddlGrade.Enabled = false;
            btnAddGrade.Enabled = false;
            btnAddTestType.Enabled = false;
            ddltesttype.Enabled = false;
        }
        else
        {
            ddlGrade.Enabled = true;
            btnAddGrade.Enabled = true;
        }
        // Whatever the text, the category and test type controls are disabled and the grid is
        // hidden. A grade must be picked again before they are enabled.
        btnAddTestType.Enabled = false;
        ddltesttype.Enabled = false;
        ddltestcategory.Enabled = false;
        gridPara.Visible = false;
        // SpecID is overwritten only when the hidden field has a value. With an empty hdnSpecid,
        // the spec id from an earlier postback stays in ViewState.
        if (hdnSpecid.Value != "")
        {
            ViewState["SpecID"] = hdnSpecid.Value;
        }

        ddlGrade.Items.Clear();

        dbobj.dbManager.Open();
        dbobj.dbManager.CreateParameters(7);
        dbobj.dbManager.AddParameters(0, "@flag", 3, "Input");
        // Flag 3 returns the grades of the spec id in hdnSpecid. Each grade code serves as both
        // the text and the value of ddlGrade, so later lookups pass the code, not a grade id.
        dbobj.dbManager.AddParameters(1, "@SpecID", hdnSpecid.Value, "Input");
        dbobj.dbManager.AddParameters(2, "@SpecNm", System.DateTime.Now, "Input");
        dbobj.dbManager.AddParameters(3, "@SpecDescription", "", "Input");
        dbobj.dbManager.AddParameters(4, "@ResultId", 0, "Output");
        dbobj.dbManager.AddParameters(5, "@OutParaID", "inoutparam", "Output", 150);
        dbobj.dbManager.AddParameters(6, "@OutParaTable", "inoutparam", "Output", 150);
        DataSet ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbSpecification");
        dbobj.dbManager.Close();
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlGrade.DataSource = ds.Tables[0];
            ddlGrade.DataTextField = "GradeCode";
            ddlGrade.DataValueField = "GradeCode";
            ddlGrade.DataBind();
            ddlGrade.Items.Insert(0, "Select");
        }
        else
        {
            ddlGrade.Items.Insert(0, "Select");
        }


    }
    /// <summary>
    /// Reloads the grade list for the current spec and selects the grade code just saved. It then
    /// fills both the category and the test type lists for that grade. fnSaveGrade is its only
    /// caller here.
    /// </summary>
    protected void BindGridForSpecification()
    {
        int specid = 0;
        ddlGrade.Enabled = true;
        if (hdnSpecid.Value != "")
        {
            ViewState["SpecID"] = hdnSpecid.Value;
        }
        if (Convert.ToString(ViewState["SpecID"]) != "")
        {
            specid = Convert.ToInt32(ViewState["SpecID"]);
        }
        ddlGrade.Items.Clear();

        dbobj.dbManager.Open();
        dbobj.dbManager.CreateParameters(7);
        dbobj.dbManager.AddParameters(0, "@flag", 3, "Input");
        // The grade query takes hdnSpecid.Value directly. The specid worked out above is used only
        // for the flag 9 call, and it stays 0 when neither the hidden field nor ViewState has an
        // id.
        dbobj.dbManager.AddParameters(1, "@SpecID", hdnSpecid.Value, "Input");
        dbobj.dbManager.AddParameters(2, "@SpecNm", System.DateTime.Now, "Input");
        dbobj.dbManager.AddParameters(3, "@SpecDescription", "", "Input");
        dbobj.dbManager.AddParameters(4, "@ResultId", 0, "Output");
        dbobj.dbManager.AddParameters(5, "@OutParaID", "inoutparam", "Output", 150);
        dbobj.dbManager.AddParameters(6, "@OutParaTable", "inoutparam", "Output", 150);
        DataSet ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbSpecification");
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlGrade.DataSource = ds.Tables[0];
            ddlGrade.DataTextField = "GradeCode";
            ddlGrade.DataValueField = "GradeCode";
            ddlGrade.DataBind();
            ddlGrade.Items.Insert(0, "Select");
            // Preselects the code still in txtGradeCode; fnSaveGrade clears that box only in its
            // finally block, after this runs. Setting a code that is not in the bound list throws,
            // which fnSaveGrade's catch turns into its error alert.
            ddlGrade.SelectedValue = txtGradeCode.Text;
            if (ddlGrade.SelectedIndex > 0)
            {
                if (ddlGrade.SelectedValue != "Select")
                {
                    if (specid != 0)
                    {
                        dbobj.dbManager.Open();
                        dbobj.dbManager.CreateParameters(9);
                        // Flag 9 with the spec id and grade code returns rows that carry both
                        // TestTypeNm/TestTypeId and TestCatNm/TestCatId. The same table is bound
                        // to ddltesttype and ddltestcategory, so both column pairs must be
                        // present.
                        dbobj.dbManager.AddParameters(0, "@flag", 9, "Input");
                        dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
                        dbobj.dbManager.AddParameters(2, "@SpecID", specid, "Input");
                        dbobj.dbManager.AddParameters(3, "@TestTypeID", "0", "Input");
                        dbobj.dbManager.AddParameters(4, "@GradeCode", ddlGrade.SelectedValue, "Input");
                        dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                        dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                        dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                        dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                        DataSet ds2 = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
                        if (ds2.Tables.Count != 0)
                        {
                            if (ds2.Tables[0].Rows.Count > 0)
                            {
                                ddltesttype.DataSource = ds2.Tables[0];
                                ddltesttype.DataTextField = "TestTypeNm";
                                ddltesttype.DataValueField = "TestTypeId";
                                ddltesttype.DataBind();
                                ddltesttype.Items.Insert(0, "Select");
                                ddltestcategory.Enabled = true;
                                ddltestcategory.DataSource = ds2.Tables[0];
                                ddltestcategory.DataTextField = "TestCatNm";
                                ddltestcategory.DataValueField = "TestCatId";
                                ddltestcategory.DataBind();
                                ddltestcategory.Items.Insert(0, "Select");
                            }
                            else
                            {
                                ddltesttype.Items.Insert(0, "Select");
                                ddltestcategory.Items.Insert(0, "Select");
                            }
                        }
                        else
                        {
                            ddltesttype.Items.Insert(0, "Select");
                            ddltestcategory.Items.Insert(0, "Select");
                        }
                    }
                    else
                    {
                        ddltesttype.Items.Insert(0, "Select");
                    }
                }
            }
            else
            {
                ddlGrade.Items.Insert(0, "Select");
            }
        }
    }
    protected void ddlGrade_SelectedIndexChanged(object sender, EventArgs e)
    {
        int specid = 0;
        // Both dependent lists are cleared first. Every path below then either rebinds them or
        // leaves them with only a "Select" entry or empty.
        ddltesttype.Items.Clear();
        ddltestcategory.Items.Clear();
        // The spec id is looked up by the trimmed specification name (flag 8 scalar), not taken
        // from hdnSpecid. It is stored only when nonzero. For example, a name that resolves to 12
        // stores "12"; a result of 0 keeps the earlier SpecID and leads to the "Select"-only
        // branch.
        if (txtSpecification.Text != "")
        {
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(7);
            dbobj.dbManager.AddParameters(0, "@flag", 8, "Input");
            dbobj.dbManager.AddParameters(1, "@SpecID", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@SpecNm", txtSpecification.Text.Trim(), "Input");
            dbobj.dbManager.AddParameters(3, "@SpecDescription", "", "Input");
            dbobj.dbManager.AddParameters(4, "@ResultId", 0, "Output");
            dbobj.dbManager.AddParameters(5, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(6, "@OutParaTable", "inoutparam", "Output", 150);
            specid = Convert.ToInt32(dbobj.dbManager.ExecuteScalar(CommandType.StoredProcedure, "sp_tbSpecification"));
            if (specid != 0)
            {
                ViewState["SpecID"] = specid.ToString();
            }
        }
        // Index 0 is "Select". Choosing it disables the category and test type controls and hides
        // the grid, leaving both lists cleared.
        if (ddlGrade.SelectedIndex > 0)
        {
            if (ddlGrade.SelectedValue != "Select")
            {
                if (specid != 0)
                {
                    dbobj.dbManager.Open();
                    dbobj.dbManager.CreateParameters(9);
                    // Flag 9 returns the test categories of this spec and grade code. Only the
                    // category columns are bound here; the test types come from the separate flag
                    // 13 call below.
                    dbobj.dbManager.AddParameters(0, "@flag", 9, "Input");
                    dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
                    dbobj.dbManager.AddParameters(2, "@SpecID", specid, "Input");
                    dbobj.dbManager.AddParameters(3, "@TestTypeID", "0", "Input");
                    dbobj.dbManager.AddParameters(4, "@GradeCode", ddlGrade.SelectedValue, "Input");
                    dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                    dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                    DataSet ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
                    dbobj.dbManager.Close();
                    if (ds.Tables.Count != 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddltestcategory.Enabled = true;
                            ddltestcategory.DataSource = ds.Tables[0];
                            ddltestcategory.DataTextField = "TestCatNm";
                            ddltestcategory.DataValueField = "TestCatId";
                            ddltestcategory.DataBind();
                            ddltestcategory.Items.Insert(0, "Select");
                        }
                        else
                        {
                            ddltestcategory.Items.Insert(0, "Select");
                        }
                    }
                    else
                    {
                        ddltestcategory.Items.Insert(0, "Select");
                    }

                    dbobj.dbManager.Open();
                    dbobj.dbManager.CreateParameters(9);
                    // Flag 13, with the same spec and grade code, returns the grade's test types.
                    // They are bound whether or not the category query returned rows.
                    dbobj.dbManager.AddParameters(0, "@flag", 13, "Input");
                    dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
                    dbobj.dbManager.AddParameters(2, "@SpecID", specid, "Input");
                    dbobj.dbManager.AddParameters(3, "@TestTypeID", "0", "Input");
                    dbobj.dbManager.AddParameters(4, "@GradeCode", ddlGrade.SelectedValue, "Input");
                    dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                    dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                    DataSet ds2 = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
                    dbobj.dbManager.Close();
                    if (ds2.Tables.Count != 0)
                    {
                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            ddltesttype.DataSource = ds2.Tables[0];
                            ddltesttype.DataTextField = "TestTypeNm";
                            ddltesttype.DataValueField = "TestTypeId";
                            ddltesttype.DataBind();
                            ddltesttype.Items.Insert(0, "Select");

                        }
                        else
                        {
                            ddltesttype.Items.Insert(0, "Select");

                        }
                    }
                    else
                    {
                        ddltesttype.Items.Insert(0, "Select");

                    }
                }
                else
                {
                    // A grade is chosen but no spec id was found, so both lists get only the
                    // "Select" entry.
                    ddltesttype.Items.Insert(0, "Select");
                    ddltestcategory.Items.Insert(0, "Select");
                }

            }
        }
        else
        {
            btnAddTestType.Enabled = false;
            ddltestcategory.Enabled = false;
            ddltesttype.Enabled = false;
            gridPara.Visible = false;
        }

    }
    protected void ddltesttype_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Any real test type shows the grid and fills it through BindPara. Choosing the "Select"
        // entry hides the grid.
        if (ddltesttype.SelectedIndex > 0)
        {
            if (ddltesttype.SelectedValue != "Select")
            {
                BindPara();
            }
            gridPara.Visible = true;
        }
        else
        {
            gridPara.Visible = false;
        }
    }
    //add row for gridview
    private void FnAddNewRow()
    {
        // Requires ViewState["CurrentTable"] to hold a DataTable with the five para columns; the
        // cast throws if it holds "". BindParaData calls this only in that case. The appended row
        // has ParaID "0", which gridPara_RowDeleting refuses to delete.
        DataTable dt = null;
        dt = (DataTable)ViewState["CurrentTable"];
        DataRow dr = dt.NewRow();
        dr["ParaID"] = "0";
        dr["ParaNm"] = "No Para";
        dr["MinValue"] = "0";
        dr["MaxValue"] = "0";
        dr["SetDefault"] = "False";
        dt.Rows.Add(dr);
        ViewState["CurrentTable"] = dt;
        // The grid is rebound only when it already shows rows. Otherwise the updated table is just
        // cached.
        if (gridPara.Rows.Count > 0)
        {
            gridPara.DataSource = dt;
            gridPara.DataBind();
        }
    }
    //initialise datatable 
    private void fnInit()
    {
        // Builds the table the grid binds to when nothing is cached. It has five columns of the
        // default string type: ParaID, ParaNm, MinValue, MaxValue and SetDefault. It holds a
        // single "No Para" row with ParaID "0".
        DataTable dt = new DataTable();
        DataColumn dc = new DataColumn();
        dc.ColumnName = "ParaID";
        dt.Columns.Add(dc);
        dc = new DataColumn();
        dc.ColumnName = "ParaNm";
        dt.Columns.Add(dc);
        dc = new DataColumn();
        dc.ColumnName = "MinValue";
        dt.Columns.Add(dc);
        dc = new DataColumn();
        dc.ColumnName = "MaxValue";
        dt.Columns.Add(dc);
        dc = new DataColumn();
        dc.ColumnName = "SetDefault";
        dt.Columns.Add(dc);
        DataRow dr = dt.NewRow();
        dr["ParaID"] = "0";
        dr["ParaNm"] = "No Para";
        dr["MinValue"] = "0";
        dr["MaxValue"] = "0";
        dr["SetDefault"] = "False";
        dt.Rows.Add(dr);
        ViewState["CurrentTable"] = dt;
        if (dt.Rows.Count > 0)
        {
            gridPara.DataSource = dt;
            gridPara.DataBind();
            // Cells 4, 5 and 6 hold the default checkbox, the edit link and the delete link, the
            // same indexes used by btnAdd_Click, gridPara_RowUpdating and gridPara_RowDataBound.
            // Disabling them on the placeholder row keeps it from being edited or deleted through
            // the grid.
            gridPara.Rows[0].Cells[4].Enabled = false;
            gridPara.Rows[0].Cells[5].Enabled = false;
            gridPara.Rows[0].Cells[6].Enabled = false;
        }
    }
    //Bind Data to bird View
    private void BindParaData()
    {
        // Chooses by what CurrentTable holds. A table with rows is bound as it is; an empty table
        // gets a placeholder row through FnAddNewRow; "" makes fnInit build a fresh placeholder
        // table. EditIndex is left as the caller set it, so the bind shows any row being edited in
        // edit mode.
        DataTable dt = new DataTable();
        if (Convert.ToString(ViewState["CurrentTable"]) != "")
        {
            dt = (DataTable)ViewState["CurrentTable"];
            if (dt.Rows.Count > 0)
            {
                gridPara.DataSource = dt;
                gridPara.DataBind();
            }
            else
            {
                FnAddNewRow();
            }
        }
        else
        {
            fnInit();
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Opens a row for entering a new para. The para list is read again from the database (flag
        // 10), not from ViewState, so the blank row is added to current data.
        int gradeid = 0;
        gradeid = getGradeID();
        DataTable dt = new DataTable();
        DataSet dsPara = new DataSet();
        dbobj.dbManager.Open();
        dbobj.dbManager.CreateParameters(9);
        dbobj.dbManager.AddParameters(0, "@flag", 10, "Input");
        dbobj.dbManager.AddParameters(1, "@GradeID", gradeid, "Input");
        dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"]), "Input");
        dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
        dbobj.dbManager.AddParameters(4, "@GradeCode", "", "Input");
        dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
        dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
        dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
        dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
        dsPara = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
        if (dsPara.Tables.Count != 0)
        {
            if (dsPara.Tables[0].Rows.Count > 0)
            {
                dt = dsPara.Tables[0];

            }
        }
        // rowIndex is the index of the last grid row. Example: 4 rows shown gives rowIndex 3, a
        // blank row inserted at 4 and EditIndex 4. With no rows, rowIndex is -1 and the blank row
        // goes in at 0. With exactly one row, the else branch edits that row itself, which may be
        // the "No Para" placeholder.
        int rowIndex = gridPara.Rows.Count - 1;
        if (rowIndex != 0)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.InsertAt(dr, rowIndex + 1);
            gridPara.EditIndex = rowIndex + 1;
            gridPara.DataSource = dt;
            // The blank row lives only in this bound table, not in ViewState. Renaming its cell-5
            // command link to "Insert" is what gridPara_RowUpdating checks to create a new para
            // instead of updating one.
            gridPara.DataBind();
            ((LinkButton)gridPara.Rows[rowIndex + 1].Cells[5].Controls[0]).Text = "Insert";
        }
        else
        {
            if (Convert.ToString(ViewState["CurrentTable"]) != "")
            {
                // With one row, the cached table is used when present; otherwise the reloaded one
                // is shown with row 0 in edit mode.
                dt = (DataTable)ViewState["CurrentTable"];
            }
            gridPara.EditIndex = 0;
            gridPara.DataSource = dt;
            gridPara.DataBind();
            ((LinkButton)gridPara.Rows[0].Cells[5].Controls[0]).Text = "Insert";

        }
    }
    protected void gridPara_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int paraid = 0;
        int gradeid = 0;
        // ParaID comes from the grid's DataKeys for the clicked row. The placeholder row has 0 and
        // only gets a "can not delete" alert.
        paraid = Convert.ToInt32(gridPara.DataKeys[e.RowIndex].Value.ToString());
        gradeid = getGradeID();
        if (paraid != 0)
        {
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(12);
            // Flag 4 on sp_tbTestParaMaster asks for the para to be deleted. @ResultId at index 9
            // is treated as "0" = deleted and "1" = in use. Any other value shows no message and
            // changes nothing on the page.
            dbobj.dbManager.AddParameters(0, "@flag", 4, "Input");
            dbobj.dbManager.AddParameters(1, "@ParaID", paraid, "Input");
            dbobj.dbManager.AddParameters(2, "@ParaNm", "", "Input");
            dbobj.dbManager.AddParameters(3, "@ParaNomenclature", "", "Input");
            dbobj.dbManager.AddParameters(4, "@ParaDescription", "", "Input");
            dbobj.dbManager.AddParameters(5, "@TestTypeID", "0", "Input");
            dbobj.dbManager.AddParameters(6, "@Unit", 0, "Input");
            dbobj.dbManager.AddParameters(7, "@ParaDataType", "", "Input");
            dbobj.dbManager.AddParameters(8, "@SetAsDefault", "0", "Input");
            dbobj.dbManager.AddParameters(9, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(10, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(11, "@OutParaTable", "inoutparam", "Output", 150);
            dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbTestParaMaster");
            if (dbobj.dbManager.Parameters[9].Value.ToString().Trim() == "0")
            {
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                // Only after a "0" result is sp_tbElementDetails called with flag 2 for this para
                // and the grade from getGradeID. Its outputs are not read.
                dbobj.dbManager.AddParameters(0, "@flag", 2, "Input");
                dbobj.dbManager.AddParameters(1, "@ParaID", paraid, "Input");
                dbobj.dbManager.AddParameters(2, "@GradeID", gradeid, "Input");
                dbobj.dbManager.AddParameters(3, "@MinValue", 0, "Input");
                dbobj.dbManager.AddParameters(4, "@MaxValue", 0, "Input");
                dbobj.dbManager.AddParameters(5, "@SetDefault", "0", "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbElementDetails");

                string message = "Para Deleted Successfully.";
                string strScript = String.Format("alert('{0}');", message);
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);

                DataSet ds = new DataSet();
                dbobj.dbManager.Close();
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                // The list is read again with flag 10 and rebound. The grade id resolved before
                // the delete is reused rather than looked up again.
                dbobj.dbManager.AddParameters(0, "@flag", 10, "Input");
                dbobj.dbManager.AddParameters(1, "@GradeID", gradeid, "Input");
                dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"]), "Input");
                dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
                dbobj.dbManager.AddParameters(4, "@GradeCode", "", "Input");
                dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");
                // When the reload returns no rows, "" makes BindParaData show the "No Para" row.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ViewState["CurrentTable"] = ds.Tables[0];
                }
                else
                {
                    ViewState["CurrentTable"] = "";
                }
                BindParaData();
            }
            else if (dbobj.dbManager.Parameters[9].Value.ToString().Trim() == "1")
            {
                string message = "You Can Not Delete Para Because It is Used .";
                string strScript = String.Format("alert('{0}');", message);
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
            }
        }
        else
        {
            string message = "You Can Not Delete This Row .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
    }
    protected void gridPara_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView gridView = (GridView)sender;
        int eid = Convert.ToInt32(gridPara.DataKeys[e.NewEditIndex].Values["ParaID"].ToString());
        // Only the edit index changes. The grid rebinds from the cached table, so no database call
        // is made and the row renders its edit controls.
        gridView.EditIndex = e.NewEditIndex;
        BindParaData();
    }
    /// <summary>
    /// Function to Validate parameter name
    /// </summary>
    /// <param name="para"></param>
    /// <returns></returns>
    public bool CheckParaValidation(string para)
    {
        // Only the exact empty string fails; a name made of spaces passes. On failure it registers
        // an alert under the key "ff" and returns false, and both branches of gridPara_RowUpdating
        // then skip their database calls.
        if (para == "")
        {
            string strMsg = "Enter Para Name ";
            string conversionMsg = "<script language=\"javascript\">" + "alert('" + strMsg + "'); " + "</script>";
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "ff", conversionMsg, false);
            return false;
        }
        return true;
    }
    protected void gridPara_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        int paraid = 0;
        int gradeid = 0;
        decimal maxval = 0;
        decimal minval = 0;
        // rowIndex is the last grid row. Insert or update is decided by that row's cell-5 link
        // text, which btnAdd_Click renames to "Insert" for a new row, not by e.RowIndex.
        int rowIndex = gridPara.Rows.Count - 1;


        if (((LinkButton)gridPara.Rows[rowIndex].Cells[5].Controls[0]).Text == "Insert")
        {
            // In insert mode the text boxes are taken by position (Controls[1] of cells 1 to 3).
            // The update branch finds them by ID. Both depend on the column order in the grid
            // markup.
            TextBox tbPara = (TextBox)gridPara.Rows[rowIndex].Cells[1].Controls[1];
            TextBox tbminval = (TextBox)gridPara.Rows[rowIndex].Cells[2].Controls[1];
            TextBox tbmaxval = (TextBox)gridPara.Rows[rowIndex].Cells[3].Controls[1];
            CheckBox chkdefault = (CheckBox)gridPara.Rows[rowIndex].Cells[4].FindControl("chkdefault");
            int setdefault = 0;
            if (chkdefault.Checked)
            {
                setdefault = 1;
            }
            else
            {
                setdefault = 0;
            }
            // An empty min or max box becomes 0. Other text is parsed by Convert.ToDecimal with
            // the current culture, and non-numeric text throws out of this handler.
            if (tbmaxval != null && tbmaxval.Text != "")
            {
                maxval = Convert.ToDecimal(tbmaxval.Text);
            }
            if (tbminval != null && tbminval.Text != "")
            {
                minval = Convert.ToDecimal(tbminval.Text);
            }
            if (CheckParaValidation(tbPara.Text) == true)
            {
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(12);
                // Flag 1 creates the para under the selected test type. @ResultId at index 9 is
                // "1" on success, with the new id in @OutParaID at index 10. Any other value is
                // reported as a duplicate name.
                dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                dbobj.dbManager.AddParameters(1, "@ParaID", "0", "Input");
                dbobj.dbManager.AddParameters(2, "@ParaNm", tbPara.Text, "Input");
                dbobj.dbManager.AddParameters(3, "@ParaNomenclature", "", "Input");
                dbobj.dbManager.AddParameters(4, "@ParaDescription", "", "Input");
                dbobj.dbManager.AddParameters(5, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
                dbobj.dbManager.AddParameters(6, "@Unit", 0, "Input");
                dbobj.dbManager.AddParameters(7, "@ParaDataType", "", "Input");
                dbobj.dbManager.AddParameters(8, "@SetAsDefault", "0", "Input");
                dbobj.dbManager.AddParameters(9, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(10, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(11, "@OutParaTable", "inoutparam", "Output", 150);
                dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbTestParaMaster");
                if (dbobj.dbManager.Parameters[9].Value.ToString().Trim() == "1")
                {
                    if (Convert.ToString(dbobj.dbManager.Parameters[10].Value) != "")
                    {
                        paraid = Convert.ToInt32(dbobj.dbManager.Parameters[10].Value);
                    }
                    // The new para is linked to the grade worked out from the current controls,
                    // with its min, max and default flag (1 checked, 0 not). If @OutParaID came
                    // back empty, paraid stays 0.
                    gradeid = getGradeID();
                    dbobj.dbManager.Open();
                    dbobj.dbManager.CreateParameters(9);
                    dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                    dbobj.dbManager.AddParameters(1, "@ParaID", paraid, "Input");
                    dbobj.dbManager.AddParameters(2, "@GradeID", gradeid, "Input");
                    dbobj.dbManager.AddParameters(3, "@MinValue", minval, "Input");
                    dbobj.dbManager.AddParameters(4, "@MaxValue", maxval, "Input");
                    dbobj.dbManager.AddParameters(5, "@SetDefault", setdefault, "Input");
                    dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                    dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbElementDetails");
                    dbobj.dbManager.Close();
                    DataSet ds = new DataSet();
                    dbobj.dbManager.Open();
                    dbobj.dbManager.CreateParameters(9);
                    dbobj.dbManager.AddParameters(0, "@flag", 10, "Input");
                    dbobj.dbManager.AddParameters(1, "@GradeID", gradeid, "Input");
                    dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"]), "Input");
                    dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
                    dbobj.dbManager.AddParameters(4, "@GradeCode", "", "Input");
                    dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                    dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                    ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");

                    // CurrentTable is replaced only when the reload returns rows; otherwise the
                    // earlier cached table is rebound. EditIndex is reset to -1 first so the grid
                    // leaves edit mode.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ViewState["CurrentTable"] = ds.Tables[0];
                    }
                    gridPara.EditIndex = -1;
                    BindParaData();
                }
                else
                {
                    string message = "Para Name Already Exist ";
                    string strScript = String.Format("alert('{0}');", message);
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
                }
            }

        }
        else
        {


            gradeid = getGradeID();

            dtPara = (DataTable)ViewState["CurrentTable"];
            int index = e.RowIndex;
            GridViewRow selectRow = gridPara.Rows[index];

            // The update path keeps the row's existing ParaID from DataKeys. It calls
            // sp_tbElementDetails with flag 1, the same flag the insert path uses for its link
            // step, with the new min, max and default values.
            int paraids = Convert.ToInt32(gridPara.DataKeys[e.RowIndex].Values["ParaID"].ToString());
            TextBox tbPara = (TextBox)gridPara.Rows[e.RowIndex].Cells[1].FindControl("txtpara");
            TextBox tbminval = (TextBox)gridPara.Rows[e.RowIndex].Cells[2].FindControl("txtminval");
            TextBox tbmaxval = (TextBox)gridPara.Rows[e.RowIndex].Cells[3].FindControl("txtmaxval");
            CheckBox chkdefault = (CheckBox)gridPara.Rows[e.RowIndex].Cells[4].FindControl("chkdefault");
            int setdefault = 0;
            if (chkdefault.Checked)
            {
                setdefault = 1;
            }
            else
            {
                setdefault = 0;
            }
            if (CheckParaValidation(tbPara.Text) == true)
            {
                if (tbmaxval != null && tbmaxval.Text != "")
                {
                    maxval = Convert.ToDecimal(tbmaxval.Text);
                }
                if (tbminval != null && tbminval.Text != "")
                {
                    minval = Convert.ToDecimal(tbminval.Text);
                }
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                dbobj.dbManager.AddParameters(1, "@ParaID", paraids, "Input");
                dbobj.dbManager.AddParameters(2, "@GradeID", gradeid, "Input");
                dbobj.dbManager.AddParameters(3, "@MinValue", minval, "Input");
                dbobj.dbManager.AddParameters(4, "@MaxValue", maxval, "Input");
                dbobj.dbManager.AddParameters(5, "@SetDefault", setdefault, "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbElementDetails");
                dbobj.dbManager.Close();
                DataSet ds = new DataSet();
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                dbobj.dbManager.AddParameters(0, "@flag", 10, "Input");
                dbobj.dbManager.AddParameters(1, "@GradeID", gradeid, "Input");
                dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"]), "Input");
                dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
                dbobj.dbManager.AddParameters(4, "@GradeCode", "", "Input");
                dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbGradeMaster");

                if (ds.Tables[0].Rows.Count > 0)
                {
                    ViewState["CurrentTable"] = ds.Tables[0];
                }
                gridPara.EditIndex = -1;
                BindParaData();
            }
        }
    }
    /// <summary>
    /// For getting grade id according to specid, testtypeid and gradecode
    /// </summary>
    /// <returns></returns>
    protected int getGradeID()
    {
        // Returns 0 when the specification box is empty or the name resolves to 0. Otherwise flag
        // 11 looks up the grade id from the spec id, the selected test type and the selected grade
        // code, so all three controls must still hold the intended choices.
        int gradeid = 0;
        int specid = 0;
        if (txtSpecification.Text != "")
        {
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(7);
            dbobj.dbManager.AddParameters(0, "@flag", 8, "Input");
            dbobj.dbManager.AddParameters(1, "@SpecID", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@SpecNm", txtSpecification.Text.Trim(), "Input");
            dbobj.dbManager.AddParameters(3, "@SpecDescription", "", "Input");
            dbobj.dbManager.AddParameters(4, "@ResultId", 0, "Output");
            dbobj.dbManager.AddParameters(5, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(6, "@OutParaTable", "inoutparam", "Output", 150);
            // Convert.ToInt32 turns a null scalar into 0, which skips the grade lookup and returns
            // 0. The connection is closed and disposed here and opened again for the second call.
            specid = Convert.ToInt32(dbobj.dbManager.ExecuteScalar(CommandType.StoredProcedure, "sp_tbSpecification"));
            dbobj.dbManager.Close();
            dbobj.dbManager.Dispose();
        }
        if (specid != 0)
        {
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 11, "Input");
            dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
            dbobj.dbManager.AddParameters(2, "@SpecID", specid, "Input");
            // ddltesttype must hold a numeric id here; the "Select" entry makes Convert.ToInt32
            // throw.
            dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddltesttype.SelectedValue), "Input");
            dbobj.dbManager.AddParameters(4, "@GradeCode", ddlGrade.SelectedValue, "Input");
            dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            gradeid = Convert.ToInt32(dbobj.dbManager.ExecuteScalar(CommandType.StoredProcedure, "sp_tbGradeMaster"));
            dbobj.dbManager.Close();
        }
        return gradeid;
    }
    protected void gridPara_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Leaving edit mode rebinds from the cache. A blank row added by btnAdd_Click's multi-row
        // branch was never stored in ViewState, so it disappears.
        gridPara.EditIndex = -1;
        BindParaData();
    }
    protected void gridPara_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows have RowIndex -1 and get no confirm script.
        if (e.Row.RowIndex == -1)
        {
            return;
        }
        switch (e.Row.RowType)
        {
            // Each row's delete cell asks for confirmation before its link posts back.
            case DataControlRowType.DataRow:
                e.Row.Cells[6].Attributes.Add("onclick", "javascript:return " +
                "confirm('Are you sure about deleting Para ?');");
                break;
        }
    }
    protected void ddladdtestCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Narrows the add-grade panel's test type list to the chosen category (flag 12),
        // separately from the main ddltesttype. fnSaveGrade reads this list's selection.
        if (ddladdtestCategory.SelectedIndex > 0 && ddladdtestCategory.SelectedValue != "Select")
        {
            ddladdtesttype.Items.Clear();

            DataSet ds = new DataSet();
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(9);
            dbobj.dbManager.AddParameters(0, "@flag", 12, "Input");
            dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
            dbobj.dbManager.AddParameters(2, "@TestCatID", Convert.ToInt32(ddladdtestCategory.SelectedValue), "Input");
            dbobj.dbManager.AddParameters(3, "@TestTypeNm", "temp", "Input");
            dbobj.dbManager.AddParameters(4, "@TestTypeDescription", 0, "Input");
            dbobj.dbManager.AddParameters(5, "@Observation", 0, "Input");
            dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
            dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
            ds = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
            dbobj.dbManager.Close();
            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddladdtesttype.DataSource = ds.Tables[0];
                    ddladdtesttype.DataTextField = "TestTypeNm";
                    ddladdtesttype.DataValueField = "TestTypeId";
                    ddladdtesttype.DataBind();
                    ddladdtesttype.Items.Insert(0, "Select");
                }
                else
                {
                    ddladdtesttype.Items.Insert(0, "Select");
                }
            }
            else
            {
                ddladdtesttype.Items.Insert(0, "Select");
            }

        }
    }
    private void fnSaveGrade()
    {
        string strMsg = string.Empty;
        string conversionMsg = string.Empty;
        try
        {
            // Needs a spec id in ViewState and a real test type in ddladdtesttype. Without them
            // nothing is saved and no message appears, though the buttons are still shown again
            // and the boxes cleared.
            if (Convert.ToString(ViewState["SpecID"]) != "" && ddladdtesttype.SelectedValue != "" && ddladdtesttype.SelectedValue != "Select")
            {
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                // Flag 1 inserts the grade with the typed code and description. @ResultId at index
                // 6 is "1" for a new grade, with its id at index 7 and an operation string at
                // index 8. "2" means the grade already exists.
                dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
                dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"].ToString()), "Input");
                dbobj.dbManager.AddParameters(3, "@TestTypeID", Convert.ToInt32(ddladdtesttype.SelectedValue), "Input");
                dbobj.dbManager.AddParameters(4, "@GradeCode", txtGradeCode.Text, "Input");
                dbobj.dbManager.AddParameters(5, "@GradeDescription", txtGradeDesc.Text, "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbGradeMaster");
                if (dbobj.dbManager.Parameters[6].Value.ToString().Trim() == "1")
                {
                    if (dbobj.dbManager.Parameters[7].Value.ToString().Trim() != "")
                    {
                        newGradeid = Convert.ToInt32(dbobj.dbManager.Parameters[7].Value.ToString().Trim());
                    }
                    if (dbobj.dbManager.Parameters[8].Value.ToString().Trim() != "")
                    {
                        stroperation = dbobj.dbManager.Parameters[8].Value.ToString().Trim();
                    }
                    //Insert for audit log
                    clsFunction objclsFunction = new clsFunction();
                    DateTime myDateTime = System.DateTime.Now;
                    // The audit timestamp is sent as text in the "MM/dd/yy HH:mm" pattern, on the
                    // 24-hour clock. For example, 14:05 on 3 March 2024 becomes "03/03/24 14:05".
                    string sqlFormattedDate = myDateTime.ToString("MM/dd/yy HH:mm");
                    // The audit entry records the session user, the new grade id and the operation
                    // text returned by the insert.
                    objclsFunction.Insert_AuditData(Convert.ToInt32(Session["UserId"]), sqlFormattedDate,
                        Convert.ToInt32(clsFunction.eActionCategory.Grade_Added), newGradeid, stroperation, Convert.ToInt32(clsFunction.eActionComment.Material_Accepted), "Received");
                    pnlNewGrade.Style.Add("display", "none");
                    // Reloading puts the new code in ddlGrade and fills the category and test type
                    // lists for it while txtGradeCode still holds that code.
                    BindGridForSpecification();
                    strMsg = "Record Saved Successfully. ";
                    conversionMsg = "<script language=\"javascript\">" + "alert('" + strMsg + "'); " + "</script>";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", conversionMsg, false);
                }
                else if (dbobj.dbManager.Parameters[6].Value.ToString().Trim() == "2")
                {
                    pnlNewGrade.Style.Add("display", "none");
                    strMsg = "Grade Already Exist! ";
                    conversionMsg = "<script language=\"javascript\">" + "alert('" + strMsg + "');" + "</script>";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", conversionMsg, false);
                }
            }
            // Setting display to "" clears the inline style that hides these buttons. This runs on
            // every path that does not throw, including when the preconditions above fail.
            btnCancel.Style.Add("Display", "");
            btnSaveGrade.Style.Add("Display", "");

        }
        catch (Exception ex)
        {
            string message = "Error While Saving Grade .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            // The grade code and description are cleared whether the save succeeded, found a
            // duplicate or threw.
            txtGradeCode.Text = string.Empty;
            txtGradeDesc.Text = string.Empty;
        }
    }
    protected void btnSaveGrade_Click(object sender, EventArgs e)
    {
        // All checks, messages and rebinding happen in fnSaveGrade.
        fnSaveGrade();
    }
    private void fnSaveTestType()
    {
        string strMsg = string.Empty;
        string conversionMsg = string.Empty;
        // observation is "1" for Yes and "0" otherwise, including when neither radio button is
        // checked.
        string observation = "0";
        if (rdbtnYes.Checked == true)
        {
            observation = "1";
        }
        else if (rdbtnNo.Checked == true)
        {
            observation = "0";
        }
        try
        {
            // The new type is filed under the category chosen in the main ddltestcategory, not the
            // add panel's category list.
            if (ddltestcategory.SelectedValue != "" && ddltestcategory.SelectedValue != "Select")
            {
                dbobj.dbManager.Open();
                dbobj.dbManager.CreateParameters(9);
                // Flag 1 inserts the test type. The results use the same positions as the grade
                // insert: @ResultId at index 6 ("1" new, "2" duplicate), the new id at index 7 and
                // the operation at index 8.
                dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                dbobj.dbManager.AddParameters(1, "@TestTypeId", 0, "Input");
                dbobj.dbManager.AddParameters(2, "@TestCatID", Convert.ToInt32(ddltestcategory.SelectedValue), "Input");
                dbobj.dbManager.AddParameters(3, "@TestTypeNm", txtTestType.Text.Trim(), "Input");
                dbobj.dbManager.AddParameters(4, "@TestTypeDescription", txtDescription.Text.Trim(), "Input");
                dbobj.dbManager.AddParameters(5, "@Observation", Convert.ToInt32(observation), "Input");
                dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbTestTypeMaster");
                if (dbobj.dbManager.Parameters[6].Value.ToString().Trim() == "1")
                {
                    int intTestTypeID = 0;
                    string operation = "";
                    if (dbobj.dbManager.Parameters[7].Value.ToString().Trim() != "")
                    {
                        intTestTypeID = Convert.ToInt32(dbobj.dbManager.Parameters[7].Value.ToString().Trim());
                    }
                    if (dbobj.dbManager.Parameters[8].Value.ToString().Trim() != "")
                    {
                        operation = dbobj.dbManager.Parameters[8].Value.ToString().Trim();
                    }
                    //Insert for audit log
                    clsFunction objclsFunction = new clsFunction();
                    DateTime myDateTime = System.DateTime.Now;
                    string sqlFormattedDate = myDateTime.ToString("MM/dd/yy HH:mm");
                    objclsFunction.Insert_AuditData(Convert.ToInt32(Session["UserId"]), sqlFormattedDate,
                    Convert.ToInt32(clsFunction.eActionCategory.Test_Type_Added), intTestTypeID, operation, Convert.ToInt32(clsFunction.eActionComment.Test_Type_Added), "Test Type Added");

                    // The connection is closed before bindNewTestType, which opens it again for
                    // its own query.
                    dbobj.dbManager.Close();
                    bindNewTestType();
                    // bindNewTestType rebinds ddltesttype for the current category first, so the
                    // new test type id exists as an item before it is selected. Setting
                    // SelectedValue to an id that is not in the list throws, and the catch block
                    // below then shows an error.
                    ddltesttype.SelectedValue = intTestTypeID.ToString();

                    dbobj.dbManager.Open();
                    dbobj.dbManager.CreateParameters(9);
                    // A grade row is then created for the current spec, the new test type and the
                    // code selected in ddlGrade, which attaches the new type to that grade. SpecID
                    // must already be set, because Convert.ToInt32 of "" throws.
                    dbobj.dbManager.AddParameters(0, "@flag", 1, "Input");
                    dbobj.dbManager.AddParameters(1, "@GradeID", "0", "Input");
                    dbobj.dbManager.AddParameters(2, "@SpecID", Convert.ToInt32(ViewState["SpecID"].ToString()), "Input");
                    dbobj.dbManager.AddParameters(3, "@TestTypeID", intTestTypeID, "Input");
                    dbobj.dbManager.AddParameters(4, "@GradeCode", ddlGrade.SelectedValue, "Input");
                    dbobj.dbManager.AddParameters(5, "@GradeDescription", "", "Input");
                    dbobj.dbManager.AddParameters(6, "@ResultId", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(7, "@OutParaID", "inoutparam", "Output", 150);
                    dbobj.dbManager.AddParameters(8, "@OutParaTable", "inoutparam", "Output", 150);
                    dbobj.dbManager.ExecuteNonQuery(CommandType.StoredProcedure, "sp_tbGradeMaster");

                    // Only a "1" from this second insert hides the panel, shows the success alert
                    // and refreshes the grid. Any other result shows nothing, though the test type
                    // itself was already saved.
                    if (dbobj.dbManager.Parameters[6].Value.ToString().Trim() == "1")
                    {
                        if (dbobj.dbManager.Parameters[7].Value.ToString().Trim() != "")
                        {
                            newGradeid = Convert.ToInt32(dbobj.dbManager.Parameters[7].Value.ToString().Trim());
                        }
                        if (dbobj.dbManager.Parameters[8].Value.ToString().Trim() != "")
                        {
                            operation = dbobj.dbManager.Parameters[8].Value.ToString().Trim();
                        }

                        //Insert for audit log
                        myDateTime = System.DateTime.Now;
                        sqlFormattedDate = myDateTime.ToString("MM/dd/yy HH:mm");
                        objclsFunction.Insert_AuditData(Convert.ToInt32(Session["UserId"]), sqlFormattedDate,
                            Convert.ToInt32(clsFunction.eActionCategory.Grade_Added), newGradeid, operation,
                            Convert.ToInt32(clsFunction.eActionComment.Material_Accepted), "TestType Added");

                        pnlNewTestType.Style.Add("display", "none");
                        strMsg = "Record Saved Successfully. ";
                        conversionMsg = "<script language=\"javascript\">" + "alert('" + strMsg + "'); " + "</script>";
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", conversionMsg, false);
                        // BindPara works out the grade through getGradeID using the test type
                        // selected above, so the grid shows paras for the new type.
                        BindPara();
                    }
                }
                else if (dbobj.dbManager.Parameters[6].Value.ToString().Trim() == "2")
                {
                    pnlNewTestType.Style.Add("display", "none");
                    strMsg = "TestType Already Exist! ";
                    conversionMsg = "<script language=\"javascript\">" + "alert('" + strMsg + "');" + "</script>";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", conversionMsg, false);
                }

            }
            btnCancel.Style.Add("Display", "");
            btnSaveTestType.Style.Add("Display", "");

        }
        catch (Exception ex)
        {
            string message = "Error While Saving TestType .";
            string strScript = String.Format("alert('{0}');", message);
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MyScript", strScript, true);
        }
        finally
        {
            // The test type name and description are cleared on every outcome, including a thrown
            // error.
            txtTestType.Text = string.Empty;
            txtDescription.Text = string.Empty;

        }
    }

    protected void btnSaveTestType_Click(object sender, EventArgs e)
    {
        // All checks, messages and rebinding happen in fnSaveTestType.
        fnSaveTestType();
    }
}
