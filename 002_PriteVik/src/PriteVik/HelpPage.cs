/*
 * Window that shows a help page. On .NET a WebBrowser control opens the address directly. Under
 * Mono it falls back to a read-only RichTextBox filled asynchronously with the page's text, with
 * tags removed and entities decoded. Any download or address error appears as text in the box.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PriteVik
{
    public class HelpPage : Base
    {
        public HelpPage(string url, Intf intf)
        {
            Intf = intf;
            Text = url;
            ClientSize = new System.Drawing.Size(800, 600);
            // Type.GetType("Mono.Runtime") finds a type only under Mono, so null means the
            // WebBrowser path.
            if (Type.GetType("Mono.Runtime") == null)
            {
                WebBrowser browser = new WebBrowser();
                browser.Dock = DockStyle.Fill;
                Controls.Add(browser);
                browser.BringToFront();
                browser.Navigate(url);
                // Returning here keeps the text fallback from being built as well.
                return;
            }
            RichTextBox page = new RichTextBox();
            page.Dock = DockStyle.Fill;
            page.ReadOnly = true;
            Controls.Add(page);
            page.BringToFront();
            WebClient client = new WebClient();
            client.DownloadStringCompleted += delegate (object sender, DownloadStringCompletedEventArgs e)
            {
                // Tags are removed first and entities decoded after, so "<b>a &amp; b</b>" becomes
                // "a & b". On failure the error message is shown instead of the page.
                page.Text = e.Error != null ? e.Error.Message : WebUtility.HtmlDecode(Regex.Replace(e.Result, "<[^>]*>", string.Empty));
                client.Dispose();
            };
            try
            {
                // new Uri throws UriFormatException for a malformed address before any download
                // starts. The completed handler then never runs, so the catch disposes the client
                // itself.
                client.DownloadStringAsync(new Uri(url));
            }
            catch (UriFormatException ex)
            {
                page.Text = ex.Message;
                client.Dispose();
            }
        }
    }
}
