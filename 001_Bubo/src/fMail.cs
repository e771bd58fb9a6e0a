/*
 * Builds the text of an outgoing message and sends it by mail or through a Telegram bot web
 * request. One constructor takes a ready recipient, subject and attachment list; the other takes
 * players and a circuit and writes their ranking into the rich text box. Both constructors call
 * BeginInit first, because it creates the controls and stores the settings that every later step
 * reads, and EndInit last, which fills the font list and creates the MailManager used by Ok. The
 * font, size and style controls all lead to SetSelectionFont. Selection changes copy the caret's
 * font back into the combo boxes under mbLock, so that copy is not applied again as a user change.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Sarah;
using System.Drawing.Text;
using System.Drawing;
using System.Net;
using System.IO;

namespace Bubo
{
    /// <summary>
    /// The dialog form to send mail.
    /// </summary>
    public partial class fMail : Form
    {
        /// <summary>
        /// Shared by every step: it supplies the HTML flag, the addresses, the signature and the
        /// conditions that enable Ok.
        /// </summary>
        private Settings mcSettings; // Settings
        private Players mcPlayers; // Players collection
        private Circuit mcCircuit; // Circuit
        private MailManager mcMail; // Mail manager
        /// <summary>
        /// A format string with three slots, filled in bTelegram_Click with the token, the channel
        /// and the escaped message text. It comes from the TelegramUrl app setting when that
        /// exists, otherwise from the built-in default.
        /// </summary>
        private string msTelegramUrl = System.Configuration.ConfigurationManager.AppSettings["TelegramUrl"] ?? "https://api.telegram.org/bot{0}/sendMessage?chat_id={1}&text={2}";
        private string msTelegramApiToken = "YOUR_TELEGRAM_BOT_TOKEN";
        private string msTelegramChannel = "@example_channel";
        /// <summary>
        /// True while code itself sets the font or size combo text, so the SelectedIndexChanged
        /// events this raises are ignored by SetSelectionFont.
        /// </summary>
        private bool mbLock; // To check the Lock input of font and font size
        /// <summary>
        /// Holds only paths that existed on disk when the first constructor ran; it is passed
        /// unchanged to MailManager.Send.
        /// </summary>
        private ArrayList malAttachment = new ArrayList(); // Mail attachments list
        /// <summary>
        /// The circuit name placed in the subject and the title; it stays empty in the first
        /// constructor.
        /// </summary>
        private string msName = string.Empty;
        private string msMailTo = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cSettings">Settings</param>
        public fMail(Settings cSettings, string sTo, string sSubject, bool bEmailEnabled, int iWidth, int iHeight, ArrayList alAttachment = null)
        {
            // Must run before any control is touched, since it calls InitializeComponent.
            BeginInit(cSettings);
            msMailTo = sTo;
            if (alAttachment != null)
            {
                for (int iAttach = 0; iAttach < alAttachment.Count; iAttach++)
                {
                    // Each entry is turned into a string and looked up on disk; paths that are not
                    // found are left out, and the rest of the mail still goes out.
                    if (File.Exists(alAttachment[iAttach].ToString()))
                    {
                        malAttachment.Add(alAttachment[iAttach].ToString());
                    }
                }
            }
            tbSubject.Text = sSubject;
            // The player count and notes controls only drive LoadRanking, so they are hidden when
            // there is no ranking.
            lPlayers.Visible = false;
            nudPlayers.Visible = false;
            cbNotes.Visible = false;
            // Ok needs all three conditions: generic mail allowed in settings, the caller's flag
            // and a non-empty SMTP address. Without them the form can still be used for Telegram.
            bOk.Enabled = mcSettings.bShowGenericMail && bEmailEnabled && !string.IsNullOrEmpty(mcSettings.sMailToSMTPAddress);
            // Visibility is decided once, at construction; the click handler checks the connection
            // again.
            bTelegram.Visible = Internet.IsConnectedToInternet();
            // Init form and end init operations.
            EndInit();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cSettings">Settings</param>
        /// <param name="cPlayers">Players</param>
        /// <param name="cCircuit">Circuit</param>
        public fMail(Settings cSettings, Players cPlayers, Circuit cCircuit, string sName, bool bEmailEnabled, int iWidth, int iHeight)
        {
            BeginInit(cSettings);
            msName = sName;
            // Set dialog
            Init(cSettings, cPlayers, cCircuit, iWidth, iHeight);
            bOk.Enabled = mcSettings.bShowGenericMail && bEmailEnabled && !string.IsNullOrEmpty(mcSettings.sMailToSMTPAddress);
            // Init form and end init operations.
            EndInit();
        }

        private void BeginInit(Settings cSettings)
        {
            // Set the required component initialization
            InitializeComponent();
            // Set settings
            mcSettings = cSettings;
        }

        /// <summary>
        /// Init dialog.
        /// </summary>
        /// <param name="cSettings">Settings</param>
        /// <param name="cPlayers">Players</param>
        /// <param name="cCircuit">Circuit</param>
        public void Init(Settings cSettings, Players cPlayers, Circuit cCircuit, int iWidth, int iHeight)
        {
            // The form is sized from the caller's width and height minus border amounts from
            // fMain.GetBorder. When the given size is not larger than the threshold, a fixed
            // GetBorder size is used instead.
            if (iWidth > fMain.GetBorder(6d))
            {
                Width = iWidth - fMain.GetBorder(4d);
            }
            else
            {
                Width = fMain.GetBorder(2d);
            }
            if (iHeight > fMain.GetBorder(3d))
            {
                Height = iHeight - fMain.GetBorder(2d);
            }
            else
            {
                Height = fMain.GetBorder(1d);
            }
            // Set members
            mcPlayers = cPlayers;
            mcCircuit = cCircuit;
            // Enable some controls
            cbFont.Enabled = mcSettings.bMailHTML;
            cbFontSize.Enabled = mcSettings.bMailHTML;
            cbBold.Enabled = mcSettings.bMailHTML;
            cbItalic.Enabled = mcSettings.bMailHTML;
            cbUnderline.Enabled = mcSettings.bMailHTML;
            bTextColor.Enabled = mcSettings.bMailHTML;
            bBackColor.Enabled = mcSettings.bMailHTML;
            tbSubject.Text = GetSubject();
            LoadRanking();
            // The recipient becomes the configured SMTP address, the same value that gates Ok.
            msMailTo = mcSettings.sMailToSMTPAddress;
        }

        private void EndInit()
        {
            // Runs after the constructor's settings are in place; mcMail exists only after this,
            // so Ok must not be reachable earlier.
            LoadFonts();
            // Mail manager
            mcMail = new MailManager(mcSettings);
        }

        /// <summary>
        /// Load ranking in RichTextBox.
        /// </summary>
        private void LoadRanking()
        {
            // Rebuilds the whole text on every call, so manual edits and formatting are lost when
            // the player count or the notes option changes.
            Cursor = Cursors.WaitCursor;
            rtbMessage.Text = string.Empty;

            // Calculate circuit ranking
            CalculateCircuitRanking calcRank = new CalculateCircuitRanking(mcPlayers, mcCircuit);
            List<CircuitRankingPlayer> ranking = calcRank.CalculateScore(false);
            CircuitRankingPlayer cPlayer = null;
            rtbMessage.Text += GetTitle();

            string sNotes = "\r\n";
            int iRank = 0;
            // Stops at the end of the ranking or at nudPlayers.Value, where 0 means no limit.
            // Example: 25 players with a value of 10 gives rows 0 to 9.
            for (; iRank < ranking.Count && (nudPlayers.Value == 0 || iRank < (int)nudPlayers.Value); iRank++)
            {
                cPlayer = ranking[iRank];
                // Called for each player, but its result is not used here.
                calcRank.GetScores(cPlayer.sLastName1, cPlayer.sName1);
                sNotes = "\r\n";
                if (cbNotes.Checked)
                {
                    if (mcSettings.bMailHTML)
                    {
                        // In HTML mode the notes follow the padded columns directly. In plain mode
                        // they get a " - " separator, but only when they are not empty.
                        sNotes = cPlayer.sNotes + "\r\n";
                    }
                    else
                    {
                        sNotes = !string.IsNullOrEmpty(cPlayer.sNotes) ? " - " + cPlayer.sNotes + "\r\n" : "\r\n";
                    }
                }
                if (mcCircuit.bAtPairs)
                {
                    if (mcSettings.bMailHTML)
                    {
                        // Columns are laid out for a monospaced font: the rank is right-aligned in
                        // 2 characters, the name left-aligned in 30 and the score right-aligned in
                        // 7. Rank 3 becomes " 3)".
                        rtbMessage.Text += string.Format("{0,2}) {1,-30} {2,7} {3,-0}", cPlayer.iRanking, cPlayer.sPlayer1 + " & " + cPlayer.sPlayer2, cPlayer.dScore, sNotes);
                    }
                    else
                    {
                        // Plain mode uses no padding: rank, ") ", the pair's names, " P. " and the
                        // score.
                        rtbMessage.Text +=   cPlayer.iRanking + 
                                        ") " + cPlayer.sPlayer1 +
                                        " & " + cPlayer.sPlayer2 +
                                        " P. " + cPlayer.dScore + sNotes;
                    }
                }
                else
                {
                    if (mcSettings.bMailHTML)
                    {
                        rtbMessage.Text += string.Format("{0,2}) {1,-30} {2,7} {3,-0}", cPlayer.iRanking, cPlayer.sLastName1 + " " + cPlayer.sName1, cPlayer.dScore, sNotes);
                    }
                    else
                    {
                        rtbMessage.Text +=   cPlayer.iRanking + 
                                        ") " + cPlayer.sLastName1 + 
                                        " " + cPlayer.sName1 +
                                        " P. " + cPlayer.dScore + sNotes;
                    }
                }
            }

            // Text following player
            if (nudPlayers.Value > 0 && ranking.Count > nudPlayers.Value)
            {
                rtbMessage.Text += "\r\n" + Sarah.Properties.Resources.PlayersFollowing + " " + (ranking.Count - nudPlayers.Value).ToString("##") + " " + Sarah.Properties.Resources.PlayersMail + "\r\n";
            }

            // Signature.
            if (!string.IsNullOrEmpty(mcSettings.sMailSignature))
            {
                // The signature goes after a blank line, below any footer.
                rtbMessage.Text += "\r\n" + mcSettings.sMailSignature;
            }

            Cursor = Cursors.Default;
        }

        private string GetSubject()
        {
            // The season reads "start-end". The start is the year before iYear unless iStartYear
            // is set, and both are padded to four digits: iYear 7 with iStartYear 0 gives
            // "0006-0007".
            string sStartDate = (mcCircuit.iYear - 1).ToString("0000");
            if (mcCircuit.iStartYear != 0)
            {
                sStartDate = mcCircuit.iStartYear.ToString("0000");
            }
            string sSeasonDate = sStartDate + "-" + mcCircuit.iYear.ToString("0000");
            // GetRanking receives true only when the status text exactly equals the resource text
            // for an ended circuit.
            string sSubject = Ranking.GetRanking(mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded) + " " + Properties.Resources.Circuit + " " + msName + " " + sSeasonDate;
            return sSubject;
        }

        private string GetTitle()
        {
            // Repeats GetSubject's season logic; both must change together for the subject and the
            // title to match.
            string sStartDate = (mcCircuit.iYear - 1).ToString("0000");
            if (mcCircuit.iStartYear != 0)
            {
                sStartDate = mcCircuit.iStartYear.ToString("0000");
            }
            string sSeasonDate = sStartDate + "-" + mcCircuit.iYear.ToString("0000");

            string sTitle;
            if (mcSettings.bMailHTML)
            {
                // The header is padded to 34 characters plus a 7-wide score column. This matches
                // the row format in LoadRanking: 2 for the rank, ") " and a 30-character name make
                // 34.
                sTitle = string.Format("{0,-34} {1,7}\r\n\r\n",
                        Ranking.GetRanking(mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded) + " " + Properties.Resources.Circuit + "  " + msName + " " + sSeasonDate,
                        Properties.Resources.Score);
            }
            else
            {
                sTitle = Ranking.GetRanking(mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded) + " " + Properties.Resources.Circuit + " " + msName + " " + sSeasonDate + "\r\n\r\n";
            }

            return sTitle;
        }

        /// <summary>
        /// Ok button.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            // Passes the rich text box itself, so MailManager takes the content from it. Setting
            // DialogResult afterwards closes the modal form.
            mcMail.Send(mcSettings.sMailFromSMTPAddress, msMailTo, tbSubject.Text, false, rtbMessage, malAttachment);
            // Close dialog
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel button.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Change font style.
        /// </summary>
        private void cbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        /// <summary>
        /// Change font dimension.
        /// </summary>
        private void cbFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        /// <summary>
        /// Change text color.
        /// </summary>
        private void bTextColor_Click(object sender, EventArgs e)
        {
            // Instanciate a color dialog
            ColorDialog cDialog = new ColorDialog();
            // Show dialog
            if (cDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Colors only the current selection, or the text typed next at the caret. The
                // button's text takes the chosen color as a reminder.
                rtbMessage.SelectionColor = cDialog.Color;
                bTextColor.ForeColor = cDialog.Color;
            }
            cDialog.Dispose();
        }

        /// <summary>
        /// Change background color.
        /// </summary>
        private void bBackColor_Click(object sender, EventArgs e)
        {
            // Instanciate a color dialog
            ColorDialog cDialog = new ColorDialog();
            // Show dialog
            if (cDialog.ShowDialog(this) == DialogResult.OK)
            {
                rtbMessage.SelectionBackColor = cDialog.Color;
                // Unlike the text color, the chosen background shows on the button's text color,
                // not its background.
                bBackColor.ForeColor = cDialog.Color;
            }
            cDialog.Dispose();
        }

        /// <summary>
        /// Clear message.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e)
        {
            // Clears only the text; the ranking returns only when LoadRanking runs again.
            rtbMessage.Text = string.Empty;
        }

        /// <summary>
        /// Set font into the font and font size combo boxes.
        /// </summary>
        private void rtbMessage_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionFont is null when the selection spans several fonts, and the combos then
            // keep their last values.
            if (rtbMessage.SelectionFont == null) return;
            // Setting the combo text can raise SelectedIndexChanged; the flag keeps that from
            // reapplying the font to the selection.
            mbLock = true; // Lock the events
            cbFont.Text = rtbMessage.SelectionFont.Name;
            cbFontSize.Text = rtbMessage.SelectionFont.Size.ToString();
            mbLock = false;
        }

        /// <summary>
        /// Set font style and dimension.
        /// </summary>
        private void SetSelectionFont()
        {
            // This skips font changes caused by code, set while mbLock is true, and applies only
            // those the user makes.
            if (mbLock) return; // If lock the event is not fired
            // The style is rebuilt from all three toggles every time. Bold and Underline checked
            // gives Bold|Underline, whichever toggle changed.
            FontStyle fsStyle = FontStyle.Regular;

            if (cbBold.Checked)
            {
                fsStyle |= FontStyle.Bold;
            }
            if (cbItalic.Checked)
            {
                fsStyle |= FontStyle.Italic;
            }
            if (cbUnderline.Checked)
            {
                fsStyle |= FontStyle.Underline;
            }

            // Creating the font can throw, for example when the size text is empty or not a
            // number. The exception is caught and the selection keeps its font.
            try
            {
                // Set the font to selected text
                rtbMessage.SelectionFont = new Font(cbFont.Text, Convert.ToSingle(cbFontSize.Text), fsStyle);
            }
            catch (Exception)
            {
            }
            // Returns focus to the text box, so typing goes on after clicking a toggle or combo.
            rtbMessage.Focus(); // Focus rich text box
        }

        /// <summary>
        /// Load fonts of computer.
        /// </summary>
        private void LoadFonts()
        {
            mbLock = true; // Lock the events
            InstalledFontCollection fColl = new InstalledFontCollection();
            FontFamily[] fFamilies = fColl.Families;
            // Set into the combo box.
            foreach (FontFamily fFamily in fFamilies)
            {
                cbFont.Items.Add(fFamily.Name);
            }
            // Intial values of font
            cbFont.Text = "Courier New";
            // These start values match the text box's own Courier New font, and mbLock keeps them
            // from being applied to the text.
            cbFontSize.Text = "8";
            mbLock = false;
        }

        private void cbBold_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        private void cbItalic_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        private void cbUnderline_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        private void nudPlayers_ValueChanged(object sender, EventArgs e)
        {
            // Changing the limit rebuilds the ranking with the new row count.
            LoadRanking();
        }

        private void cbNotes_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling notes rebuilds the whole text, including rows already shown.
            LoadRanking();
        }

        private void bTelegram_Click(object sender, EventArgs e)
        {
            // Checked again here because the button's visibility was set only once.
            if (!Internet.IsConnectedToInternet())
            {
                return;
            }

            // The confirmation's default button is the second one, No, so pressing Enter does not
            // send.
            if (MessageBox.Show(Sarah.Properties.Resources.Telegram, Sarah.Properties.Resources.MsgInformation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // Uri.EscapeDataString makes line breaks and symbols in the message safe inside the
            // query string. The token and channel are inserted as they are.
            string sUrl = string.Format(msTelegramUrl, msTelegramApiToken, msTelegramChannel, Uri.EscapeDataString(rtbMessage.Text));

            System.Net.ServicePointManager.Expect100Continue = true;
            // Forces TLS 1.2 for the whole process, so every later request made through
            // ServicePointManager uses it too.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Creates the request with its default method; nothing is sent until GetResponse.
            WebRequest request = WebRequest.Create(sUrl);
            // A post that fails (no network, a rejected token, a message too long) is told to the
            // user; the response and its stream are released once read.
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string sResponse = string.Empty;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // Reads the reply line by line until ReadLine returns null at end of stream;
                    // the collected text is not shown to the user.
                    while (sResponse != null)
                    {
                        sResponse = reader.ReadLine();
                        if (sResponse != null)
                        {
                            sb.Append(sResponse);
                        }
                    }
                    sb.ToString();
                }
            }
            catch (WebException ex)
            {
                // Only WebException is caught here; its message is shown in an error box and the
                // form stays open.
                MessageBox.Show(ex.Message, Sarah.Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
