/*
 * Edits a copy of the program settings. The constructor clones the passed Settings into
 * mcSettings, fills every control from the original, and clamps each numeric value into its box
 * range. Ok copies every control back into the clone and closes the dialog, and GetSettings
 * returns that clone, so the caller should use it only when the dialog returned OK. Labels for the
 * circuit-related options are built from the circuit names passed in. The mail group is only
 * hidden from non-administrators, so its values are still loaded and written back.
 */
using System;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The program's settings. Everybody sets the display, statistics, news and update options
    /// and the website account; only an administrator sees the mail settings. Ok gives a new
    /// Settings through GetSettings; Annulla leaves the one passed in as it was.
    /// </summary>
    public class fSettings : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the object that Ok fills and GetSettings returns; this class never writes to the
        /// caller's cSettings.
        /// </summary>
        private readonly Settings mcSettings;

        private GroupBox gbDisplay;
        private CheckBox cbGGAShowAsDetails;
        private CheckBox cbResultsShowAsDetails;
        private CheckBox cbQuickResult;
        private CheckBox cbHighlightPlayersSameBranch;
        private GroupBox gbStatistics;
        private CheckBox cbSumBranchInGameStatistics;
        private CheckBox cbAlsoNoteEndedGGAInGameStatistics;
        private CheckBox cbSaveStatisticFiltersValue;
        private GroupBox gbNews;
        private CheckBox cbShowNews;
        private Label lNewsUpdatingTime;
        private NumericUpDown nudNewsUpdatingTime;
        private CheckBox cbCheckProgramUpdates;
        private GroupBox gbWebsite;
        private Label lWebsiteUsername;
        private TextBox tbWebsiteUsername;
        private Label lWebsitePassword;
        private TextBox tbWebsitePassword;
        private GroupBox gbMail;
        private Label lMailSMTPHost;
        private TextBox tbMailSMTPHost;
        private Label lMailSMTPPort;
        private NumericUpDown nudMailSMTPPort;
        private Label lMailSMTPAccount;
        private TextBox tbMailSMTPAccount;
        private Label lMailSMTPPassword;
        private TextBox tbMailSMTPPassword;
        private Label lMailFromSMTPAddress;
        private TextBox tbMailFromSMTPAddress;
        private Label lMailToSMTPAddress;
        private TextBox tbMailToSMTPAddress;
        private Label lMailSignature;
        private TextBox tbMailSignature;
        private CheckBox cbMailHTML;
        private CheckBox cbShowGenericMail;
        private Button bOk;
        private Button bCancel;

        public fSettings(bool bIsAdmin, Settings cSettings, int iWidth, int iHeight, string sCircuit, string sCircuits)
        {
            InitializeComponent();
            Dialogs.Resize(this, iWidth, iHeight);
            mcSettings = Dialogs.Clone(cSettings);
            // ToLower is called on both circuit names, so neither may be null.
            cbGGAShowAsDetails.Text = "Elenco dei " + sCircuits.ToLower() + " in dettaglio";
            cbAlsoNoteEndedGGAInGameStatistics.Text = "Conta anche ogni " + sCircuit.ToLower() + " non terminato";
            gbMail.Visible = bIsAdmin;

            cbGGAShowAsDetails.Checked = cSettings.bGGAShowAsDetails;
            cbResultsShowAsDetails.Checked = cSettings.bResultsShowAsDetails;
            cbQuickResult.Checked = cSettings.bQuickResult;
            cbHighlightPlayersSameBranch.Checked = cSettings.bHighlightPlayersSameBranch;
            cbSumBranchInGameStatistics.Checked = cSettings.bSumBranchInGameStatistics;
            cbAlsoNoteEndedGGAInGameStatistics.Checked = cSettings.bAlsoNoteEndedGGAInGameStatistics;
            cbSaveStatisticFiltersValue.Checked = cSettings.bSaveStatisticFiltersValue;
            cbShowNews.Checked = cSettings.bShowNews;
            // Setting Value outside Minimum..Maximum throws, so the stored number is clamped
            // first: 900 becomes 600 and -5 becomes 0.
            nudNewsUpdatingTime.Value = Math.Max(0, Math.Min(nudNewsUpdatingTime.Maximum, cSettings.iNewsUpdatingTime));
            cbCheckProgramUpdates.Checked = cSettings.bCheckProgramUpdates;
            tbWebsiteUsername.Text = cSettings.sWebsiteUsername;
            tbWebsitePassword.Text = cSettings.sWebsitePassword;
            tbMailSMTPHost.Text = cSettings.sMailSMTPHost;
            // The same clamp applies to the port, so 70000 becomes 65535.
            nudMailSMTPPort.Value = Math.Max(0, Math.Min(nudMailSMTPPort.Maximum, cSettings.iMailSMTPPort));
            tbMailSMTPAccount.Text = cSettings.sMailSMTPAccount;
            tbMailSMTPPassword.Text = cSettings.sMailSMTPPassword;
            tbMailFromSMTPAddress.Text = cSettings.sMailFromSMTPAddress;
            tbMailToSMTPAddress.Text = cSettings.sMailToSMTPAddress;
            tbMailSignature.Text = cSettings.sMailSignature;
            cbMailHTML.Checked = cSettings.bMailHTML;
            cbShowGenericMail.Checked = cSettings.bShowGenericMail;
        }

        public Settings GetSettings()
        {
            // The clone is returned whether or not Ok was pressed; after Annulla it holds whatever
            // Clone produced, untouched by the controls.
            return mcSettings;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // Every control is written back, including the hidden mail group, so Ok from a
            // non-administrator keeps the mail values the controls were loaded with, apart from a
            // clamped port.
            mcSettings.bGGAShowAsDetails = cbGGAShowAsDetails.Checked;
            mcSettings.bResultsShowAsDetails = cbResultsShowAsDetails.Checked;
            mcSettings.bQuickResult = cbQuickResult.Checked;
            mcSettings.bHighlightPlayersSameBranch = cbHighlightPlayersSameBranch.Checked;
            mcSettings.bSumBranchInGameStatistics = cbSumBranchInGameStatistics.Checked;
            mcSettings.bAlsoNoteEndedGGAInGameStatistics = cbAlsoNoteEndedGGAInGameStatistics.Checked;
            mcSettings.bSaveStatisticFiltersValue = cbSaveStatisticFiltersValue.Checked;
            mcSettings.bShowNews = cbShowNews.Checked;
            mcSettings.iNewsUpdatingTime = Convert.ToInt32(nudNewsUpdatingTime.Value);
            mcSettings.bCheckProgramUpdates = cbCheckProgramUpdates.Checked;
            mcSettings.sWebsiteUsername = tbWebsiteUsername.Text;
            mcSettings.sWebsitePassword = tbWebsitePassword.Text;
            mcSettings.sMailSMTPHost = tbMailSMTPHost.Text;
            mcSettings.iMailSMTPPort = Convert.ToInt32(nudMailSMTPPort.Value);
            mcSettings.sMailSMTPAccount = tbMailSMTPAccount.Text;
            mcSettings.sMailSMTPPassword = tbMailSMTPPassword.Text;
            mcSettings.sMailFromSMTPAddress = tbMailFromSMTPAddress.Text;
            mcSettings.sMailToSMTPAddress = tbMailToSMTPAddress.Text;
            mcSettings.sMailSignature = tbMailSignature.Text;
            mcSettings.bMailHTML = cbMailHTML.Checked;
            mcSettings.bShowGenericMail = cbShowGenericMail.Checked;
            // DialogResult is set last, so the caller regains control only after mcSettings is
            // complete.
            DialogResult = DialogResult.OK;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to mcSettings on this path.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The mail group sits in a second column to the right of the others, and Ok and Annulla
        /// are anchored top-right; AutoScroll lets a smaller form scroll to reach them.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbDisplay = new System.Windows.Forms.GroupBox();
            this.cbGGAShowAsDetails = new System.Windows.Forms.CheckBox();
            this.cbResultsShowAsDetails = new System.Windows.Forms.CheckBox();
            this.cbQuickResult = new System.Windows.Forms.CheckBox();
            this.cbHighlightPlayersSameBranch = new System.Windows.Forms.CheckBox();
            this.gbStatistics = new System.Windows.Forms.GroupBox();
            this.cbSumBranchInGameStatistics = new System.Windows.Forms.CheckBox();
            this.cbAlsoNoteEndedGGAInGameStatistics = new System.Windows.Forms.CheckBox();
            this.cbSaveStatisticFiltersValue = new System.Windows.Forms.CheckBox();
            this.gbNews = new System.Windows.Forms.GroupBox();
            this.cbShowNews = new System.Windows.Forms.CheckBox();
            this.lNewsUpdatingTime = new System.Windows.Forms.Label();
            this.nudNewsUpdatingTime = new System.Windows.Forms.NumericUpDown();
            this.cbCheckProgramUpdates = new System.Windows.Forms.CheckBox();
            this.gbWebsite = new System.Windows.Forms.GroupBox();
            this.lWebsiteUsername = new System.Windows.Forms.Label();
            this.tbWebsiteUsername = new System.Windows.Forms.TextBox();
            this.lWebsitePassword = new System.Windows.Forms.Label();
            this.tbWebsitePassword = new System.Windows.Forms.TextBox();
            this.gbMail = new System.Windows.Forms.GroupBox();
            this.lMailSMTPHost = new System.Windows.Forms.Label();
            this.tbMailSMTPHost = new System.Windows.Forms.TextBox();
            this.lMailSMTPPort = new System.Windows.Forms.Label();
            this.nudMailSMTPPort = new System.Windows.Forms.NumericUpDown();
            this.lMailSMTPAccount = new System.Windows.Forms.Label();
            this.tbMailSMTPAccount = new System.Windows.Forms.TextBox();
            this.lMailSMTPPassword = new System.Windows.Forms.Label();
            this.tbMailSMTPPassword = new System.Windows.Forms.TextBox();
            this.lMailFromSMTPAddress = new System.Windows.Forms.Label();
            this.tbMailFromSMTPAddress = new System.Windows.Forms.TextBox();
            this.lMailToSMTPAddress = new System.Windows.Forms.Label();
            this.tbMailToSMTPAddress = new System.Windows.Forms.TextBox();
            this.lMailSignature = new System.Windows.Forms.Label();
            this.tbMailSignature = new System.Windows.Forms.TextBox();
            this.cbMailHTML = new System.Windows.Forms.CheckBox();
            this.cbShowGenericMail = new System.Windows.Forms.CheckBox();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudNewsUpdatingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMailSMTPPort)).BeginInit();
            this.gbDisplay.SuspendLayout();
            this.gbStatistics.SuspendLayout();
            this.gbNews.SuspendLayout();
            this.gbWebsite.SuspendLayout();
            this.gbMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDisplay
            // 
            this.gbDisplay.Controls.Add(this.cbGGAShowAsDetails);
            this.gbDisplay.Controls.Add(this.cbResultsShowAsDetails);
            this.gbDisplay.Controls.Add(this.cbQuickResult);
            this.gbDisplay.Controls.Add(this.cbHighlightPlayersSameBranch);
            this.gbDisplay.Location = new System.Drawing.Point(12, 12);
            this.gbDisplay.Name = "gbDisplay";
            this.gbDisplay.Size = new System.Drawing.Size(350, 120);
            this.gbDisplay.Text = "Visualizzazione";
            // 
            // cbGGAShowAsDetails
            // 
            this.cbGGAShowAsDetails.Location = new System.Drawing.Point(10, 20);
            this.cbGGAShowAsDetails.Name = "cbGGAShowAsDetails";
            this.cbGGAShowAsDetails.Size = new System.Drawing.Size(330, 20);
            this.cbGGAShowAsDetails.TabIndex = 0;
            // 
            // cbResultsShowAsDetails
            // 
            this.cbResultsShowAsDetails.Location = new System.Drawing.Point(10, 44);
            this.cbResultsShowAsDetails.Name = "cbResultsShowAsDetails";
            this.cbResultsShowAsDetails.Size = new System.Drawing.Size(330, 20);
            this.cbResultsShowAsDetails.TabIndex = 1;
            this.cbResultsShowAsDetails.Text = "Risultati in dettaglio";
            // 
            // cbQuickResult
            // 
            this.cbQuickResult.Location = new System.Drawing.Point(10, 68);
            this.cbQuickResult.Name = "cbQuickResult";
            this.cbQuickResult.Size = new System.Drawing.Size(330, 20);
            this.cbQuickResult.TabIndex = 2;
            this.cbQuickResult.Text = "Inserimento dei risultati con un clic";
            // 
            // cbHighlightPlayersSameBranch
            // 
            this.cbHighlightPlayersSameBranch.Location = new System.Drawing.Point(10, 92);
            this.cbHighlightPlayersSameBranch.Name = "cbHighlightPlayersSameBranch";
            this.cbHighlightPlayersSameBranch.Size = new System.Drawing.Size(330, 20);
            this.cbHighlightPlayersSameBranch.TabIndex = 3;
            this.cbHighlightPlayersSameBranch.Text = "Evidenzia i giocatori con un compagno";
            // 
            // gbStatistics
            // 
            this.gbStatistics.Controls.Add(this.cbSumBranchInGameStatistics);
            this.gbStatistics.Controls.Add(this.cbAlsoNoteEndedGGAInGameStatistics);
            this.gbStatistics.Controls.Add(this.cbSaveStatisticFiltersValue);
            this.gbStatistics.Location = new System.Drawing.Point(12, 138);
            this.gbStatistics.Name = "gbStatistics";
            this.gbStatistics.Size = new System.Drawing.Size(350, 96);
            this.gbStatistics.Text = "Statistiche";
            // 
            // cbSumBranchInGameStatistics
            // 
            this.cbSumBranchInGameStatistics.Location = new System.Drawing.Point(10, 20);
            this.cbSumBranchInGameStatistics.Name = "cbSumBranchInGameStatistics";
            this.cbSumBranchInGameStatistics.Size = new System.Drawing.Size(330, 20);
            this.cbSumBranchInGameStatistics.TabIndex = 4;
            this.cbSumBranchInGameStatistics.Text = "Somma le categorie nelle statistiche dei giochi";
            // 
            // cbAlsoNoteEndedGGAInGameStatistics
            // 
            this.cbAlsoNoteEndedGGAInGameStatistics.Location = new System.Drawing.Point(10, 44);
            this.cbAlsoNoteEndedGGAInGameStatistics.Name = "cbAlsoNoteEndedGGAInGameStatistics";
            this.cbAlsoNoteEndedGGAInGameStatistics.Size = new System.Drawing.Size(330, 20);
            this.cbAlsoNoteEndedGGAInGameStatistics.TabIndex = 5;
            // 
            // cbSaveStatisticFiltersValue
            // 
            this.cbSaveStatisticFiltersValue.Location = new System.Drawing.Point(10, 68);
            this.cbSaveStatisticFiltersValue.Name = "cbSaveStatisticFiltersValue";
            this.cbSaveStatisticFiltersValue.Size = new System.Drawing.Size(330, 20);
            this.cbSaveStatisticFiltersValue.TabIndex = 6;
            this.cbSaveStatisticFiltersValue.Text = "Ricorda ordinamenti e filtri";
            // 
            // gbNews
            // 
            this.gbNews.Controls.Add(this.cbShowNews);
            this.gbNews.Controls.Add(this.lNewsUpdatingTime);
            this.gbNews.Controls.Add(this.nudNewsUpdatingTime);
            this.gbNews.Controls.Add(this.cbCheckProgramUpdates);
            this.gbNews.Location = new System.Drawing.Point(12, 240);
            this.gbNews.Name = "gbNews";
            this.gbNews.Size = new System.Drawing.Size(350, 96);
            this.gbNews.Text = "Avvisi e aggiornamenti";
            // 
            // cbShowNews
            // 
            this.cbShowNews.Location = new System.Drawing.Point(10, 20);
            this.cbShowNews.Name = "cbShowNews";
            this.cbShowNews.Size = new System.Drawing.Size(330, 20);
            this.cbShowNews.TabIndex = 7;
            this.cbShowNews.Text = "Mostra gli avvisi del club";
            // 
            // lNewsUpdatingTime
            // 
            this.lNewsUpdatingTime.Location = new System.Drawing.Point(10, 47);
            this.lNewsUpdatingTime.Name = "lNewsUpdatingTime";
            this.lNewsUpdatingTime.Size = new System.Drawing.Size(120, 13);
            this.lNewsUpdatingTime.Text = "Secondi per avviso";
            // 
            // nudNewsUpdatingTime
            // 
            this.nudNewsUpdatingTime.Location = new System.Drawing.Point(140, 44);
            this.nudNewsUpdatingTime.Name = "nudNewsUpdatingTime";
            this.nudNewsUpdatingTime.Size = new System.Drawing.Size(70, 22);
            this.nudNewsUpdatingTime.TabIndex = 8;
            this.nudNewsUpdatingTime.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            // 
            // cbCheckProgramUpdates
            // 
            this.cbCheckProgramUpdates.Location = new System.Drawing.Point(10, 70);
            this.cbCheckProgramUpdates.Name = "cbCheckProgramUpdates";
            this.cbCheckProgramUpdates.Size = new System.Drawing.Size(330, 20);
            this.cbCheckProgramUpdates.TabIndex = 9;
            this.cbCheckProgramUpdates.Text = "Controlla gli aggiornamenti del programma";
            // 
            // gbWebsite
            // 
            this.gbWebsite.Controls.Add(this.lWebsiteUsername);
            this.gbWebsite.Controls.Add(this.tbWebsiteUsername);
            this.gbWebsite.Controls.Add(this.lWebsitePassword);
            this.gbWebsite.Controls.Add(this.tbWebsitePassword);
            this.gbWebsite.Location = new System.Drawing.Point(12, 342);
            this.gbWebsite.Name = "gbWebsite";
            this.gbWebsite.Size = new System.Drawing.Size(350, 80);
            this.gbWebsite.Text = "Account del sito";
            // 
            // lWebsiteUsername
            // 
            this.lWebsiteUsername.Location = new System.Drawing.Point(10, 23);
            this.lWebsiteUsername.Name = "lWebsiteUsername";
            this.lWebsiteUsername.Size = new System.Drawing.Size(90, 13);
            this.lWebsiteUsername.Text = "Utente";
            // 
            // tbWebsiteUsername
            // 
            this.tbWebsiteUsername.Location = new System.Drawing.Point(110, 20);
            this.tbWebsiteUsername.Name = "tbWebsiteUsername";
            this.tbWebsiteUsername.Size = new System.Drawing.Size(200, 22);
            this.tbWebsiteUsername.TabIndex = 10;
            // 
            // lWebsitePassword
            // 
            this.lWebsitePassword.Location = new System.Drawing.Point(10, 51);
            this.lWebsitePassword.Name = "lWebsitePassword";
            this.lWebsitePassword.Size = new System.Drawing.Size(90, 13);
            this.lWebsitePassword.Text = "Password";
            // 
            // tbWebsitePassword
            // 
            this.tbWebsitePassword.Location = new System.Drawing.Point(110, 48);
            this.tbWebsitePassword.Name = "tbWebsitePassword";
            this.tbWebsitePassword.Size = new System.Drawing.Size(200, 22);
            this.tbWebsitePassword.TabIndex = 11;
            this.tbWebsitePassword.PasswordChar = '*';
            // 
            // gbMail
            // 
            this.gbMail.Controls.Add(this.lMailSMTPHost);
            this.gbMail.Controls.Add(this.tbMailSMTPHost);
            this.gbMail.Controls.Add(this.lMailSMTPPort);
            this.gbMail.Controls.Add(this.nudMailSMTPPort);
            this.gbMail.Controls.Add(this.lMailSMTPAccount);
            this.gbMail.Controls.Add(this.tbMailSMTPAccount);
            this.gbMail.Controls.Add(this.lMailSMTPPassword);
            this.gbMail.Controls.Add(this.tbMailSMTPPassword);
            this.gbMail.Controls.Add(this.lMailFromSMTPAddress);
            this.gbMail.Controls.Add(this.tbMailFromSMTPAddress);
            this.gbMail.Controls.Add(this.lMailToSMTPAddress);
            this.gbMail.Controls.Add(this.tbMailToSMTPAddress);
            this.gbMail.Controls.Add(this.lMailSignature);
            this.gbMail.Controls.Add(this.tbMailSignature);
            this.gbMail.Controls.Add(this.cbMailHTML);
            this.gbMail.Controls.Add(this.cbShowGenericMail);
            this.gbMail.Location = new System.Drawing.Point(372, 12);
            this.gbMail.Name = "gbMail";
            this.gbMail.Size = new System.Drawing.Size(370, 330);
            this.gbMail.Text = "Posta";
            // 
            // lMailSMTPHost
            // 
            this.lMailSMTPHost.Location = new System.Drawing.Point(10, 23);
            this.lMailSMTPHost.Name = "lMailSMTPHost";
            this.lMailSMTPHost.Size = new System.Drawing.Size(90, 13);
            this.lMailSMTPHost.Text = "Server SMTP";
            // 
            // tbMailSMTPHost
            // 
            this.tbMailSMTPHost.Location = new System.Drawing.Point(110, 20);
            this.tbMailSMTPHost.Name = "tbMailSMTPHost";
            this.tbMailSMTPHost.Size = new System.Drawing.Size(240, 22);
            this.tbMailSMTPHost.TabIndex = 12;
            // 
            // lMailSMTPPort
            // 
            this.lMailSMTPPort.Location = new System.Drawing.Point(10, 51);
            this.lMailSMTPPort.Name = "lMailSMTPPort";
            this.lMailSMTPPort.Size = new System.Drawing.Size(90, 13);
            this.lMailSMTPPort.Text = "Porta";
            // 
            // nudMailSMTPPort
            // 
            this.nudMailSMTPPort.Location = new System.Drawing.Point(110, 48);
            this.nudMailSMTPPort.Name = "nudMailSMTPPort";
            this.nudMailSMTPPort.Size = new System.Drawing.Size(70, 22);
            this.nudMailSMTPPort.TabIndex = 13;
            this.nudMailSMTPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            // 
            // lMailSMTPAccount
            // 
            this.lMailSMTPAccount.Location = new System.Drawing.Point(10, 79);
            this.lMailSMTPAccount.Name = "lMailSMTPAccount";
            this.lMailSMTPAccount.Size = new System.Drawing.Size(90, 13);
            this.lMailSMTPAccount.Text = "Account";
            // 
            // tbMailSMTPAccount
            // 
            this.tbMailSMTPAccount.Location = new System.Drawing.Point(110, 76);
            this.tbMailSMTPAccount.Name = "tbMailSMTPAccount";
            this.tbMailSMTPAccount.Size = new System.Drawing.Size(240, 22);
            this.tbMailSMTPAccount.TabIndex = 14;
            // 
            // lMailSMTPPassword
            // 
            this.lMailSMTPPassword.Location = new System.Drawing.Point(10, 107);
            this.lMailSMTPPassword.Name = "lMailSMTPPassword";
            this.lMailSMTPPassword.Size = new System.Drawing.Size(90, 13);
            this.lMailSMTPPassword.Text = "Password";
            // 
            // tbMailSMTPPassword
            // 
            this.tbMailSMTPPassword.Location = new System.Drawing.Point(110, 104);
            this.tbMailSMTPPassword.Name = "tbMailSMTPPassword";
            this.tbMailSMTPPassword.Size = new System.Drawing.Size(240, 22);
            this.tbMailSMTPPassword.TabIndex = 15;
            this.tbMailSMTPPassword.PasswordChar = '*';
            // 
            // lMailFromSMTPAddress
            // 
            this.lMailFromSMTPAddress.Location = new System.Drawing.Point(10, 135);
            this.lMailFromSMTPAddress.Name = "lMailFromSMTPAddress";
            this.lMailFromSMTPAddress.Size = new System.Drawing.Size(90, 13);
            this.lMailFromSMTPAddress.Text = "Mittente";
            // 
            // tbMailFromSMTPAddress
            // 
            this.tbMailFromSMTPAddress.Location = new System.Drawing.Point(110, 132);
            this.tbMailFromSMTPAddress.Name = "tbMailFromSMTPAddress";
            this.tbMailFromSMTPAddress.Size = new System.Drawing.Size(240, 22);
            this.tbMailFromSMTPAddress.TabIndex = 16;
            // 
            // lMailToSMTPAddress
            // 
            this.lMailToSMTPAddress.Location = new System.Drawing.Point(10, 163);
            this.lMailToSMTPAddress.Name = "lMailToSMTPAddress";
            this.lMailToSMTPAddress.Size = new System.Drawing.Size(90, 13);
            this.lMailToSMTPAddress.Text = "Destinatario";
            // 
            // tbMailToSMTPAddress
            // 
            this.tbMailToSMTPAddress.Location = new System.Drawing.Point(110, 160);
            this.tbMailToSMTPAddress.Name = "tbMailToSMTPAddress";
            this.tbMailToSMTPAddress.Size = new System.Drawing.Size(240, 22);
            this.tbMailToSMTPAddress.TabIndex = 17;
            // 
            // lMailSignature
            // 
            this.lMailSignature.Location = new System.Drawing.Point(10, 191);
            this.lMailSignature.Name = "lMailSignature";
            this.lMailSignature.Size = new System.Drawing.Size(90, 13);
            this.lMailSignature.Text = "Firma";
            // 
            // tbMailSignature
            // 
            this.tbMailSignature.Location = new System.Drawing.Point(110, 188);
            this.tbMailSignature.Name = "tbMailSignature";
            this.tbMailSignature.Size = new System.Drawing.Size(240, 80);
            this.tbMailSignature.TabIndex = 18;
            this.tbMailSignature.Multiline = true;
            this.tbMailSignature.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // cbMailHTML
            // 
            this.cbMailHTML.Location = new System.Drawing.Point(10, 276);
            this.cbMailHTML.Name = "cbMailHTML";
            this.cbMailHTML.Size = new System.Drawing.Size(330, 20);
            this.cbMailHTML.TabIndex = 19;
            this.cbMailHTML.Text = "Posta in HTML";
            // 
            // cbShowGenericMail
            // 
            this.cbShowGenericMail.Location = new System.Drawing.Point(10, 300);
            this.cbShowGenericMail.Name = "cbShowGenericMail";
            this.cbShowGenericMail.Size = new System.Drawing.Size(330, 20);
            this.cbShowGenericMail.TabIndex = 20;
            this.cbShowGenericMail.Text = "Invio di posta generica";
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(757, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 21;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(757, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 22;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // fSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(844, 434);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.gbMail);
            this.Controls.Add(this.gbWebsite);
            this.Controls.Add(this.gbNews);
            this.Controls.Add(this.gbStatistics);
            this.Controls.Add(this.gbDisplay);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "fSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni";
            ((System.ComponentModel.ISupportInitialize)(this.nudNewsUpdatingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMailSMTPPort)).EndInit();
            this.gbDisplay.ResumeLayout(false);
            this.gbDisplay.PerformLayout();
            this.gbStatistics.ResumeLayout(false);
            this.gbStatistics.PerformLayout();
            this.gbNews.ResumeLayout(false);
            this.gbNews.PerformLayout();
            this.gbWebsite.ResumeLayout(false);
            this.gbWebsite.PerformLayout();
            this.gbMail.ResumeLayout(false);
            this.gbMail.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
