/*
 * Drives the AlleFen portal over HTTP the way a browser would, checking login, the admin panel and
 * the adding of users, roles and tabs. PortalFixture makes sure a portal answers on Root before
 * the tests run. If none does, it starts one with the start script and stops it afterwards.
 * PortalClient keeps cookies and the last page, and builds WebForms post-backs from that page's
 * inputs, selects and form action. Each Post must therefore follow a request that returned the
 * form. The database is never cleaned here, so created ids carry a time-based stamp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Portal
{
    /// <summary>
    /// The AlleFen portal as 005_AlleFenPortalWebUIControls/portal/start.sh serves it on 127.0.0.1
    /// (PORTAL_PORT, default 8085). Started here with that script when nothing answers, and then stopped.
    /// </summary>
    public class PortalFixture : IDisposable
    {
        /// <summary>
        /// PORTAL_PORT overrides the port. The trailing slash lets relative paths such as
        /// Default.aspx resolve under it.
        /// </summary>
        public static readonly string Root = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORTAL_PORT") ?? "8085") + "/";
        /// <summary>
        /// True only when this fixture ran start.sh, so a portal that was already running is left
        /// up.
        /// </summary>
        private readonly bool started;

        public PortalFixture()
        {
            // A WebException, whether nothing answers or the page returns an error status, is
            // taken to mean no portal is running.
            try { new PortalClient().Get("Default.aspx"); }
            catch (WebException) { Script("start.sh"); started = true; }
        }

        public void Dispose()
        {
            if (started) Script("stop.sh");
        }

        private static void Script(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until a parent holds the portal project.
            // TrimEnd('/') makes GetDirectoryName step to the parent instead of only dropping a
            // trailing slash.
            while (!Directory.Exists(Path.Combine(dir, "005_AlleFenPortalWebUIControls")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            // Runs the script under sh and waits for it; a non-zero exit fails the assertion.
            Process p = Process.Start(new ProcessStartInfo("sh", Path.Combine(dir, "005_AlleFenPortalWebUIControls/portal/" + name)) { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }
    }

    /// <summary>A browser: cookies, the last page, and WebForms post-backs of its form.</summary>
    public class PortalClient
    {
        /// <summary>
        /// Shared by every request of this client, so a login's session cookie carries over to
        /// later pages. Each new PortalClient is a separate visitor.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// Html and Url hold the last response's body and final address. Post reads its form from
        /// Html and resolves the action against Url.
        /// </summary>
        public string Html;
        public Uri Url;

        public string Get(string path)
        {
            return Send(new Uri(new Uri(PortalFixture.Root), path), null);
        }

        /// <summary>Posts the page's form back with the given fields (by id suffix) and a click on a button
        /// (by id suffix) or an __EVENTTARGET (link or auto-postback list).</summary>
        public string Post(IDictionary<string, string> values, string button = null, string target = null)
        {
            var form = new Dictionary<string, string>();
            // Hidden and text inputs, view state included, are sent as found, and a missing value
            // becomes an empty string. Submit inputs are skipped so that only the clicked button
            // is posted.
            foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
            {
                string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
                if (name != null && type != "submit") form[name] = Attr(m.Value, "value") ?? "";
            }
            // A select sends its selected option, or the first option when none is marked. The
            // patterns expect name first and, on options, selected before value.
            foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (o.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(o.Groups[1].Value);
            }
            // Given keys are resolved by suffix through Name, so a full prefixed name also works.
            // These keys override the page's values.
            foreach (var v in values) form[Name(v.Key)] = v.Value;
            // The button goes as its name with value "x", the way a browser sends the submit
            // button that was clicked.
            if (button != null) form[Name(button)] = "x";
            if (target != null) form["__EVENTTARGET"] = target;
            var body = new StringBuilder();
            // Builds a form-urlencoded body; the trailing '&' leaves an empty last pair.
            foreach (var f in form) body.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value)).Append('&');
            // The action is HTML-decoded, for &amp; in its query, and resolved against the current
            // address, so a relative action posts back to the same page.
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
            return Send(new Uri(Url, action), body.ToString());
        }

        /// <summary>The full name of the one control whose name ends with the suffix (the last, if several).</summary>
        public string Name(string suffix)
        {
            // The suffix is escaped so that $ matches literally. If an id occurs in several naming
            // containers, the last match wins, and a missing control fails the test with its
            // suffix.
            MatchCollection m = Regex.Matches(Html, "name=\"([^\"]*" + Regex.Escape(suffix) + ")\"");
            Assert.True(m.Count > 0, "no control " + suffix);
            return m[m.Count - 1].Groups[1].Value;
        }

        /// <summary>The naming-container prefix of a control, to reach its siblings.</summary>
        public string Prefix(string id)
        {
            string name = Name(id);
            // Example: if Name("txtFirstName") is a$b$txtFirstName, the prefix is a$b$.
            return name.Substring(0, name.Length - id.Length);
        }

        /// <summary>The texts of the repeater labels whose id ends with the pattern (a regular expression).</summary>
        public List<string> Labels(string pattern)
        {
            var texts = new List<string>();
            // The pattern is used as a regular expression, not escaped. It must be followed by _
            // and the digits that repeaters append to item ids, and the texts are HTML-decoded.
            foreach (Match m in Regex.Matches(Html, "<span id=\"[^\"]*" + pattern + "_\\d+\">([^<]*)</span>"))
                texts.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            return texts;
        }

        public bool AdminPanelShown
        {
            // The panel counts as shown when its add button's post-back name appears anywhere in
            // the page.
            get { return Html.Contains("CtlControlPanel$btnAdd"); }
        }

        public void Login(string user, string password)
        {
            // Loads the page first, so Post has the login form and its hidden fields to send.
            Get("Default.aspx");
            Post(new Dictionary<string, string> { { "txtUserId", user }, { "txtPassword", password } }, "btnLogin");
        }

        private static string Attr(string tag, string name)
        {
            // The leading space keeps a match from starting inside a longer attribute name that
            // ends with the requested one. Returns null when the attribute is absent.
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private string Send(Uri url, string body)
        {
            // Cookies are attached to every request. A non-null body makes it a UTF-8 form POST,
            // and a null body makes it a GET.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            // GetResponse throws WebException on an error status, which PortalFixture relies on.
            // Redirects are followed, so ResponseUri is where the page ended up.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Url = response.ResponseUri;
                Html = reader.ReadToEnd();
            }
            return Html;
        }
    }

    public class PortalTests : IClassFixture<PortalFixture>
    {
        private readonly PortalClient admin = new PortalClient();
        /// <summary>
        /// The tick count without its first eight digits keeps the fast-changing tail, so new ids
        /// differ from those of earlier runs against the same database.
        /// </summary>
        private readonly string stamp = DateTime.Now.Ticks.ToString().Substring(8);

        private void AddUser(string id, string password)
        {
            // The edit page without an Id shows an empty new-user form, and the prefix of
            // txtFirstName locates its sibling boxes. The client must already be logged in as
            // admin.
            admin.Get("Default.aspx?Panel=AdminPanel&Key=Edit");
            string p = admin.Prefix("txtFirstName");
            admin.Post(new Dictionary<string, string> { { p + "txtUserId", id }, { p + "txtFirstName", "Văn" }, { p + "txtPassword", password } }, p + "btnUpdate");
        }

        [Fact]
        public void GuestPageShowsTheLoginBox()
        {
            var guest = new PortalClient();
            guest.Get("Default.aspx");
            Assert.Contains("btnLogin", guest.Html);
            Assert.False(guest.AdminPanelShown);
            // Asking for the admin panel by address shows a guest none of its modules.
            guest.Get("Default.aspx?Panel=AdminPanel");
            Assert.Empty(guest.Labels("lblUserName"));
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheAdministratorGetsTheAdminPanel()
        {
            admin.Login("admin", "wrong");
            Assert.False(admin.AdminPanelShown);
            admin.Login("admin", "admin");
            Assert.True(admin.AdminPanelShown);
            Assert.Contains("Panel=AdminPanel", admin.Url.Query);
        }

        [Fact]
        public void UserRoleAndTabAreAddedAndListed()
        {
            admin.Login("admin", "admin");
            AddUser("u" + stamp, "pw");
            Assert.Contains("u" + stamp, admin.Labels("lblUserName"));
            // The edit page does not put the password in the page, and saving it with the box
            // left empty keeps the password.
            admin.Get("Default.aspx?Panel=AdminPanel&Key=Edit&Id=u" + stamp);
            Assert.DoesNotContain("value=\"pw\"", admin.Html);
            string e = admin.Prefix("txtFirstName");
            // Only the first name is set, so the password box goes back empty.
            admin.Post(new Dictionary<string, string> { { e + "txtFirstName", "Thị" } }, e + "btnUpdate");
            var user = new PortalClient();
            // Logging in with the first password shows that the empty box kept it.
            user.Login("u" + stamp, "pw");
            Assert.Contains("Panel=AdminPanel", user.Url.Query);

            admin.Get("Default.aspx?Panel=AdminPanel&Key=Edit");
            string p = admin.Prefix("txtRoleName");
            admin.Post(new Dictionary<string, string> { { p + "txtRoleId", "R" + stamp }, { p + "txtRoleName", "Nhóm" } }, p + "btnUpdate");
            Assert.Contains("R" + stamp, admin.Labels("lblRoleId"));

            // The tabs module's own links carry no Panel: they must still stay in the admin panel.
            admin.Get("Default.aspx?Panel=AdminPanel");
            // Follows the add-tab link as written in the page, minus its leading slash so that it
            // resolves under Root.
            admin.Get(WebUtility.HtmlDecode(Regex.Match(admin.Html, "hplAddTab\" href=\"/([^\"]*)\"").Groups[1].Value));
            p = admin.Prefix("txtTabName");
            admin.Post(new Dictionary<string, string> { { p + "txtTabName", "Trang " + stamp } }, p + "btnUpdate");
            Assert.True(admin.AdminPanelShown);
            Assert.Contains("Trang " + stamp, admin.Labels("lblTabName"));
        }

        [Fact]
        public void UserGivenTheAdministratorsRoleGetsTheAdminPanel()
        {
            admin.Login("admin", "admin");
            AddUser("a" + stamp, "pw");
            var user = new PortalClient();
            user.Login("a" + stamp, "pw");
            // A new user has no role and so sees no panel.
            Assert.False(user.AdminPanelShown);

            admin.Get("Default.aspx?Panel=AdminPanel&Key=Assign&Id=a" + stamp);
            string p = admin.Prefix("ddlListRoles");
            // Picks the Administrators option and clicks the sibling Add button.
            admin.Post(new Dictionary<string, string> { { p + "ddlListRoles", "Administrators" } }, p + "btnAdd");
            // Element ids use _ where names use $, so the prefix is converted and escaped before
            // it is matched against the rptList labels.
            Assert.Contains("Administrators", admin.Labels(Regex.Escape(p.Replace('$', '_')) + "rptList_ctl\\d+_lblRoleId"));

            user.Get("Default.aspx?Panel=AdminPanel");
            // Once the role is assigned, the same logged-in client sees the panel on its next
            // request.
            Assert.True(user.AdminPanelShown);
        }
    }
}
