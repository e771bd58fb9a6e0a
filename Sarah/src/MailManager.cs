/*
 * Sends one mail per Send call. The settings supply the SMTP host, port, account, password and the
 * choice of HTML. ToHtml walks the rich text box one character at a time through its selection,
 * and Style turns each character's formatting into inline CSS, so runs with the same style share
 * one span. Any failure while building or sending is shown in a message box and never reaches the
 * caller.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// Sends a mail through the SMTP server of the settings, its body taken from a rich text box:
    /// plain text, or HTML that keeps the box's formatting when the settings ask for HTML mail.
    /// </summary>
    public class MailManager
    {
        private readonly Settings mcSettings;

        public MailManager(Settings cSettings)
        {
            mcSettings = cSettings;
        }

        public void Send(string sFrom, string sTo, string sSubject, bool bHighPriority, RichTextBox rtbMessage, ArrayList alAttachments)
        {
            try
            {
                // The using blocks dispose the message and the client whether or not sending
                // succeeds.
                using (MailMessage mmMessage = new MailMessage(sFrom, sTo))
                using (SmtpClient scClient = new SmtpClient(mcSettings.sMailSMTPHost, mcSettings.iMailSMTPPort))
                {
                    mmMessage.Subject = sSubject;
                    mmMessage.SubjectEncoding = Encoding.UTF8;
                    mmMessage.BodyEncoding = Encoding.UTF8;
                    mmMessage.IsBodyHtml = mcSettings.bMailHTML;
                    mmMessage.Body = mcSettings.bMailHTML ? ToHtml(rtbMessage) : rtbMessage.Text;
                    mmMessage.Priority = bHighPriority ? MailPriority.High : MailPriority.Normal;
                    if (alAttachments != null)
                    {
                        foreach (object oFilename in alAttachments)
                        {
                            // Each item is a file path; a file that cannot be read makes the whole
                            // send fail into the message box.
                            mmMessage.Attachments.Add(new Attachment(oFilename.ToString()));
                        }
                    }
                    // Credentials are always set from the settings, even when the account is
                    // blank.
                    scClient.Credentials = new NetworkCredential(mcSettings.sMailSMTPAccount, mcSettings.sMailSMTPPassword);
                    try
                    {
                        // If Send throws, the finally block still releases the attachments before
                        // the outer catch shows the error.
                        scClient.Send(mmMessage);
                    }
                    finally
                    {
                        // Mono's MailMessage leaves its attachments open, and with them the data
                        // files that the program writes again.
                        foreach (Attachment aFile in mmMessage.Attachments)
                        {
                            aFile.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each run of characters with the same font, size, style and colours becomes a span; line
        /// breaks become br.
        /// </summary>
        private static string ToHtml(RichTextBox rtbMessage)
        {
            // The user's selection is saved because reading each character's formatting moves it,
            // and it is restored at the end.
            int iStart = rtbMessage.SelectionStart;
            int iLength = rtbMessage.SelectionLength;
            string sText = rtbMessage.Text;
            StringBuilder sbHtml = new StringBuilder("<html><body><div style=\"white-space: pre-wrap\">");
            string sOpenStyle = null;
            for (int i = 0; i < sText.Length; i++)
            {
                // Skipping carriage returns makes a CR LF pair give a single br.
                if (sText[i] == '\r')
                {
                    continue;
                }
                rtbMessage.Select(i, 1);
                string sStyle = Style(rtbMessage.SelectionFont, rtbMessage.SelectionColor, rtbMessage.SelectionBackColor);
                // A span opens only when the style changes: "ab" in one style followed by a bold
                // "c" gives two spans.
                if (sStyle != sOpenStyle)
                {
                    if (sOpenStyle != null)
                    {
                        sbHtml.Append("</span>");
                    }
                    sbHtml.Append("<span style=\"").Append(sStyle).Append("\">");
                    sOpenStyle = sStyle;
                }
                // Every other character is HTML-encoded one at a time, and the pre-wrap div keeps
                // spaces and tabs as typed.
                sbHtml.Append(sText[i] == '\n' ? "<br/>" : WebUtility.HtmlEncode(sText[i].ToString()));
            }
            // Empty text opens no span, so the body is just the empty div.
            if (sOpenStyle != null)
            {
                sbHtml.Append("</span>");
            }
            rtbMessage.Select(iStart, iLength);
            return sbHtml.Append("</div></body></html>").ToString();
        }

        private static string Style(Font fFont, Color cColor, Color cBackColor)
        {
            StringBuilder sbStyle = new StringBuilder();
            if (fFont != null)
            {
                // The size uses the invariant culture, so it always has a dot, as in 8.25pt.
                sbStyle.Append("font-family: '").Append(fFont.Name).Append("'; font-size: ").Append(fFont.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("pt;");
                sbStyle.Append(fFont.Bold ? " font-weight: bold;" : string.Empty);
                sbStyle.Append(fFont.Italic ? " font-style: italic;" : string.Empty);
                sbStyle.Append(fFont.Underline ? " text-decoration: underline;" : string.Empty);
            }
            // Rebuilding the colour from its ARGB value drops any known-colour name, so ToHtml
            // gives a #RRGGBB code; alpha is not written.
            sbStyle.Append(" color: ").Append(ColorTranslator.ToHtml(Color.FromArgb(cColor.ToArgb()))).Append(';');
            // An empty or fully transparent back colour writes no background.
            if (!cBackColor.IsEmpty && cBackColor.A != 0)
            {
                sbStyle.Append(" background-color: ").Append(ColorTranslator.ToHtml(Color.FromArgb(cBackColor.ToArgb()))).Append(';');
            }
            // Trim removes the leading space left when there is no font, giving for example
            // "color: #000000;".
            return sbStyle.ToString().Trim();
        }
    }
}
