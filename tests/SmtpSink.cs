/*
 * Plays the server side of one SMTP session so tests can read the mail a client sent. The
 * constructor starts listening on a free loopback port and runs Receive on a background task,
 * which answers the commands and keeps the DATA text. Mail waits for that task, and Parts splits
 * its result into leaf MIME parts with their transfer encoding undone. Port must be read after
 * construction and given to the client before Mail or Parts is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Tests
{
    /// <summary>
    /// A one-mail SMTP listener on loopback that keeps what it receives and splits it into its
    /// MIME parts, decoded.
    /// </summary>
    public sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener mtlListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Task<string> mtMail;

        public SmtpSink()
        {
            mtlListener.Start();
            // The listener is started before the task runs, so a client that connects at once is
            // queued until AcceptTcpClient takes it.
            mtMail = Task.Run(() => Receive());
        }

        public int Port
        {
            get { return ((IPEndPoint)mtlListener.LocalEndpoint).Port; }
        }

        private string Receive()
        {
            // Only one client is ever accepted. The session ends at QUIT or when the client closes
            // its stream.
            using (TcpClient tcClient = mtlListener.AcceptTcpClient())
            using (var srReader = new StreamReader(tcClient.GetStream(), Encoding.ASCII))
            using (var swWriter = new StreamWriter(tcClient.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var sbData = new StringBuilder();
                swWriter.WriteLine("220 test");
                string sLine;
                while ((sLine = srReader.ReadLine()) != null)
                {
                    string sCommand = sLine.ToUpperInvariant();
                    // Every command other than DATA and QUIT, such as EHLO, MAIL or RCPT, gets
                    // "250 ok" without any check.
                    if (sCommand.StartsWith("DATA"))
                    {
                        swWriter.WriteLine("354 go on");
                        // The mail text ends at a line holding only a dot. A leading doubled dot
                        // is reduced to one, and lines are rejoined with CRLF, which AddParts
                        // relies on to find the blank line.
                        while ((sLine = srReader.ReadLine()) != ".")
                        {
                            sbData.Append(sLine.StartsWith("..") ? sLine.Substring(1) : sLine).Append("\r\n");
                        }
                        swWriter.WriteLine("250 ok");
                    }
                    else if (sCommand.StartsWith("QUIT"))
                    {
                        swWriter.WriteLine("221 bye");
                        break;
                    }
                    else
                    {
                        swWriter.WriteLine("250 ok");
                    }
                }
                // If DATA came more than once in the session, the texts would be joined into one
                // string.
                return sbData.ToString();
            }
        }

        /// <summary>The received mail's raw text.</summary>
        public string Mail()
        {
            // Waits at most 10 s for the session to end. Result rethrows any failure of Receive
            // wrapped in an AggregateException.
            if (!mtMail.Wait(10000))
            {
                throw new TimeoutException("no mail received");
            }
            return mtMail.Result;
        }

        /// <summary>The leaf parts of the mail: their headers and decoded content.</summary>
        public List<KeyValuePair<string, byte[]>> Parts()
        {
            var lParts = new List<KeyValuePair<string, byte[]>>();
            // Each call parses the same received text again, so the returned lists are independent
            // of one another.
            AddParts(Mail(), lParts);
            return lParts;
        }

        private static void AddParts(string sEntity, List<KeyValuePair<string, byte[]>> lParts)
        {
            // The headers end at the first empty line; an entity without one makes Substring
            // throw.
            int iBlank = sEntity.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            // Folded header lines are joined into one, so a boundary parameter written on a
            // continuation line is still found.
            string sHeaders = Regex.Replace(sEntity.Substring(0, iBlank), "\r\n[ \t]+", " ");
            string sBody = sEntity.Substring(iBlank + 4);
            Match mBoundary = Regex.Match(sHeaders, "boundary=\"?([^\";\r\n]+)\"?", RegexOptions.IgnoreCase);
            if (Regex.IsMatch(sHeaders, "Content-Type: *multipart", RegexOptions.IgnoreCase) && mBoundary.Success)
            {
                // Splitting on "--" plus the boundary leaves the preamble at index 0, which is
                // skipped. The closing "--boundary--" leaves a piece starting with "--", where the
                // loop stops. Each part is trimmed of its leading line break and parsed again, so
                // nested multiparts are flattened into leaf parts in order.
                string[] asParts = sBody.Split(new[] { "--" + mBoundary.Groups[1].Value }, StringSplitOptions.None);
                for (int i = 1; i < asParts.Length && !asParts[i].StartsWith("--"); i++)
                {
                    AddParts(asParts[i].TrimStart('\r', '\n'), lParts);
                }
                return;
            }
            // A missing Content-Transfer-Encoding header gives an empty string and falls through
            // to the last branch.
            string sEncoding = Regex.Match(sHeaders, "Content-Transfer-Encoding: *(\\S+)", RegexOptions.IgnoreCase).Groups[1].Value.ToLowerInvariant();
            byte[] abContent;
            if (sEncoding == "base64")
            {
                // Base64 lines are joined by removing all whitespace before decoding.
                abContent = Convert.FromBase64String(Regex.Replace(sBody, "\\s", string.Empty));
            }
            else if (sEncoding == "quoted-printable")
            {
                // Soft line breaks ("=" at a line end) are removed first. Then each "=XX" becomes
                // the byte with hex value XX, e.g. "=3D" gives 0x3D, and every other character is
                // kept as its own byte.
                string sSoft = sBody.Replace("=\r\n", string.Empty);
                var lBytes = new List<byte>();
                for (int i = 0; i < sSoft.Length; i++)
                {
                    if (sSoft[i] == '=' && i + 2 < sSoft.Length)
                    {
                        lBytes.Add(Convert.ToByte(sSoft.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                    {
                        lBytes.Add((byte)sSoft[i]);
                    }
                }
                abContent = lBytes.ToArray();
            }
            else
            {
                // Any other encoding, such as 7bit, keeps the text as is, as UTF-8 bytes.
                abContent = Encoding.UTF8.GetBytes(sBody);
            }
            lParts.Add(new KeyValuePair<string, byte[]>(sHeaders, abContent));
        }

        public void Dispose()
        {
            // Stops the listener; the Receive task is not awaited here.
            mtlListener.Stop();
        }
    }
}
