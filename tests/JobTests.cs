/*
 * Starts the site with start.sh as an xUnit class fixture and kills it after the tests. Each
 * Visitor keeps its own cookies, so each instance is one session. Posts replay the view state and
 * event validation from the last page so the postback is accepted. Tests check session counting,
 * per-session click counting and text-change detection against the page's leading text.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

// Serves the site with the README's start script while the tests run.
public class Site : IDisposable
{
    public const string Url = "http://127.0.0.1:8080/WebForm1.aspx";
    /// <summary>
    /// Climbs four folders from the test build output to find the script.
    /// </summary>
    readonly Process server = Process.Start("bash", Path.Combine(AppContext.BaseDirectory, "../../../../start.sh"));

    public Site()
    {
        // Retries once a second; the exception filter lets the 121st failure escape and fail
        // fixture setup.
        for (var i = 0; ; i++)
            try { new HttpClient().GetAsync(Url).Result.EnsureSuccessStatusCode(); return; }
            catch when (i < 120) { Thread.Sleep(1000); }
    }

    /// <summary>
    /// Passing true kills the whole process tree, including whatever the script started.
    /// </summary>
    public void Dispose() => server.Kill(true);
}

// A visitor with its own cookies, posting back the page it last got.
class Visitor
{
    readonly HttpClient http = new HttpClient();
    string page = "";

    public string Get() => page = http.GetStringAsync(Site.Url).Result;

    public string Post(string text, bool click = false)
    {
        var fields = new Dictionary<string, string> { ["TextBox1"] = text };
        foreach (var name in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
            fields[name] = Regex.Match(page, $"id=\"{name}\" value=\"([^\"]*)\"").Groups[1].Value;
        // Button1 is sent only when clicking; otherwise the post is a plain postback.
        if (click) fields["Button1"] = "Button1";
        return page = http.PostAsync(Site.Url, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
    }
}

public class JobTests : IClassFixture<Site>
{
    [Fact]
    public void SessionsAreCounted()
    {
        var first = new Visitor();
        var count = Regex.Match(first.Get(), "^Number of applications: 1<br>Number of sessions: (\\d+)<br>");
        Assert.True(count.Success);
        var next = int.Parse(count.Groups[1].Value) + 1;
        Assert.StartsWith($"Number of applications: 1<br>Number of sessions: {next}<br>", new Visitor().Get());
        // A repeat request in an existing session shows no counters.
        Assert.DoesNotContain("Number of", first.Get());
        // Sessions that start at once are each counted.
        for (var i = 0; i < 5; i++)
            Task.WaitAll(Enumerable.Range(0, 200).Select(_ => new HttpClient().GetStringAsync(Site.Url)).ToArray());
        // Each cookieless HttpClient starts a session, so 5×200 = 1000 sessions plus this visitor
        // gives next + 1001.
        Assert.Contains($"sessions: {next + 1001}<", new Visitor().Get());
    }

    [Fact]
    public void ClicksAreCountedPerSession()
    {
        var visitor = new Visitor();
        visitor.Get();
        Assert.StartsWith("Number of clicks: 1<", visitor.Post("", true));
        Assert.StartsWith("Number of clicks: 2<", visitor.Post("", true));
        var other = new Visitor();
        other.Get();
        Assert.StartsWith("Number of clicks: 1<", other.Post("", true));
    }

    [Fact]
    public void ChangedTextIsNoticed()
    {
        var visitor = new Visitor();
        visitor.Get();
        Assert.DoesNotContain("Text has changed!", visitor.Post(""));
        Assert.StartsWith("Text has changed!<br>", visitor.Post("new"));
        Assert.DoesNotContain("Text has changed!", visitor.Post("new"));
    }
}
