/*
 * Sends mails through MailManager to an SmtpSink on loopback and checks the decoded MIME parts. A
 * plain mail must carry the RichTextBox text as a single text/plain part. An HTML mail must render
 * the box's formatting as styled spans and attach the listed files.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Sarah;
using Xunit;

namespace Tests
{
    public class MailTests
    {
        private static Settings MailSettings(int iPort, bool bHtml)
        {
            // Every mail goes to the sink's loopback port, and bHtml chooses between the plain and
            // the HTML body. The account and password are arbitrary, since the sink answers 250 to
            // every command but DATA and QUIT.
            return new Settings { sMailSMTPHost = "127.0.0.1", iMailSMTPPort = iPort, sMailSMTPAccount = "club", sMailSMTPPassword = "secret", sMailFromSMTPAddress = "club@example.org", bMailHTML = bHtml };
        }

        [Fact]
        public void PlainMailCarriesTheBoxText()
        {
            using (var ssSink = new SmtpSink())
            using (var rtbMessage = new RichTextBox { Text = "Classifica\n1) Rossi Anna P. 12" })
            {
                new MailManager(MailSettings(ssSink.Port, false)).Send("club@example.org", "soci@example.org", "Classifica provvisoria", false, rtbMessage, new ArrayList());

                Assert.Contains("Subject: Classifica provvisoria", ssSink.Mail());
                // Assert.Single checks that a plain mail with an empty attachment list has no
                // other leaf part.
                var kvBody = Assert.Single(ssSink.Parts());
                Assert.Contains("text/plain", kvBody.Key);
                Assert.Contains("1) Rossi Anna P. 12", Encoding.UTF8.GetString(kvBody.Value));
            }
        }

        [Fact]
        public void HtmlMailKeepsTheFormattingAndTakesTheAttachments()
        {
            string sAttachment = Path.Combine(Path.GetTempPath(), "Sarah.Players.xml");
            File.WriteAllText(sAttachment, "<Players />");
            using (var ssSink = new SmtpSink())
            using (var rtbMessage = new RichTextBox { Text = "Vince Rossi & Anna\nBravi" })
            {
                // Characters 6 to 10 of the text are "Rossi", so only that word should come out
                // bold and red (#FF0000) in the HTML.
                rtbMessage.Select(6, 5);
                rtbMessage.SelectionFont = new Font(rtbMessage.Font, FontStyle.Bold);
                rtbMessage.SelectionColor = Color.Red;

                new MailManager(MailSettings(ssSink.Port, true)).Send("club@example.org", "soci@example.org", "Classifica", false, rtbMessage, new ArrayList { sAttachment });

                var lParts = ssSink.Parts();
                string sHtml = Encoding.UTF8.GetString(lParts.Single(kv => kv.Key.Contains("text/html")).Value);
                Assert.Matches("<span style=\"[^\"]*font-weight: bold;[^\"]*color: #FF0000;[^\"]*\">Rossi</span>", sHtml);
                // The ampersand must be escaped and the line break turned into <br/>.
                Assert.Contains("&amp; Anna<br/>Bravi", sHtml);
                // The attachment part is found by the file name in its headers and must hold the
                // file's text unchanged.
                Assert.Equal("<Players />", Encoding.UTF8.GetString(lParts.Single(kv => kv.Key.Contains("Sarah.Players.xml")).Value));
                // The data file is free again for the program to write.
                using (new FileStream(sAttachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
        }
    }
}
