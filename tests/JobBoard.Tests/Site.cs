/*
 * Provides the HTTP and database helpers the tests run on. Browser keeps one HttpClient with a
 * cookie container per session, and every Get, Post or Click goes through Read, which records the
 * final Url and Html and fails the test on an error page. Post and Click rebuild the current
 * page's form from its HTML with FormFields, overlay the given fields and pick the target in Send,
 * so a Get must come first to give them a page. Data runs SQL batches through SqlServerProvider
 * and reads the mails written as .eml files to a pickup folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JobBoard.Tests
{
    /// <summary>A browser session on the started site: cookies kept, forms posted back with their hidden fields.</summary>
    public class Browser
    {
        /// <summary>
        /// Get prefixes its path with this root, while Post targets are resolved against the
        /// current Url.
        /// </summary>
        public const string Root = "http://127.0.0.1:8080";
        private readonly HttpClient client;
        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser()
        {
            // Redirects are followed inside the handler, so Url ends on the last page, for example
            // login.aspx after an anonymous save.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
            client.Timeout = TimeSpan.FromMinutes(5);
            // a browser's user agent, so that the pages render their validators' and cross-page posts' client script
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
        }

        public string Get(string path)
        {
            return Read(client.GetAsync(Root + path).Result);
        }

        /// <summary>Posts the current page's form back (or to the page of the target's PostBackUrl):
        /// its inputs as they are, then the given fields.</summary>
        public string Post(IDictionary<string, string> fields, string eventTarget = null, string eventArgument = null)
        {
            return Send(fields, eventTarget, eventArgument);
        }

        private string Send(IDictionary<string, string> fields, string control, string eventArgument, bool isButton = false)
        {
            // Starts from the page's current form state so its hidden fields go back with it, then
            // the given fields override values by name.
            Dictionary<string, string> form = FormFields();
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            // A button click carries its own name and value instead of __EVENTTARGET. Other
            // postbacks (link buttons, pager, sort, radios) name their control here, with an empty
            // argument when none is given.
            if (control != null && !isButton)
            {
                form["__EVENTTARGET"] = control;
                form["__EVENTARGUMENT"] = eventArgument ?? "";
            }
            // Looks for the control's cross-page post target, which is written HTML-encoded in the
            // page's client script.
            Match crossPage = Regex.Match(Html, "WebForm_DoPostback\\(&quot;" + Regex.Escape(control ?? "") + "&quot;,&quot;&quot;,&quot;(.*?)&quot;");
            Match action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            // The target is chosen in this order: the cross-page URL when the named control has
            // one, else the form's action, else the current page.
            string url = control != null && crossPage.Success ? crossPage.Groups[1].Value : action.Success ? action.Groups[1].Value : Url.PathAndQuery;
            // The URL is decoded and then resolved against the current Url, so a relative action
            // such as 'jobresult.aspx' stays in the current folder.
            Uri target = new Uri(Url, WebUtility.HtmlDecode(url));
            return Read(client.PostAsync(target, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Clicks a button: its name and value go with the form.</summary>
        public string Click(string buttonName, IDictionary<string, string> fields = null)
        {
            // Copies the fields so that adding the button does not change the caller's dictionary.
            Dictionary<string, string> all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>());
            Match button = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(buttonName) + "\"[^>]*>");
            // Fails with the page's text when the button is absent.
            Assert.True(button.Success, "no button " + buttonName + " on " + Url + "\n" + Text());
            // A button without a value attribute is sent with an empty value.
            all[buttonName] = WebUtility.HtmlDecode(Attribute(button.Value, "value") ?? "");
            return Send(all, buttonName, null, true);
        }

        /// <summary>The form's inputs, checked boxes and selected options, as the browser would send them.</summary>
        public Dictionary<string, string> FormFields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                // An input without a type attribute counts as text.
                string name = Attribute(input.Value, "name"), type = (Attribute(input.Value, "type") ?? "text").ToLower();
                // Buttons are left out, since only the clicked one belongs in the post, and Click
                // adds it.
                if (name == null || type == "submit" || type == "button" || type == "image") continue;
                // Checkbox and radio inputs count only when their tag contains 'checked'.
                if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")) continue;
                // A checked checkbox without a value sends 'on', as browsers do.
                form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                // Matches an option with selected either before or after its value, filling group
                // 1 or group 2 respectively. Without such an option, the first option with a value
                // is taken, as a browser does for a single select.
                Match option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                if (!option.Success) option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (option.Success) form[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(option.Groups[1].Success ? option.Groups[1].Value : option.Groups[2].Value);
            }
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                form[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        /// <summary>The page's text without tags, for asserting what a user reads.</summary>
        public string Text()
        {
            // Script and style bodies are dropped first, so their code never shows up as page
            // text.
            string text = Regex.Replace(Html, "<script.*?</script>|<style.*?</style>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Unlike Plain in the tests, the result is not trimmed and may start or end with a
            // space.
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", " ")), @"\s+", " ");
        }

        private string Read(HttpResponseMessage response)
        {
            // RequestMessage is the last request sent, so after redirects Url is the final
            // address.
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            // Fails on a 500 status or on an ASP.NET error page in the body, and reports the URL
            // and page text.
            Assert.False(response.StatusCode == HttpStatusCode.InternalServerError || Html.Contains("Server Error in"), "server error at " + Url + "\n" + Text());
            return Html;
        }

        private static string Attribute(string tag, string name)
        {
            // Finds only double-quoted attributes that follow whitespace, ignoring case. Returns
            // the decoded value, or null when the attribute is absent.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>Fields to post: Fields("txtEmail", "a@b.c", "txtPassword", "x").</summary>
        public static Dictionary<string, string> Fields(params string[] pairs)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // Reads the pairs two at a time. An odd count throws on the last name, and a repeated
            // name keeps its last value.
            for (int i = 0; i < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
            return d;
        }
    }

    /// <summary>The database as the code reaches it (SqlServerProvider through the stand-in) and the mail pickup folder.</summary>
    public static class Data
    {
        public const string MailFolder = "/tmp/obvovio-mail";

        public static object Scalar(string sql, params string[] nameValues)
        {
            SqlServerProvider provider = new SqlServerProvider();
            provider.CommandText = sql;
            // Parameter names are the even positions of nameValues and their values the odd ones.
            // For example, ('@e', x, '@c', y) gives the names @e and @c with the values x and y.
            provider.ParameterCollection = nameValues.Where((v, i) => i % 2 == 0).ToArray();
            provider.ValueCollection = nameValues.Where((v, i) => i % 2 == 1).ToArray();
            object result = provider.ExecuteScalar();
            // Each call opens its own provider and closes the connection before returning.
            provider.CloseConnection();
            return result;
        }

        /// <summary>Scalar's value as text.</summary>
        public static string Value(string sql, params string[] nameValues)
        {
            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString(Scalar(sql, nameValues));
        }

        public static string UniqueEmail(string name)
        {
            // 8 hex digits of a new GUID keep addresses from repeating across runs.
            return name + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.example";
        }

        /// <summary>The text of the mails sent to an address since the test began.</summary>
        public static string MailTo(string address)
        {
            // Reads every .eml file in the folder, keeps those with a 'To:' line for the address
            // and joins them with newlines. When none match, it returns an empty string.
            return string.Join("\n", Directory.GetFiles(MailFolder, "*.eml").Select(File.ReadAllText)
                .Where(m => m.Contains("To: " + address)));
        }

        /// <summary>The path of the first link to the site in a mail, to open on the started site.</summary>
        public static string MailedLink(string mail)
        {
            // Group 1 is the path after the site's host name, up to a quote or whitespace, so it
            // can be passed to Browser.Get. It is empty when the mail has no such link.
            return Regex.Match(mail, "obvovio\\.example(/[^\"\\s]*)").Groups[1].Value;
        }
    }
}
