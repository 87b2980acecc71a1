/*
 * Integration tests that run against a live server at the shared base address, fetching User.aspx
 * and posting its forms back over HTTP. Get and Post return page HTML. Add fills the save form,
 * and Id finds a row's checkbox value by user name. NewName gives each test fresh names, so rows
 * left by earlier runs don't match. Each post carries the hidden state of the page it is given,
 * which lets a test resend an old page as a refreshed browser would.
 */
using System.Text.RegularExpressions;
using Xunit;

// Drives User.aspx on the site that start.sh serves, posting its form as a browser does.
public class UserTests
{
    static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    static string Get() => Http.GetStringAsync("User.aspx").Result;

    // Posts back the page's hidden fields, with the button as __EVENTTARGET, and the given fields.
    static string Post(string page, string button, params (string, string)[] fields)
    {
        // Only inputs whose name starts with __ and that are written as name, id, value are picked
        // up. Repeated names in fields, such as several chkSelect, stay as separate form pairs.
        var form = Regex.Matches(page, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value)).Where(f => f.Item1 != "__EVENTTARGET")
            .Append(("__EVENTTARGET", button)).Concat(fields).Select(f => KeyValuePair.Create(f.Item1, f.Item2));
        return Http.PostAsync("User.aspx", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    static string Add(string page, string name) =>
        Post(page, "lbtnSave", ("txtName", name), ("txtEmail", name + "@example.com"), ("hdnType", "add"));

    /// <summary>
    /// This captures the digits closing the value attribute just before the cell that holds exactly
    /// name. For example, value="7" /&gt;&lt;/td&gt;&lt;td&gt;name&lt; gives 7. The email cell
    /// doesn't match because @ follows the name there, and no match gives an empty string.
    /// </summary>
    static string Id(string page, string name) => Regex.Match(page, "(\\d+)\" /></td>\\s*<td>" + name + "<").Groups[1].Value;

    static string NewName() => "u" + Guid.NewGuid().ToString("N");

    [Fact]
    public void AddShowsTheUserInTheList()
    {
        string name = NewName();
        Assert.Contains("alert('添加成功！')", Add(Get(), name));
        Assert.Contains("<td>" + name + "@example.com</td>", Get());
    }

    [Fact]
    public void EditChangesTheRow()
    {
        string name = NewName(), renamed = NewName();
        string page = Add(Get(), name);
        page = Post(page, "lbtnSave", ("txtName", renamed), ("txtEmail", "e@example.com"), ("hdnType", "edit"), ("hdnUserId", Id(page, name)));
        Assert.Contains("alert('修改成功！')", page);
        Assert.DoesNotContain(name, page);
        Assert.Contains("<td>" + renamed + "</td>", Get());
    }

    [Fact]
    public void DeleteRemovesTickedUsersOnly()
    {
        string first = NewName(), second = NewName();
        string page = Post(Add(Add(Get(), first), second), "lbtnDel");
        Assert.Contains("alert('请选择要删除的选项!')", page);
        Assert.Contains(first, Get());
        Post(Get(), "lbtnDel", ("chkSelect", Id(page, first)));
        // This resends a stale page after first was already deleted, so the test expects one
        // success alert and one failure alert.
        page = Post(page, "lbtnDel", ("chkSelect", Id(page, second)), ("chkSelect", Id(page, first)));
        Assert.Contains("alert('删除成功!')", page);
        Assert.Contains("alert('删除失败!')", page);
        string list = Get();
        Assert.DoesNotContain(first, list);
        Assert.DoesNotContain(second, list);
    }

    [Fact]
    public void RefreshAfterSaveOrDeleteRepeatsNothing()
    {
        string name = NewName(), page = Get();
        Add(page, name);
        // Posting the same page again replays it like a refresh. The reply must show no alert and
        // only one row.
        page = Add(page, name);
        Assert.DoesNotContain("alert(", page);
        Assert.Single(Regex.Matches(page, "<td>" + name + "</td>"));
        var tick = ("chkSelect", Id(page, name));
        Post(page, "lbtnDel", tick);
        Assert.DoesNotContain("alert(", Post(page, "lbtnDel", tick));
    }
}
