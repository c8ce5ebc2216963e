/*
 * Checks frmElementDetails end to end against the running site. Each test seeds rows through Db,
 * then opens the page with Site.Open (sign-in, specification, then grade, category and test type
 * as given). It drives postbacks and asserts on list options, grid rows, alert texts and rows read
 * back with Db. Every Site is its own cookie session, so a test that opens a second Site starts
 * again from sign-in.
 */
using Xunit;

namespace ElementDetails.Tests;

// Each test makes its own grade codes, test types and parameters, so the seed rows stay as they are
// and a grid shows only the parameters of its own test.
public class ElementDetailsTests
{
    /// <summary>
    /// Appends the first six hex digits of a hyphen-free GUID, so "G" becomes something like
    /// "G3f9a1c" and names rarely clash across runs.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void SignInGate_ThenListsAreFilled()
    {
        var site = new Site();
        site.Get("frmElementDetails.aspx");
        // HttpClient follows the redirect, so Address is the login page when no one has signed in.
        Assert.EndsWith("/frmLogin.aspx", site.Address.AbsolutePath);

        site.SignIn();
        Assert.EndsWith("/frmElementDetails.aspx", site.Address.AbsolutePath);
        foreach (var list in new[] { "ddltestcategory", "ddladdtestCategory" })
            Assert.Equal(new[] { "Select", "Chemical", "Mechanical" }, site.Options(list).Take(3));
        foreach (var list in new[] { "ddltesttype", "ddladdtesttype" })
            Assert.Contains("Spectro Analysis", site.Options(list));
        Assert.False(site.Enabled("ddlGrade"));
    }

