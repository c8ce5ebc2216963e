/*
 * Drives the site through one HttpClient per instance, whose cookie container keeps the sign-in
 * session. Every response goes through Read, which keeps the page HTML and the final address. Post
 * rebuilds the form from that HTML with Fields, lays the given values over it and sets
 * __EVENTTARGET and __EVENTARGUMENT as __doPostBack does; Change, Click, Link and Open all post
 * through it. The reading helpers parse the last HTML with regular expressions that expect
 * double-quoted attributes, and Db opens a new MySqlConnection for each call.
 */
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

namespace ElementDetails.Tests;

// Drives the running site as a browser does: keeps the cookie and posts back every field of the form.
public class Site
{
    /// <summary>
    /// The trailing slash keeps relative paths such as "frmLogin.aspx" under the base path when the
    /// Uri is combined.
    /// </summary>
    public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
    public string Html = "";
    public Uri Address;

    public void Get(string path) => Read(client.GetAsync(path).Result);

    void Read(HttpResponseMessage response)
    {
        Html = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, Html);
        // After a redirect the response's request is the last one sent, so Address is the page
        // actually reached.
        Address = response.RequestMessage.RequestUri;
    }

    public void Post(string target = "", string argument = "", Dictionary<string, string> values = null, string page = "frmElementDetails.aspx")
    {
        var form = Fields();
        foreach (var v in values ?? new()) form[v.Key] = v.Value;
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        Read(client.PostAsync(page, new FormUrlEncodedContent(form)).Result);
    }

    public void SignIn()
    {
        Get("frmLogin.aspx");
        Post(values: new() { ["txtUserId"] = "7", ["txtUserRole"] = "Admin", ["btnLogin"] = "Sign in" }, page: "frmLogin.aspx");
    }

    // A change of an AutoPostBack list or text box.
    public void Change(string name, string value, Dictionary<string, string> values = null)
    {
        values ??= new();
        // The caller's dictionary is changed; an AutoPostBack control posts its own name as the
        // event target.
        values[name] = value;
        Post(name, "", values);
    }

    public void Click(string button, Dictionary<string, string> values = null)
    {
        values ??= new();
        // A submit button is posted by its name with any value and no event target; Name turns
        // "btnSaveGrade" into its full posted name.
        values[Name(button)] = "x";
        Post("", "", values);
    }

    // The n-th grid link with this text, as its href posts back.
    public void Link(string text, int n = 0, Dictionary<string, string> values = null)
    {
        // The quotes in the href appear as &#39;, and the groups are the event target and
        // argument; n counts links with this text in page order.
        var links = Regex.Matches(Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\)"">" + text + "</a>");
        Post(links[n].Groups[1].Value, links[n].Groups[2].Value, values);
    }

    // The posted name of the enabled input whose name ends with $id or is id.
    public string Name(string id) => Inputs().First(a => !a.ContainsKey("disabled") && (a["name"] == id || a["name"].EndsWith("$" + id)))["name"];

    /// <summary>
    /// Each input's double-quoted attributes become a dictionary of decoded values, and inputs
    /// without a name are dropped.
    /// </summary>
    IEnumerable<Dictionary<string, string>> Inputs() =>
        Regex.Matches(Html, "<input([^>]*)>").Select(m => Regex.Matches(m.Groups[1].Value, @"(\w+)=""([^""]*)""")
            .ToDictionary(a => a.Groups[1].Value, a => WebUtility.HtmlDecode(a.Groups[2].Value))).Where(a => a.ContainsKey("name"));

    Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (var a in Inputs().Where(a => !a.ContainsKey("disabled")))
        {
            var type = a.GetValueOrDefault("type", "text");
            // && binds tighter than ||, so buttons are always skipped, while checkboxes and radios
            // are skipped only when unchecked.
            if (type is "submit" or "button" || type is "checkbox" or "radio" && !a.ContainsKey("checked")) continue;
            // A checked box with no value attribute posts "on", as a browser does.
            form[a["name"]] = a.GetValueOrDefault("value", type is "checkbox" or "radio" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, @"<select name=""([^""]*)""([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[3].Value, @"<option( selected=""selected"")? value=""([^""]*)""");
            // A select posts its selected option, or its first option when none is marked; a
            // select with no options posts nothing.
            var chosen = options.FirstOrDefault(o => o.Groups[1].Success) ?? options.FirstOrDefault();
            if (!m.Groups[2].Value.Contains("disabled") && chosen != null) form[m.Groups[1].Value] = WebUtility.HtmlDecode(chosen.Groups[2].Value);
        }
        return form;
    }

    Match Select(string name) => Regex.Match(Html, @"<select name=""" + Regex.Escape(name) + @"""([^>]*)>(.*?)</select>", RegexOptions.Singleline);
    public List<string> Options(string name) =>
        Regex.Matches(Select(name).Groups[2].Value, "<option[^>]*>([^<]*)</option>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
    public string Selected(string name) => Regex.Match(Select(name).Groups[2].Value, @"selected=""selected""[^>]*>([^<]*)<").Groups[1].Value;
    /// <summary>
    /// Searches the whole page, so it returns the value of the first option with this text in any
    /// list.
    /// </summary>
    public string Value(string text) => Regex.Match(Html, @"<option[^>]*value=""([^""]*)"">" + Regex.Escape(text) + "</option>").Groups[1].Value;
    public bool Enabled(string name) => !Select(name).Groups[1].Value.Contains("disabled");
    public List<string> Alerts() => Regex.Matches(Html, @"alert\('([^']*)'").Select(m => m.Groups[1].Value.Trim()).ToList();

    // The grid's rows below its header, each as the texts and input values of its cells 1-3.
    public List<string> Grid() => Regex.Matches(Regex.Match(Html, @"id=""gridPara"".*?</table>", RegexOptions.Singleline).Value, "<tr>(.*?)</tr>", RegexOptions.Singleline)
        .Skip(1).Select(r => string.Join(" ", Regex.Matches(r.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline).Skip(1).Take(3)
            .Select(c => Regex.Replace(Regex.Replace(c.Groups[1].Value, @"<input[^>]*value=""([^""]*)""[^>]*>", "[$1]"), "<[^>]*>", "").Trim()))).ToList();

    // Signs in, picks the specification as the autocomplete does and chooses what is given.
    public static Site Open(string spec, string grade = null, string category = null, string testType = null)
    {
        var site = new Site();
        site.SignIn();
        // hdnSpecid is posted with the SpecID read from the database, the id that the autocomplete
        // item carries.
        site.Change("txtSpecification", spec, new() { ["hdnSpecid"] = Db.Scalar("SELECT SpecID FROM tbSpecification WHERE SpecNm = @p0", spec).ToString() });
        if (grade != null) site.Change("ddlGrade", grade);
        // The category and test type lists post ids, so the text is turned into its option value
        // first.
        if (category != null) site.Change("ddltestcategory", site.Value(category));
        if (testType != null) site.Change("ddltesttype", site.Value(testType));
        return site;
    }
}

// Parameterised SQL for setting up and reading back what the site stored; an INSERT gives its new id.
public static class Db
{
    static readonly string Connection = Environment.GetEnvironmentVariable("DB_CONNECTION") ?? "Server=127.0.0.1;Database=labmaster;User ID=labmaster;Password=labmaster";

    public static object Scalar(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(Connection);
        connection.Open();
        // For an INSERT, which returns no rows, the first result read is LAST_INSERT_ID, the new
        // id; for a SELECT it is the SELECT's first column, and an empty SELECT gives null.
        using var command = new MySqlCommand(sql + "; SELECT LAST_INSERT_ID()", connection);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        using var reader = command.ExecuteReader();
        return reader.Read() ? reader.GetValue(0) : null;
    }

    public static string TestType(int category, string name)
    {
        Scalar("INSERT INTO tbTestTypeMaster (TestCatID, TestTypeNm) VALUES (@p0, @p1)", category, name);
        return name;
    }

    /// <summary>
    /// Inserts a row for each specification and test type matching the names and returns the id
    /// from LAST_INSERT_ID as an int.
    /// </summary>
    public static int Grade(string spec, string testType, string code) => Convert.ToInt32(Db.Scalar(
        "INSERT INTO tbGradeMaster (SpecID, TestTypeID, GradeCode) SELECT s.SpecID, t.TestTypeId, @p2 FROM tbSpecification s, tbTestTypeMaster t WHERE s.SpecNm = @p0 AND t.TestTypeNm = @p1",
        spec, testType, code));

    public static void Para(string testType, string name, int gradeId, decimal min, decimal max)
    {
        // paraId is the new parameter's id, which the value row then uses together with SetDefault
        // 0.
        var paraId = Scalar("INSERT INTO tbTestParaMaster (ParaNm, TestTypeID) SELECT @p1, t.TestTypeId FROM tbTestTypeMaster t WHERE t.TestTypeNm = @p0", testType, name);
        Scalar("INSERT INTO tbElementDetails (ParaID, GradeID, MinValue, `MaxValue`, SetDefault) VALUES (@p0, @p1, @p2, @p3, 0)", paraId, gradeId, min, max);
    }
}