    [Fact]
    public void AutocompleteListsMatchingSpecifications_AndPickFillsGrades()
    {
        var client = new HttpClient { BaseAddress = new Uri(Site.Url) };
        // Posts a JSON body as the autocomplete script does; the answer wraps the array in "d",
        // and each item is itself a JSON string.
        string Ask(string prefix, int count) => client.PostAsync("SpecificationService.asmx/GetSpecificationList",
            new StringContent($"{{\"prefixText\":\"{prefix}\",\"count\":{count}}}", System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        var answer = Ask("ASTM", 10);
        // Because the items are JSON inside JSON, the pair {"First":"ASTM A36","Second":"1"}
        // appears with escaped quotes in the raw answer.
        Assert.Contains("\\\"First\\\":\\\"ASTM A36\\\",\\\"Second\\\":\\\"1\\\"", answer);
        Assert.Contains("ASTM A106", answer);
        Assert.DoesNotContain("IS 2062", answer);
        // With count 1 a single item comes back, and the test expects it not to be ASTM A36.
        Assert.DoesNotContain("ASTM A36", Ask("ASTM", 1));

        string code = Unique("G");
        Db.Grade("IS 2062", "Tensile", code);
        var site = Site.Open("IS 2062");
        Assert.Contains(code, site.Options("ddlGrade"));
        Assert.True(site.Enabled("ddlGrade"));
        Assert.DoesNotContain(code, Site.Open("ASTM A36").Options("ddlGrade"));

        var typed = new Site();
        typed.SignIn();
        // Only the text is changed here, without the hdnSpecid value that Open posts, and the
        // grade list is expected to hold just Select.
        typed.Change("txtSpecification", "IS 2062");
        Assert.Equal(new[] { "Select" }, typed.Options("ddlGrade"));
    }

    [Fact]
    public void ChoosingGrade_ListsLinkedCategoriesAndTestTypes()
    {
        string code = Unique("G");
        Db.Grade("ASTM A36", "Tensile", code);
        // The same code with two test types makes two tbGradeMaster rows, so choosing the grade
        // lists both categories and both types.
        Db.Grade("ASTM A36", "Spectro Analysis", code);
        var site = Site.Open("ASTM A36", code);
        Assert.Equal(new[] { "Select", "Chemical", "Mechanical" }, site.Options("ddltestcategory"));
        Assert.Equal(new[] { "Select", "Spectro Analysis", "Tensile" }, site.Options("ddltesttype"));

        site.Change("ddlGrade", "Select");
        Assert.False(site.Enabled("ddltestcategory"));
        Assert.False(site.Enabled("ddltesttype"));
    }

    [Fact]
    public void ChoosingCategory_ListsItsTestTypes_OnPageAndInPopup()
    {
        string code = Unique("G");
        Db.Grade("ASTM A36", "Tensile", code);
        var site = Site.Open("ASTM A36", code, "Mechanical");
        Assert.Contains("Impact", site.Options("ddltesttype"));
        Assert.DoesNotContain("Spectro Analysis", site.Options("ddltesttype"));

        // The popup's own category list is changed; its type list then shows only Chemical test
        // types.
        site.Change("ddladdtestCategory", site.Value("Chemical"));
        Assert.Contains("Spectro Analysis", site.Options("ddladdtesttype"));
        Assert.DoesNotContain("Tensile", site.Options("ddladdtesttype"));
    }

    [Fact]
    public void ChoosingTestType_ShowsGradeParameters_OrNoParaRow()
    {
        // Both test types are made in category 1, which this test chooses as Chemical; empty gets
        // a grade row but no parameter.
        string code = Unique("G"), name = Unique("C"), type = Db.TestType(1, Unique("T")), empty = Db.TestType(1, Unique("T"));
        Db.Para(type, name, Db.Grade("ASTM A106", type, code), 0.1m, 0.25m);
        Db.Grade("ASTM A106", empty, code);
        var site = Site.Open("ASTM A106", code, "Chemical", type);
        // Each grid row joins name, min and max; 0.1m shows as 0.10.
        Assert.Equal(new[] { $"{name} 0.10 0.25" }, site.Grid());

        site.Change("ddltesttype", site.Value(empty));
        Assert.Equal(new[] { "No Para 0 0" }, site.Grid());
    }

    [Fact]
    public void SaveGrade_SelectsIt_WritesAudit_AndRefusesRepeat()
    {
        string code = Unique("G");
        var site = Site.Open("ASTM A106");
        var grade = new Dictionary<string, string> { ["txtGradeCode"] = code, ["txtGradeDesc"] = "new", ["ddladdtesttype"] = site.Value("Impact") };
        // new(grade) hands Click a copy, since Click adds the button to the dictionary it gets and
        // grade is posted again below.
        site.Click("btnSaveGrade", new(grade));
        Assert.Equal(new[] { "Record Saved Successfully." }, site.Alerts());
        Assert.Equal(code, site.Selected("ddlGrade"));
        Assert.Equal(new[] { "Select", "Impact" }, site.Options("ddltesttype"));

        var gradeId = Db.Scalar("SELECT GradeID FROM tbGradeMaster WHERE GradeCode = @p0", code);
        var date = (string)Db.Scalar("SELECT ActionDate FROM tbAuditData WHERE ActionCategory = 1 AND RecordId = @p0 AND UserId = 7", gradeId);
        // The stored text has only minutes, so a save at 10:31:45 is kept as 10:31; the difference
        // is then zero or more, and the two-minute bound leaves room for a slow run.
        var stored = DateTime.ParseExact(date, "MM/dd/yy HH:mm", null);
        Assert.InRange(DateTime.Now - stored, TimeSpan.Zero, TimeSpan.FromMinutes(2));

        site.Click("btnSaveGrade", new(grade));
        Assert.Equal(new[] { "Grade Already Exist!" }, site.Alerts());
    }

    [Fact]
    public void SaveTestType_SelectsIt_LinksItToGrade_AndRefusesRepeat()
    {
        string code = Unique("G"), name = Unique("Hardness ");
        Db.Grade("IS 2062", "Tensile", code);
        var site = Site.Open("IS 2062", code, "Mechanical");
        var testType = new Dictionary<string, string> { ["txtTestType"] = name, ["txtDescription"] = "new" };
        site.Click("btnSaveTestType", new(testType));
        Assert.Equal(new[] { "Record Saved Successfully." }, site.Alerts());
        Assert.Equal(name, site.Selected("ddltesttype"));

        var testTypeId = Db.Scalar("SELECT TestTypeId FROM tbTestTypeMaster WHERE TestTypeNm = @p0 AND TestCatID = 2", name);
        // Saving the test type under a chosen grade also adds a grade row with the same code under
        // IS 2062 that points to the new type, and both saves are audited.
        var gradeId = Db.Scalar("SELECT g.GradeID FROM tbGradeMaster g JOIN tbSpecification s ON s.SpecID = g.SpecID WHERE s.SpecNm = 'IS 2062' AND g.GradeCode = @p0 AND g.TestTypeID = @p1", code, testTypeId);
        Assert.NotNull(Db.Scalar("SELECT AuditID FROM tbAuditData WHERE ActionCategory = 2 AND RecordId = @p0", testTypeId));
        Assert.NotNull(Db.Scalar("SELECT AuditID FROM tbAuditData WHERE ActionCategory = 1 AND RecordId = @p0", gradeId));

        site.Click("btnSaveTestType", new(testType));
        Assert.Equal(new[] { "TestType Already Exist!" }, site.Alerts());

        // Only txtTestType is overridden; a 151-character name ends in the error alert.
        site.Click("btnSaveTestType", new() { ["txtTestType"] = new string('x', 151) });
        Assert.Equal(new[] { "Error While Saving TestType ." }, site.Alerts());
    }

    [Fact]
    public void AddParameter_Inserts_RefusesEmptyAndRepeatedName()
    {
        string code = Unique("G"), name = Unique("Mn"), type = Db.TestType(1, Unique("T"));
        Db.Grade("ASTM A36", type, code);
        var site = Site.Open("ASTM A36", code, "Chemical", type);
        // btnAdd shows an editable placeholder row; Grid brackets input values, so its cells read
        // as [No Para] [0] [0].
        site.Click("btnAdd");
        Assert.Equal(new[] { "[No Para] [0] [0]" }, site.Grid());

        var row = new Dictionary<string, string> { [site.Name("txtpara")] = "", [site.Name("txtminval")] = "0.6", [site.Name("txtmaxval")] = "0.9" };
        site.Link("Insert", 0, row);
        Assert.Equal(new[] { "Enter Para Name" }, site.Alerts());

        row[site.Name("txtpara")] = name;
        row[site.Name("chkdefault")] = "on";
        // chkdefault "on" is what a browser posts for a ticked box, and the row then renders a
        // checked box.
        site.Link("Insert", 0, row);
        Assert.Equal(new[] { $"{name} 0.60 0.90" }, site.Grid());
        Assert.Contains("checked=\"checked\"", site.Html);

        site.Click("btnAdd");
        // This Insert posts the new row with the values it was rendered with.
        site.Link("Insert");
        Assert.Equal(new[] { "Para Name Already Exist" }, site.Alerts());
    }

    [Fact]
    public void EditParameter_UpdatesMinMaxDefault_CancelKeepsThem()
    {
        string code = Unique("G"), first = Unique("P"), second = Unique("Q"), type = Db.TestType(2, Unique("T"));
        int gradeId = Db.Grade("ASTM A106", type, code);
        Db.Para(type, first, gradeId, 1, 2);
        Db.Para(type, second, gradeId, 3, 4);
        var site = Site.Open("ASTM A106", code, "Mechanical", type);
        // Index 1 is the Edit link of the second row; while it is edited, that row shows inputs
        // and the only Update link.
        site.Link("Edit", 1);
        Assert.Equal($"[{second}] [3.00] [4.00]", site.Grid()[1]);

        site.Link("Update", 0, new() { [site.Name("txtminval")] = "3.5", [site.Name("txtmaxval")] = "", [site.Name("chkdefault")] = "on" });
        // An empty max is shown as 0.00, and the ticked box sets SetDefault to 1.
        Assert.Equal(new[] { $"{first} 1.00 2.00", $"{second} 3.50 0.00" }, site.Grid());
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT e.SetDefault FROM tbElementDetails e WHERE e.GradeID = @p0 AND e.MinValue = 3.5", gradeId)));

        site.Link("Edit", 0);
        site.Link("Cancel", 0, new() { [site.Name("txtminval")] = "9" });
        Assert.Equal(new[] { $"{first} 1.00 2.00", $"{second} 3.50 0.00" }, site.Grid());

        string other = Unique("G");
        Db.Grade("ASTM A106", type, other);
        site = Site.Open("ASTM A106", other, "Mechanical", type);
        // A grade without its own values lists the test type's parameters with empty min and max,
        // leaving two spaces after each name.
        Assert.Equal(new[] { $"{first}  ", $"{second}  " }, site.Grid());
        site.Link("Edit", 0);
        site.Link("Update", 0, new() { [site.Name("txtminval")] = "5", [site.Name("txtmaxval")] = "6" });
        Assert.Equal(new[] { $"{first} 5.00 6.00", $"{second}  " }, site.Grid());
        // Values belong to a grade: the first grade still shows 1.00 and 2.00.
        Assert.Equal($"{first} 1.00 2.00", Site.Open("ASTM A106", code, "Mechanical", type).Grid()[0]);
    }

    [Fact]
    public void DeleteParameter_RemovesIt_RefusesUsedOnesAndPlaceholder()
    {
        string code = Unique("G"), other = Unique("G"), used = Unique("U"), type = Db.TestType(2, Unique("T"));
        Db.Para(type, Unique("F"), Db.Grade("ASTM A36", type, code), 3, 4);
        Db.Grade("ASTM A36", type, other);
        var site = Site.Open("ASTM A36", code, "Mechanical", type);
        // The delete cell asks for confirmation in the browser, but Link posts the link directly
        // without it.
        Assert.Contains("onclick=\"javascript:return confirm(&#39;Are you sure about deleting Para ?&#39;);\"><a", site.Html);
        site.Link("Delete", 0);
        Assert.Equal(new[] { "Para Deleted Successfully." }, site.Alerts());
        Assert.Equal(new[] { "No Para 0 0" }, site.Grid());

        site.Click("btnAdd");
        site.Link("Cancel");
        site.Link("Delete", 0);
        Assert.Equal(new[] { "You Can Not Delete This Row ." }, site.Alerts());

        site.Click("btnAdd");
        site.Link("Insert", 0, new() { [site.Name("txtpara")] = used, [site.Name("txtminval")] = "1" });
        site = Site.Open("ASTM A36", other, "Mechanical", type);
        site.Link("Edit", 0);
        // Updating the new parameter under the other grade gives it a value row there, and its
        // delete is then refused.
        site.Link("Update", 0, new() { [site.Name("txtminval")] = "2" });
        site.Link("Delete", 0);
        Assert.Equal(new[] { "You Can Not Delete Para Because It is Used ." }, site.Alerts());
        Assert.Equal(new[] { $"{used} 2.00 0.00" }, site.Grid());
    }
}
