/*
 * Window that shows one circuit of games at a time. On start it creates the data folders, loads
 * settings, players and games from XML files, asks a web service whether the user is an
 * administrator and which file versions the server holds, and then loads the last chosen circuit
 * file. LoadCircuit is the hub: it rebuilds the toolbar from the circuit's rounds, compares local
 * files with the server dates, may run an automatic update, and then redraws the title. Dialogs
 * for games, circuits, results, settings, statistics and mail share the same settings, players and
 * circuit objects, and most confirmed dialogs end in a save or a reload. One timer cycles news
 * from the web service on a button; another closes the program once a companion executable has
 * been launched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Windows.Forms;

using Sarah;

namespace Bubo
{
    public class fMain : System.Windows.Forms.Form
    {
        #region Dichiarazioni
        
        /// <summary>
        /// Set only by IsAdmin, from the web service answer, and false whenever there is no
        /// connection. It decides which settings menus appear, whether results open as editable and
        /// whether CheckData compares files at all.
        /// </summary>
        private bool mbIsAdmin;
        /// <summary>
        /// Created in the constructor after settings and updates have been handled; it loads
        /// players from the players file and opens the players dialog.
        /// </summary>
        private PlayersManager mcPlayersManager;
        /// <summary>
        /// Index into mlNews of the message now on bNews; it wraps to 0 when it reaches miNewsMax.
        /// </summary>
        private int miNewsCounter;
        /// <summary>
        /// Toggles between 0 and 1 on each news tick to alternate the news button colour.
        /// </summary>
        private int miNewsCounterColor;
        /// <summary>
        /// Number of news entries read in ShowNews; it stays equal to mlNews.Count because both
        /// grow together.
        /// </summary>
        private int miNewsMax;
        
        #endregion

        #region Variabili
        
        /// <summary>
        /// False when an administrator's local circuit, players or games file is older than the
        /// date the server lists for it. It hides the editing menus, blocks editing in results and
        /// adds a warning to the title.
        /// </summary>
        private bool mbAllDataUpdated = true;
        /// <summary>
        /// Guard held true while LoadCircuit runs an automatic update, so that the circuit reload
        /// done inside that update does not start another one.
        /// </summary>
        private bool mbAutomaticUpdating = false;
        /// <summary>
        /// Executable file name with the extension lower-cased; CheckUpdates matches it against the
        /// server's file entries to find the program version.
        /// </summary>
        private string msBubo = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + Path.GetExtension(Application.ExecutablePath).ToLower();
        private string msSarah = string.Empty;
        /// <summary>
        /// Encrypts the website credentials before they are written to the settings file and
        /// decrypts them after reading.
        /// </summary>
        private ProtectionManager mcProtection = new ProtectionManager();

        /// <summary>
        /// Maps a file name to the server's value for it: the date string for .xml and .pdf files
        /// and the version string for others. It is filled by CheckUpdates and read by CheckData
        /// and the updates dialog.
        /// </summary>
        private Hashtable mhtFilesVersion = new Hashtable();
        private string msFilesPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Files");
        private string msTempPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Temp");
        private string msHelpFilename = string.Empty;

        private Settings mcSettings = new Settings();
        private string msSettingsFilename = string.Empty;

        private Players mcPlayers = new Players();
        private string msPlayersFilename = string.Empty;

        private Games mcGames = new Games();
        private string msGamesFilename = string.Empty;

        private string msGGAFilesPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Files\\GGA");
        private string msCircuitsFilesPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Files\\Circuits");
        /// <summary>
        /// Circuit shown when the settings hold no last circuit name.
        /// </summary>
        private string msCircuitName = Properties.Resources.King;
        private string msCircuitSuffix = string.Empty;
        /// <summary>
        /// Circuit year; the constructor moves it one year forward from September on, and the saved
        /// settings can override it.
        /// </summary>
        private int miCircuitYear = DateTime.Now.Year;
        /// <summary>
        /// Circuit currently loaded; LoadCircuit clears it and then replaces it with the
        /// deserialized file.
        /// </summary>
        private Circuit mcCircuit = new Circuit();

        /// <summary>
        /// Formatted news lines shown in turn on bNews.
        /// </summary>
        private List<string> mlNews = new List<string>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbLabyrinth;
        private System.Windows.Forms.ToolStrip tsToolbar;
        private ToolStripButton tsbAbout;
        private ToolStripDropDownButton tsddbSettings;
        private ToolStripMenuItem tsmiSettingsPlayers;
        private ToolStripMenuItem tsmiSettingsGames;
        private ToolStripMenuItem tsmiSettingsCircuits;
        private ToolStripMenuItem tsmiSettingsGeneral;
        private ToolStripDropDownButton tsddbResults;
        private Label lCircuit;
        private Label lGame;
        private Label lYear;
        private ToolStripButton tsbSarah;
        private ToolStripDropDownButton tsddbStatistics;
        private ToolStripMenuItem tsmiStatisticsGeneral;
        private ToolStripButton tsbCircuits;
        private ToolStripMenuItem tsmiStatisticsCircuits;
        private ToolStripMenuItem tsmiStatisticsPlayers;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel3;
        private ToolStripMenuItem tsmiStatisticsCircuitsGeneral;
        /// <summary>
        /// Started after another executable is launched; its first tick exits the application.
        /// </summary>
        private Timer tExit;
        private ToolStripButton tsbUpdates;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel4;
        /// <summary>
        /// Drives the news rotation; ShowNews sets its interval from the settings.
        /// </summary>
        private Timer tNews;
        private Button bNews;
        private ToolStripButton tsbHelp;
        /// <summary>
        /// The four hidden KoH/KoD/KoC/KoS menu items only supply the images that AddToolbarButtons
        /// puts on the results menu entries.
        /// </summary>
        private ToolStripMenuItem tsmiKoHGame;
        private ToolStripMenuItem tsmiKoDGame;
        private ToolStripMenuItem tsmiKoCGame;
        private ToolStripMenuItem tsmiKoSGame;
        private ToolStripMenuItem tsmiStatisticsPlayersResults;
        private ToolStripMenuItem tsmiStatisticsPlayersPresences;
        private PictureBox pbCircuit;
        private ToolStripButton tsddbRanking;
        private ToolStripButton tsddbMail;
        /// <summary>
        /// Shared image list passed to every dialog; SetImage takes entries 10 to 13 from it for
        /// the four branch types.
        /// </summary>
        private ImageList ilImages;
        private PictureBox pbCircuitType;
        private ToolStripMenuItem tsmiStatisticsPlayersGenerals;
        private ToolStripMenuItem tsmiStatisticsCircuitsPresences;
        private ToolStripButton tsbHallOfFame;
        
        #endregion

        #region Windows API
        
        /// <summary>
        /// Flags for mouse_event; OR-ing the down and up flags makes one call produce a full left
        /// click.
        /// </summary>
        const int MOUSEEVENTF_LEFTDOWN = 0x02;
        const int MOUSEEVENTF_LEFTUP = 0x04;
        const int MOUSEEVENTF_RIGHTDOWN = 0x08;
        const int MOUSEEVENTF_RIGHTUP = 0x10;

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo);

        /// <summary>
        /// WM_PARENTNOTIFY reaches the form when a child control gets a mouse press, and the low
        /// word of WParam carries the mouse message.
        /// </summary>
        const int WM_PARENTNOTIFY = 0x0210;
        const int WM_LBUTTONDOWN = 0x0201;
        /// <summary>
        /// Catches a left press on a child control while another form is active. If the press lands
        /// on the toolbar, a synthetic click is injected so that the press acts on the toolbar item
        /// rather than only activating the window. All messages then go on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (m.WParam.ToInt32() == WM_LBUTTONDOWN)
                {
                    // When this form is already active the toolbar receives the click normally, so
                    // nothing is injected.
                    if (!ReferenceEquals(Form.ActiveForm, this))
                    {
                        // GetChildAtPoint needs client coordinates, so the screen cursor position
                        // is converted first.
                        Point pt = PointToClient(Cursor.Position);
                        Control ctrl = GetChildAtPoint(pt);
                        // Only Windows has user32's mouse_event; elsewhere the click goes on to
                        // the toolbar as it is.
                        if (ctrl is ToolStrip && Environment.OSVersion.Platform == PlatformID.Win32NT)
                        {
                            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, (uint)pt.X, (uint)pt.Y, 0, 0);
                        }
                    }
                }
            }
            // Every message, including the handled ones, must still reach the base window
            // procedure, or the form would stop painting and responding.
            base.WndProc(ref m);
        }
        #endregion

        #region Costruttori

        /// <summary>
        /// The order of steps matters: settings must be loaded before their credentials are
        /// decrypted, and the credentials must be decrypted before IsAdmin sends them. CheckUpdates
        /// must fill mhtFilesVersion before Updates and LoadCircuit use it. The saved circuit
        /// choice is applied only after Updates has reloaded the settings.
        /// </summary>
        public fMain()
        {
            //
            // Richiesta del progettista di Windows Form
            //
            InitializeComponent();

            // The data folders are created up front, so later file reads and writes only need to
            // check whether the files exist.
            if (!Directory.Exists(msTempPath))
            {
                Directory.CreateDirectory(msTempPath);
            }
            if (!Directory.Exists(msGGAFilesPath))
            {
                Directory.CreateDirectory(msGGAFilesPath);
            }
            if (!Directory.Exists(msCircuitsFilesPath))
            {
                Directory.CreateDirectory(msCircuitsFilesPath);
            }
            if (!Directory.Exists(msFilesPath))
            {
                Directory.CreateDirectory(msFilesPath);
            }

            msPlayersFilename = Path.Combine(msFilesPath, "Sarah.Players.xml");
            msGamesFilename = Path.Combine(msFilesPath, "Sarah.Games.xml");
            msSettingsFilename = Path.Combine(msFilesPath, "Sarah.Settings.xml");
            msHelpFilename = Path.Combine(msFilesPath, "Bubo Help.pdf");

            // The circuit year moves forward from September. For example, in October of one year
            // the default circuit year is the following year.
            if (DateTime.Now.Month >= 9)
            {
                miCircuitYear++;
            }

            // When no settings file exists, LoadSettings writes defaults, so mcSettings is usable
            // from here on.
            LoadSettings();
            GetWebsiteCredential();
            IsAdmin();

            // CheckUpdates also records the server file versions. It returns true only if a newer
            // program exists and the user agreed to download it; DownloadUpdates then launches the
            // updater and arms tExit.
            if (CheckUpdates())
            {
                DownloadUpdates();
            }

            mcPlayersManager = new PlayersManager(msCircuitsFilesPath, msPlayersFilename);
            // Players must be loaded before Updates, because the updates dialog receives
            // mcPlayers.
            mcPlayersManager.LoadPlayers(ref mcPlayers);
            // Automatic update with the default argument: it does nothing offline, and otherwise
            // it reloads settings, players and games and tries LoadCircuit with the circuit chosen
            // so far.
            Updates();
            LoadGames();
            // A positive saved year replaces the year computed above, so the September rule only
            // applies when nothing was saved.
            if (mcSettings.cCircuitsSettings.iLastCircuitYear > 0)
            {
                miCircuitYear = mcSettings.cCircuitsSettings.iLastCircuitYear;
            }

            if (!string.IsNullOrEmpty(mcSettings.cCircuitsSettings.sLastCircuitName))
            {
                msCircuitName = mcSettings.cCircuitsSettings.sLastCircuitName;
            }

            if (!string.IsNullOrEmpty(mcSettings.cCircuitsSettings.sLastCircuitSuffix))
            {
                msCircuitSuffix = mcSettings.cCircuitsSettings.sLastCircuitSuffix;
            }

            // When the chosen circuit file is missing or unreadable, the user is sent to the
            // circuit selection if at least one circuit file exists. With no circuit files at all,
            // the circuit, Sarah and statistics buttons are disabled.
            if (!LoadCircuit())
            {
                if (CheckCircuit())
                {
                    OpenCircuits(true);
                }
                else
                {
                    tsbCircuits.Enabled = false;
                    tsbSarah.Enabled = false;
                    tsddbStatistics.Enabled = false;
                }
            }
           
            // News, Sarah button and title are set last because they depend on the settings and
            // the circuit loaded above.
            ShowNews();
            SetSarah();
            SetTitle();
            // The help button appears only when the PDF sits in the Files folder.
            tsbHelp.Visible = File.Exists(msHelpFilename);
        }

        /// <summary>
        /// Points msSarah at Sarah.exe beside this executable and hides its toolbar button when
        /// that file is absent; tsbSarah_Click checks the path again before launching.
        /// </summary>
        private void SetSarah()
        {
            msSarah = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Sarah.exe");
            tsbSarah.Text = Properties.Resources.Sarah + "\r\n" + Properties.Resources.SarahDescription;
            if (!File.Exists(msSarah))
            {
                tsbSarah.Visible = false;
            }
        }
        #endregion

        #region Cose che servono sempre
        /// <summary>
        /// Closing the window, including the Application.Exit from tExit, writes the settings, so
        /// the last circuit choice is remembered.
        /// </summary>
        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Reports whether the circuits folder holds at least one file matching the circuit
        /// pattern; the loop returns on the first match.
        /// </summary>
        private bool CheckCircuit()
        {
            string[] asFiles = Directory.GetFiles(msCircuitsFilesPath, CircuitData.GetPattern());
            foreach (string sFile in asFiles)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decrypts the stored website username and password in place, leaving empty values
        /// untouched. With bDecrypt false nothing changes. Calling it twice on the same values
        /// would decrypt already plain text, so it is only called right after settings have been
        /// read from disk.
        /// </summary>
        private void GetWebsiteCredential(bool bDecrypt = true)
        {
            if (!string.IsNullOrEmpty(mcSettings.sWebsiteUsername) & bDecrypt)
            {
                mcSettings.sWebsiteUsername = mcProtection.DeCrypt(mcSettings.sWebsiteUsername);
            }

            if (!string.IsNullOrEmpty(mcSettings.sWebsitePassword) & bDecrypt)
            {
                mcSettings.sWebsitePassword = mcProtection.DeCrypt(mcSettings.sWebsitePassword);
            }
        }

        #endregion

        #region Gestione schermo
        /// <summary>
        /// Scales a 30-unit base by the multiplier. Convert.ToInt16 rounds to the nearest even on
        /// halves: 0.25 gives 7.5 and then 8, while 0.75 gives 22.5 and then 22.
        /// </summary>
        public static int GetBorder(double dMultiplier = 1)
        {
            return Convert.ToInt16(dMultiplier * 30);
        }

        private void tsmiSettingsPlayers_Click(object sender, System.EventArgs e)
        {
            // The players dialog receives mcPlayers by reference, so whatever it assigns there
            // replaces this form's player list.
            mcPlayersManager.OpenPlayers(this, ref mcPlayers, mcCircuit, msCircuitName, msCircuitSuffix, ilImages, Width, Height);
        }

        private void tsmiSettingsGames_Click(object sender, System.EventArgs e)
        {
            OpenGames();
        }

        private void tsmiSettingsCircuits_Click(object sender, System.EventArgs e)
        {
            OpenCircuits();
        }

        private void tsbCircuits_Click(object sender, System.EventArgs e)
        {
            // Opens the circuit dialog in selection-only mode, unlike the settings menu entry,
            // which opens it for editing.
            OpenCircuits(true);
        }

        private void tsddbRanking_Click(object sender, EventArgs e)
        {
            OpenRanking();
        }

        private void tsmiSettingsGeneral_Click(object sender, System.EventArgs e)
        {
            OpenSettings();
        }

        /// <summary>
        /// Puts the toolbar into its no-circuit state before a load. The settings menus are shown
        /// according to the admin and data-updated flags, the results, ranking and mail buttons are
        /// disabled, and the generated round entries are removed. AddToolbarButtons then re-enables
        /// what the loaded circuit allows.
        /// </summary>
        private void RemoveToolbarButtons()
        {
            tsbUpdates.Visible = Internet.IsConnectedToInternet();
            tsddbMail.Visible = mbIsAdmin;
            tsmiSettingsPlayers.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsGames.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsCircuits.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsGeneral.Visible = mbIsAdmin;
            // The handler is detached here so that AddToolbarButtons, which attaches it for
            // non-administrators, never attaches it twice across reloads; removing a handler that
            // is not attached has no effect.
            tsddbSettings.Click -= new EventHandler(tsmiSettingsGeneral_Click);
            tsddbResults.Enabled = false;
            tsddbRanking.Enabled = false;
            tsddbMail.Enabled = false;
            // Items are removed from the last index down, so the remaining indices stay valid
            // while the collection shrinks.
            for (int i = tsddbResults.DropDownItems.Count; i > 0; i--)
            {
                tsddbResults.DropDownItems.RemoveAt(i - 1);
            }
        }

        /// <summary>
        /// Builds one results menu entry per round of the loaded circuit and enables the toolbar
        /// accordingly. With no rounds it returns at once, which leaves the disabled state set by
        /// RemoveToolbarButtons.
        /// </summary>
        private void AddToolbarButtons()
        {
            if (mcCircuit.lCircuitGames.Count == 0)
            {
                return;
            }

            ToolStripMenuItem tsmi = null;

            int iCounter = 0;

            // The default icon is the results button's own image. The branch of the game that
            // matches the circuit's first round picks one of the hidden KoH/KoD/KoC/KoS item
            // images instead. The search stops at the first game with that name, even when its
            // branch matches none of the four.
            System.Drawing.Image image = tsddbResults.Image;
            foreach (Game cGame in mcGames.lGames)
            {
                if (cGame.sName == mcCircuit.lCircuitGames[0].sName)
                {
                    if (cGame.sBranch == Sarah.Properties.Resources.KoH)
                    {
                        image = tsmiKoHGame.Image;
                        break;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoD)
                    {
                        image = tsmiKoDGame.Image;
                        break;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoC)
                    {
                        image = tsmiKoCGame.Image;
                        break;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoS)
                    {
                        image = tsmiKoSGame.Image;
                        break;
                    }
                    break;
                }
            }

            foreach (CircuitGame cCircuitGame in mcCircuit.lCircuitGames)
            {
                tsmi = new ToolStripMenuItem();
                // Text such as "1° Round Name" uses a one-based number; ampersands are doubled so
                // that the menu shows them literally instead of treating them as mnemonic markers.
                tsmi.Text = (iCounter + 1).ToString() + "° " + Bubo.Properties.Resources.Round + " " + cCircuitGame.sName.Replace("&", "&&");
                tsmi.ToolTipText = Sarah.Properties.Resources.Results + " " + tsmi.Text;
                tsmi.Click += new EventHandler(tsCircuitGames_Click);
                // Rounds with no scores yet are shown in orange-red.
                tsmi.ForeColor = cCircuitGame.lCircuitGameScore.Count > 0 ? System.Drawing.SystemColors.WindowText : Color.OrangeRed;
                tsddbResults.DropDownItems.Add(tsmi);
                tsmi.Image = image;
                // The zero-based round index goes into Tag, where tsCircuitGames_Click reads it
                // back for OpenResults.
                tsmi.Tag = iCounter;
                iCounter++;
            }

            tsbCircuits.Enabled = true;
            tsbSarah.Enabled = true;
            tsddbStatistics.Enabled = true;

            tsbUpdates.Visible = Internet.IsConnectedToInternet();
            tsddbMail.Visible = mbIsAdmin;
            tsmiSettingsPlayers.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsGames.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsCircuits.Visible = mbIsAdmin && mbAllDataUpdated;
            tsmiSettingsGeneral.Visible = mbIsAdmin;
            // For non-administrators the settings menu items are hidden, so a click on the
            // Settings button itself opens the general settings.
            if (!mbIsAdmin)
            {
                tsddbSettings.Click += new EventHandler(tsmiSettingsGeneral_Click);
            }

            tsddbResults.Enabled = tsddbResults.DropDownItems.Count > 0;
            tsddbRanking.Enabled = tsddbResults.DropDownItems.Count > 0;
            // Mail needs at least one round, a complete SMTP configuration and a recipient
            // address.
            tsddbMail.Enabled = tsddbResults.DropDownItems.Count > 0 && IsMailEnabled() && !string.IsNullOrEmpty(mcSettings.sMailToSMTPAddress);
        }

        /// <summary>
        /// True only when host, a positive port, account, password and sender address are all set.
        /// </summary>
        private bool IsMailEnabled()
        {
            return !string.IsNullOrEmpty(mcSettings.sMailSMTPHost) && mcSettings.iMailSMTPPort > 0 && !string.IsNullOrEmpty(mcSettings.sMailSMTPAccount) && !string.IsNullOrEmpty(mcSettings.sMailSMTPPassword) && !string.IsNullOrEmpty(mcSettings.sMailFromSMTPAddress);
        }

        private void tsCircuitGames_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // The Tag holds the int stored by AddToolbarButtons; it is turned back into a round
            // index through its string form.
            OpenResults(Convert.ToInt16(tsmi.Tag.ToString()));
        }

        /// <summary>
        /// Starts Sarah through the shell and, if the process starts, arms tExit so that this
        /// program closes on the next tick. Launch errors are swallowed and the program stays open.
        /// </summary>
        private void tsbSarah_Click(object sender, System.EventArgs e)
        {
            if (!File.Exists(msSarah))
            {
                return;
            }

            try
            {
                Process cProcess = new Process();
                cProcess.StartInfo.RedirectStandardOutput = false;
                cProcess.StartInfo.Arguments = string.Empty;
                cProcess.StartInfo.FileName = msSarah;
                cProcess.StartInfo.UseShellExecute = true;
                if (cProcess.Start())
                {
                    tExit.Enabled = true;
                    tExit.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void tsddbMail_Click(object sender, System.EventArgs e)
        {
            SendMail();
        }

        private void tsbAbout_Click(object sender, System.EventArgs e)
        {
            // The About dialog receives the players, games and settings files plus the current
            // circuit's file, whose path is built from the same name, suffix and year as in
            // LoadCircuit.
            ArrayList alFiles = new ArrayList();
            alFiles.Add(msPlayersFilename);
            alFiles.Add(msGamesFilename);
            alFiles.Add(msSettingsFilename);
            alFiles.Add(CircuitData.Filename(msCircuitsFilesPath, msCircuitName, msCircuitSuffix, miCircuitYear));
            Sarah.fAbout cAbout = new Sarah.fAbout(mbIsAdmin, mcSettings, Properties.Resources.AboutText, Properties.Resources.WrittenBy, alFiles, IsMailEnabled());
            cAbout.ShowDialog(this);
            cAbout.Dispose();
        }

        /// <summary>
        /// Opens the help PDF through the shell with the default viewer; a missing file or a launch
        /// error leaves the click without effect.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            if (!File.Exists(msHelpFilename))
            {
                return;
            }

            try
            {
                System.Diagnostics.Process cProcess = new Process();
                cProcess.StartInfo.RedirectStandardOutput = false;
                cProcess.StartInfo.Arguments = string.Empty;
                cProcess.StartInfo.FileName = msHelpFilename;
                cProcess.StartInfo.UseShellExecute = true;
                cProcess.Start();
            }
            catch (Exception)
            {
            }
        }

        private void tsbHallOfFame_Click(object sender, EventArgs e)
        {
            // The wait cursor is set and DoEvents lets it repaint before the dialog constructor
            // does its work.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fHallOfFame cHallOfFame = new fHallOfFame(ilImages, mcSettings, mcGames, mcPlayers, msCircuitsFilesPath, Width, Height);
            cHallOfFame.ShowDialog(this);
            cHallOfFame.Dispose();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each statistics handler follows the same pattern: wait cursor, a modal fStatistics of
        /// one StatisticType, dispose, then restore the cursor.
        /// </summary>
        private void tsmiStatisticsCircuitsGeneral_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.CircuitsGenerals, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();

            // Writes mcSettings, which the dialog received, back to disk together with the current
            // circuit choice. The general statistics handler below skips this step.
            SaveSettings();
            Cursor = Cursors.Default;
        }

        private void tsmiStatisticsCircuitsPresences_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.CircuitsPresences, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();
            SaveSettings();
            Cursor = Cursors.Default;
        }

        private void tsmiStatisticsPlayersGenerals_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.PlayersGenerals, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();
            SaveSettings();
            Cursor = Cursors.Default;
        }

        private void tsmiStatisticsPlayersResults_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.PlayersResults, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();

            SaveSettings();
            Cursor = Cursors.Default;
        }

        private void tsmiStatisticsPlayersPresences_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.PlayersPresences, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();
            SaveSettings();
            Cursor = Cursors.Default;
        }

        private void tsmiStatisticsGeneral_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            fStatistics cStatistics = new fStatistics(ilImages, mcSettings, mcPlayers, msCircuitsFilesPath, StatisticType.General, Width, Height);
            cStatistics.ShowDialog(this);
            cStatistics.Dispose();

            Cursor = Cursors.Default;
        }

        private void tsbUpdates_Click(object sender, System.EventArgs e)
        {
            // Manual update: the dialog is shown visibly, and data is reloaded only if it closes
            // with OK.
            Updates(false);
        }
        #endregion

        #region Gestione giochi

        /// <summary>
        /// Opens the games editor. On OK the edited list replaces mcGames and is saved. The renames
        /// the dialog reports are then applied to the loaded circuit's rounds, so that they keep
        /// pointing at the renamed games.
        /// </summary>
        private void OpenGames()
        {
            // Filled by the games dialog with pairs of old and new names.
            ModifiedGames cGames = new ModifiedGames();
            fGames cfGames = new fGames(ilImages, mcGames, cGames, Width, Height);
            if (cfGames.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                mcGames = cfGames.GetGames();
                SaveGames();
            }
            cfGames.Dispose();

            // cGames holds the renames only when the dialog was confirmed with OK.
            bool bSave = false;
            // Every round whose name equals an old name takes the new name. For example, a rename
            // from "A" to "B" changes each round named "A", and the circuit file is rewritten once
            // at the end.
            foreach (ModifiedGame cMG in cGames.lModifiedGames)
            {
                foreach (CircuitGame cCG in mcCircuit.lCircuitGames)
                {
                    if (cMG.sOldName == cCG.sName)
                    {
                        cCG.sName = cMG.sName;
                        bSave = true;
                    }
                }
            }

            if (bSave)
            {
                SaveCircuit();
            }
        }

        /// <summary>
        /// Reads the games XML into mcGames. A missing file keeps the current list; a read or parse
        /// error is shown and also keeps the current list.
        /// </summary>
        private void LoadGames()
        {
            if (!File.Exists(msGamesFilename))
                return;
            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Games));
                using (TextReader tr = new StreamReader(msGamesFilename))
                {
                    mcGames = (Games)cXml.Deserialize(tr);
                    tr.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the games file with the serialized mcGames; an error is only shown in a
        /// message box.
        /// </summary>
        private void SaveGames()
        {
            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Games));
                using (TextWriter tw = new StreamWriter(msGamesFilename))
                {
                    cXml.Serialize(tw, mcGames);
                    tw.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Gestione circuiti

        /// <summary>
        /// Shows the circuit dialog for the current name, suffix and year. On OK the chosen circuit
        /// becomes current and is loaded; on cancel nothing changes.
        /// </summary>
        private void OpenCircuits(bool bSelectionOnly = false)
        {
            fCircuits cCircuits = new fCircuits(ilImages, mcSettings, mcGames, msCircuitsFilesPath, msCircuitName, msCircuitSuffix,
                miCircuitYear, bSelectionOnly, Width, Height);
            if (cCircuits.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                msCircuitName = cCircuits.GetCircuitName();
                msCircuitSuffix = cCircuits.GetCircuitSuffix();
                miCircuitYear = cCircuits.GetCircuitYear();
                LoadCircuit();
            }            
            cCircuits.Dispose();
        }

        /// <summary>
        /// Builds the visible period and title from the loaded circuit. The period runs from the
        /// circuit's start year, or one year before its year when no start year is set, to
        /// miCircuitYear. For example, iYear 2024 with no start year gives "2023-2024".
        /// </summary>
        private void SetTitle()
        {
            string sPeriod = (mcCircuit.iYear - 1).ToString("0000");
            if (mcCircuit.iStartYear != 0)
            {
                sPeriod = mcCircuit.iStartYear.ToString("0000");
            }

            string sYear = sPeriod + "-" + miCircuitYear.ToString("0000");

            // The two labels are moved right by lGame's current width and then left by the width
            // of the new name, so their right edges stay put. For example, an old width of 120 and
            // a new name measuring 150 move both labels 30 pixels left.
            lCircuit.Left = lCircuit.Left + lGame.Width;
            lGame.Left = lGame.Left + lGame.Width;

            // A temporary CircuitData supplies the detailed name built from the circuit name and
            // suffix.
            Sarah.CircuitData cData = new Sarah.CircuitData();
            cData.SetName(msCircuitName);
            cData.SetSuffix(msCircuitSuffix);

            int iWidth = TextRenderer.MeasureText(cData.GetDetailedName(), lGame.Font).Width;
            lCircuit.Left = lCircuit.Left - iWidth;
            lGame.Left = lGame.Left - iWidth;

            lCircuit.Text = Properties.Resources.Circuit;
            lGame.Text = cData.GetDetailedName();
            lYear.Text = sYear;

            // The window title joins product name, version, circuit, period, optional description
            // and status. Admin mode and outdated data add their own markers.
            Text = Application.ProductName + " " + Application.ProductVersion + " - " + Properties.Resources.Circuit + " " + cData.GetDetailedName() + " " + sYear;
            if (!string.IsNullOrEmpty(mcCircuit.sDescription))
            {
                Text = Text + " (" + mcCircuit.sDescription + ")";
            }
            Text = Text + " - " + mcCircuit.sStatus;
            if (mbIsAdmin)
            {
                Text = Text + " [Admin]";
            }

            if (!mbAllDataUpdated)
            {
                Text = Text + " *** I DATI NON SONO AGGIORNATI ***";
            }

            tsddbResults.Text = cData.GetDetailedName() + "\r\n" + Sarah.Properties.Resources.Results + " " + sYear;
            tsddbRanking.Text = cData.GetDetailedName() + "\r\n" + Sarah.Properties.Resources.Rankings + " " + sYear;
            tsddbMail.Text = cData.GetDetailedName() + "\r\n" + Sarah.Properties.Resources.Mail + " " + sYear;
            pbCircuitType.Visible = SetImage();
        }

        /// <summary>
        /// Shows the branch icon of the game that matches the circuit's first round and returns
        /// whether one was set. With no rounds, no matching game or an unknown branch the image
        /// stays cleared and the result is false.
        /// </summary>
        private bool SetImage()
        {
            pbCircuitType.Image = null;
            if (mcCircuit.lCircuitGames.Count == 0)
            {
                return false;
            }

            foreach (Game cGame in mcGames.lGames)
            {
                if (cGame.sName == mcCircuit.lCircuitGames[0].sName)
                {
                    if (cGame.sBranch == Sarah.Properties.Resources.KoH)
                    {
                        pbCircuitType.Image = ilImages.Images[10];
                        return true;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoD)
                    {
                        pbCircuitType.Image = ilImages.Images[11];
                        return true;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoC)
                    {
                        pbCircuitType.Image = ilImages.Images[12];
                        return true;
                    }
                    else if (cGame.sBranch == Sarah.Properties.Resources.KoS)
                    {
                        pbCircuitType.Image = ilImages.Images[13];
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reloads the current circuit and returns whether its file was read. Flags and toolbar are
        /// reset first, so a missing or broken file leaves the form in its no-circuit state.
        /// </summary>
        private bool LoadCircuit()
        {
            mbAllDataUpdated = true;
            mcCircuit.Clear();
            RemoveToolbarButtons();

            // The file path comes from folder, name, suffix and year, so changing any of these
            // fields selects a different file.
            string sCircuitFile = CircuitData.Filename(msCircuitsFilesPath, msCircuitName, msCircuitSuffix, miCircuitYear);
            if (!File.Exists(sCircuitFile))
                return false;

            // Each CheckData call returns false once the flag is false, so the three assignments
            // act as a logical AND over circuit, players and games files.
            mbAllDataUpdated = CheckData(sCircuitFile);
            mbAllDataUpdated = CheckData(msPlayersFilename);
            mbAllDataUpdated = CheckData(msGamesFilename);

            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Circuit));
                using (TextReader tr = new StreamReader(sCircuitFile))
                {
                    mcCircuit = (Circuit)cXml.Deserialize(tr);
                    tr.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            // Toolbar buttons are built after deserialization and before the update check, so that
            // they reflect the file as read.
            AddToolbarButtons();
            // When data is outdated and a connection exists, an automatic update is tried and the
            // files are checked again. The update reloads the circuit, and that reload starts no
            // update of its own: a file the update could not take would start one without end.
            if (!mbAllDataUpdated && !mbAutomaticUpdating)
            {
                if (Internet.IsConnectedToInternet())
                {
                    mbAutomaticUpdating = true;
                    if (Updates(true))
                    {
                        // Controlla se i dati sono aggiornati
                        mbAllDataUpdated = true;
                        mbAllDataUpdated = CheckData(sCircuitFile);
                        mbAllDataUpdated = CheckData(msPlayersFilename);
                        mbAllDataUpdated = CheckData(msGamesFilename);
                    }
                    mbAutomaticUpdating = false;
                }
            }
            // The title is redrawn last, so that it shows the final data-updated state.
            SetTitle();
            return true;
        }

        /// <summary>
        /// Returns whether one file is up to date, chained through mbAllDataUpdated. Only
        /// administrators are checked: a file counts as outdated when its last write time is
        /// earlier than the date the server lists for its name. Files the server does not list, and
        /// every file for other users, count as current.
        /// </summary>
        private bool CheckData(string sFile)
        {
            if (!mbAllDataUpdated)
                return false;

            if (mbIsAdmin)
            {
                if (mhtFilesVersion.Contains(Path.GetFileName(sFile)))
                {
                    DateTime dt1 = System.IO.File.GetLastWriteTime(sFile);
                    // The server value is a date string, parsed with the current culture's rules.
                    DateTime dt2 = Convert.ToDateTime(mhtFilesVersion[Path.GetFileName(sFile)]);
                    if (dt1 < dt2)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Overwrites the current circuit's file with mcCircuit; an error is only shown in a
        /// message box.
        /// </summary>
        private void SaveCircuit()
        {
            string sCircuitFile = CircuitData.Filename(msCircuitsFilesPath, msCircuitName, msCircuitSuffix, miCircuitYear);
            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Circuit));
                using (TextWriter tw = new StreamWriter(sCircuitFile))
                {
                    cXml.Serialize(tw, mcCircuit);
                    tw.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Non-administrators and ended circuits get the read-only results form; otherwise the
        /// editable one, where editing is allowed only while the data is up to date. Either way, an
        /// OK result reloads the circuit so the toolbar and title reflect any change.
        /// </summary>
        private void OpenResults(int iRound)
        {
            if (!mbIsAdmin || mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded)
            {
                fReadOnlyResults cResults = new fReadOnlyResults(ilImages, msCircuitsFilesPath, msPlayersFilename, mcSettings,
                    mcPlayers, mcCircuit, msCircuitName, msCircuitSuffix, iRound, Width, Height);
                if (cResults.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    LoadCircuit();
                }
                cResults.Dispose();
            }
            else
            {
                fResults cResults = new fResults(mbIsAdmin && mbAllDataUpdated, ilImages, msCircuitsFilesPath, msPlayersFilename, mcSettings,
                    mcPlayers, mcPlayersManager, mcCircuit, msCircuitName, msCircuitSuffix, iRound, Width, Height);
                if (cResults.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    LoadCircuit();
                }
                cResults.Dispose();
            }
        }
        #endregion

        #region Gestione impostazioni
        /// <summary>
        /// On OK the new settings replace the old ones and are saved. Admin rights are asked again
        /// because the credentials may differ, and circuit and news are reloaded, since both depend
        /// on admin mode and settings.
        /// </summary>
        private void OpenSettings()
        {
            fSettings cfSettings = new fSettings(mbIsAdmin, mcSettings, Width, Height, Properties.Resources.Circuit, Properties.Resources.Circuits);
            if (cfSettings.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                mcSettings = cfSettings.GetSettings();
                // Passing false leaves the credentials as the dialog returned them, without
                // decrypting them.
                GetWebsiteCredential(false);
                SaveSettings();
                IsAdmin();
                LoadCircuit();
                ShowNews();
            }
            cfSettings.Dispose();
        }

        /// <summary>
        /// Missing file: defaults are written to disk at once. A parse error is shown and the
        /// previous mcSettings object is kept. The signature's stored line-break marker is then
        /// turned back into real line breaks.
        /// </summary>
        private void LoadSettings()
        {
            if (!File.Exists(msSettingsFilename))
            {
                CreateSettings();
                SaveSettings();
                return;
            }

            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Settings));
                using (TextReader tr = new StreamReader(msSettingsFilename))
                {
                    mcSettings = (Settings)cXml.Deserialize(tr);
                    tr.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            mcSettings.sMailSignature = mcSettings.sMailSignature.Replace("&#13;&#10", Environment.NewLine);
        }

        /// <summary>
        /// For writing, the signature's line breaks are replaced by the marker and the credentials
        /// encrypted; the current circuit choice is stored too. After writing, the in-memory values
        /// go back to plain form even if writing failed, so the rest of the form always sees
        /// decrypted credentials.
        /// </summary>
        private void SaveSettings()
        {
            mcSettings.sMailSignature = mcSettings.sMailSignature.Replace(Environment.NewLine, "&#13;&#10");
            mcSettings.sWebsiteUsername = mcProtection.Crypt(mcSettings.sWebsiteUsername);
            mcSettings.sWebsitePassword = mcProtection.Crypt(mcSettings.sWebsitePassword);
            mcSettings.cCircuitsSettings.iLastCircuitYear = miCircuitYear;
            mcSettings.cCircuitsSettings.sLastCircuitName = msCircuitName;
            mcSettings.cCircuitsSettings.sLastCircuitSuffix = msCircuitSuffix;

            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Settings));
                using (TextWriter tw = new StreamWriter(msSettingsFilename))
                {
                    cXml.Serialize(tw, mcSettings);
                    tw.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            mcSettings.sMailSignature = mcSettings.sMailSignature.Replace("&#13;&#10", Environment.NewLine);
            mcSettings.sWebsiteUsername = mcProtection.DeCrypt(mcSettings.sWebsiteUsername);
            mcSettings.sWebsitePassword = mcProtection.DeCrypt(mcSettings.sWebsitePassword);
        }

        /// <summary>
        /// Defaults for a first run; the news interval is in seconds and ShowNews turns it into
        /// milliseconds.
        /// </summary>
        private void CreateSettings()
        {
            mcSettings.bCheckProgramUpdates = true;
            mcSettings.bSumBranchInGameStatistics = true;
            mcSettings.bSaveStatisticFiltersValue = true;
            mcSettings.bAlsoNoteEndedGGAInGameStatistics = false;
            mcSettings.bShowNews = true;
            mcSettings.iNewsUpdatingTime = 4;
            mcSettings.bGGAShowAsDetails = false;
            mcSettings.bResultsShowAsDetails = false;
            mcSettings.bQuickResult = true;
            mcSettings.bHighlightPlayersSameBranch = true;
            mcSettings.bShowGenericMail = false;
        }
        #endregion

        #region Gestione classifiche

        /// <summary>
        /// Shows the ranking of the loaded circuit; the result of the dialog is not used.
        /// </summary>
        private void OpenRanking()
        {
            fCircuitRanking cfRanking = new fCircuitRanking(ilImages, mcSettings, mcPlayers, mcCircuit, msCircuitName, msCircuitSuffix, Width, Height);
            cfRanking.ShowDialog(this);
            cfRanking.Dispose();
        }
        #endregion

        #region Gestione mail

        /// <summary>
        /// The mail dialog gets the loaded circuit and whether SMTP is fully configured.
        /// </summary>
        private void SendMail()
        {
            fMail cfMail = new fMail(mcSettings, mcPlayers, mcCircuit, msCircuitName, IsMailEnabled(), Width, Height);
            cfMail.ShowDialog(this);
            cfMail.Dispose();
        }
        #endregion

        #region Aggiornamenti

        /// <summary>
        /// Runs the updates dialog and, when data may have changed, reloads everything from disk.
        /// Offline it returns true without doing anything. Automatic mode reloads whatever the
        /// dialog result; manual mode reloads only on OK. The return value is LoadCircuit's result,
        /// or false when nothing was reloaded.
        /// </summary>
        private bool Updates(bool bAutomaticDataUpdates = true)
        {
            if (!Internet.IsConnectedToInternet())
            {
                return true;
            }

            fUpdates cfUpdates = new fUpdates("Bubo", mbIsAdmin, mhtFilesVersion, ilImages, mcSettings, mcPlayers,
                msGamesFilename, msPlayersFilename, mcCircuit.iYear, Width, Height, bAutomaticDataUpdates);
            // In automatic mode the dialog is told not to show itself.
            cfUpdates.SetVisible(!bAutomaticDataUpdates);
            DialogResult dialogResult = cfUpdates.ShowDialog(this);
            cfUpdates.Dispose();
            if (bAutomaticDataUpdates || dialogResult == DialogResult.OK)
            {
                // Settings are reread and their credentials decrypted before players, games and
                // circuit, in the same order as at startup.
                LoadSettings();
                GetWebsiteCredential();
                mcPlayersManager.LoadPlayers(ref mcPlayers);
                LoadGames();
                return LoadCircuit();
            }
            // Without a reload the title is still refreshed.
            SetTitle();

            return false;
        }

        /// <summary>
        /// Resets admin mode, then asks the web service with user, machine, program name, version
        /// and the decrypted website credentials. Offline or on any error the user stays a
        /// non-administrator.
        /// </summary>
        private void IsAdmin()
        {
            mbIsAdmin = false;
            if (!Internet.IsConnectedToInternet())
            {
                return;
            }

            Labyrinth.WSSarah cWSSarah = null;
            try
            {
                cWSSarah = new Labyrinth.WSSarah();
                mbIsAdmin = cWSSarah.IsAdmin(Environment.UserName, 
                                            Environment.MachineName, 
                                            "Bubo",
                                            Application.ProductVersion,
                                            mcSettings.sWebsiteUsername,
                                            mcSettings.sWebsitePassword);
            }
            catch
            {
                cWSSarah.Abort();
            }
        }

        /// <summary>
        /// Asks the server for the program's file list. Each file other than this executable is
        /// recorded once in mhtFilesVersion. Returns true only if program update checks are on, the
        /// server reports a version for this executable, that version is newer and the user answers
        /// Yes.
        /// </summary>
        private bool CheckUpdates()
        {
            // Cleared first, so that offline or on error CheckData finds no server entries and
            // treats all files as current.
            mhtFilesVersion.Clear();
            if (!Internet.IsConnectedToInternet())
            {
                return false;
            }

            Labyrinth.WSSarah cWSSarah = null;
            string sVersion = string.Empty;
            try
            {
                cWSSarah = new Labyrinth.WSSarah();
                XmlNode xmlDocument = cWSSarah.GetVersion(Environment.UserName, Environment.MachineName, "Bubo", Application.ProductVersion);
                foreach (XmlNode cNode in xmlDocument.SelectNodes("Bubo/file"))
                {
                    if (cNode.InnerText == msBubo)
                    {
                        sVersion = cNode.Attributes["version"].Value;
                    }
                    else if (!mhtFilesVersion.Contains(cNode.InnerText))
                    {
                        // Data and PDF files are tracked by date; other files by version. A file
                        // name that appears twice keeps its first value.
                        mhtFilesVersion.Add(cNode.InnerText, (Path.GetExtension(cNode.InnerText) == ".xml" || Path.GetExtension(cNode.InnerText) == ".pdf" ? cNode.Attributes["date"].Value : cNode.Attributes["version"].Value));
                    }
                }
            }
            catch (Exception)
            {
                cWSSarah.Abort();
            }

            if (!mcSettings.bCheckProgramUpdates || string.IsNullOrEmpty(sVersion))
            {
                return false;
            }

            // Each version is read as three single characters at positions 0, 2 and 4. "2.1.4"
            // against "2.2.0" compares major 2 = 2, then minor 1 < 2, so the server copy counts as
            // newer.
            int iMajorL = int.Parse(Application.ProductVersion.Substring(0, 1));
            int iMinorL = int.Parse(Application.ProductVersion.Substring(2, 1));
            int iBuildL = int.Parse(Application.ProductVersion.Substring(4, 1));

            int iMajorO = int.Parse(sVersion.Substring(0, 1));
            int iMinorO = int.Parse(sVersion.Substring(2, 1));
            int iBuildO = int.Parse(sVersion.Substring(4, 1));

            string sText = string.Format(Sarah.Properties.Resources.MsgUpdateFound, sVersion);
            // The question appears only when the server version is newer, because the comparison
            // comes before the message box in the condition; No is the default button.
            if ((iMajorL < iMajorO || (iMajorL == iMajorO && iMinorL < iMinorO) || (iMajorL == iMajorO && iMinorL == iMinorO && iBuildL < iBuildO)) && 
                MessageBox.Show(sText, Sarah.Properties.Resources.MsgInformation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Launches the updater executable with the program name as argument and, once it starts,
        /// arms tExit so this program closes. Without the updater file nothing happens.
        /// </summary>
        private void DownloadUpdates()
        {
            string sPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Gogol.exe");
            if (!File.Exists(sPath))
            {
                return;
            }

            try
            {
                Process cProcess = new Process();
                cProcess.StartInfo.RedirectStandardOutput = false;
                cProcess.StartInfo.Arguments = "Bubo";
                cProcess.StartInfo.FileName = sPath;
                cProcess.StartInfo.UseShellExecute = true;
                if (cProcess.Start())
                {
                    tExit.Enabled = true;
                    tExit.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Application.Exit closes the forms, which fires FormClosing and saves the settings.
        /// </summary>
        private void tExit_Tick(object sender, System.EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region Gestione Avvisi

        /// <summary>
        /// Resets the news state and hides the button, then loads news from the web service when
        /// news is enabled and a connection exists. Each line reads as a long date, "ore", a short
        /// time, the text and an optional bracketed description. The first line is shown at once
        /// and the timer rotates the rest.
        /// </summary>
        private void ShowNews()
        {
            bNews.Visible = false;

            miNewsCounter = 0;
            miNewsMax = 0;
            mlNews.Clear();
            bNews.Text = string.Empty;
            tNews.Stop();
            tNews.Enabled = false;

            if (!mcSettings.bShowNews)
            {
                return;
            }

            if (!Internet.IsConnectedToInternet())
            {
                return;
            }

            Labyrinth.WSSarah cWSSarah = null;
            try
            {
                cWSSarah = new Labyrinth.WSSarah();
                XmlNode xmlDocument = cWSSarah.GetNews(Environment.UserName, Environment.MachineName, "Bubo", Application.ProductVersion);
                foreach (XmlNode cNode in xmlDocument.SelectNodes("Appointment"))
                {
                    DateTime dt = DateTime.Parse(cNode.Attributes["date"].Value);
                    string sDesc = cNode.Attributes["desc"].Value;
                    if (!string.IsNullOrEmpty(sDesc))
                    {
                        sDesc = " [" + sDesc + "]";
                    }

                    mlNews.Add(dt.ToLongDateString() + " ore " + dt.ToShortTimeString() + ": " + cNode.InnerText + sDesc);
                    miNewsMax++;
                }
            }
            catch (Exception)
            {
                // A failure keeps any lines read before it, so a partial list can still be shown.
                cWSSarah.Abort();
            }

            if (miNewsMax > 0)
            {
                bNews.Text = "  " + mlNews[miNewsCounter];
            }

            bNews.Visible = mlNews.Count > 0;
            tNews.Enabled = miNewsMax > 0;
            // The interval is the configured number of seconds, with 4000 ms as fallback for zero
            // or negative values. For example, 6 gives 6000 ms.
            tNews.Interval = mcSettings.iNewsUpdatingTime > 0 ? mcSettings.iNewsUpdatingTime * 1000 : 4000;
            tNews.Start();
        }

        /// <summary>
        /// Moves to the next news line, wrapping to the first: with three lines the index goes 0,
        /// 1, 2, 0. The colour alternates between lCircuit's and lGame's.
        /// </summary>
        private void tNews_Tick(object sender, System.EventArgs e)
        {
            if (mlNews.Count == 0)
            {
                return;
            }

            miNewsCounter++;
            if (miNewsCounter >= miNewsMax)
            {
                miNewsCounter = 0;
            }

            miNewsCounterColor++;
            if (miNewsCounterColor >= 2)
            {
                miNewsCounterColor = 0;
            }

            switch (miNewsCounterColor)
            {
                case 0: bNews.ForeColor = lCircuit.ForeColor; break;
                case 1: bNews.ForeColor = lGame.ForeColor; break;
                case 2: bNews.ForeColor = lYear.ForeColor; break;
            }

            bNews.Text = "  " + mlNews[miNewsCounter];
        }

        /// <summary>
        /// Opens the fixed website through the shell when a connection exists; launch errors are
        /// ignored.
        /// </summary>
        private void bNews_Click(object sender, EventArgs e)
        {
            if (!Internet.IsConnectedToInternet())
            {
                return;
            }

            try
            {
                Process cProcess = new Process();
                cProcess.StartInfo.RedirectStandardOutput = false;
                cProcess.StartInfo.Arguments = string.Empty;
                cProcess.StartInfo.FileName = "http://www.gamesclub.example/";
                cProcess.StartInfo.UseShellExecute = true;
                cProcess.Start();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container's components before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.pbLabyrinth = new System.Windows.Forms.PictureBox();
            this.tsToolbar = new System.Windows.Forms.ToolStrip();
            this.tsbCircuits = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsddbResults = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsddbRanking = new System.Windows.Forms.ToolStripButton();
            this.tsddbMail = new System.Windows.Forms.ToolStripButton();
            this.tsddbSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiSettingsPlayers = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingsGames = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingsCircuits = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingsGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbUpdates = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tsbSarah = new System.Windows.Forms.ToolStripButton();
            this.tsddbStatistics = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiStatisticsCircuits = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsCircuitsGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsCircuitsPresences = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsPlayers = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsPlayersGenerals = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsPlayersResults = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsPlayersPresences = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbHallOfFame = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tsmiKoHGame = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKoDGame = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKoCGame = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKoSGame = new System.Windows.Forms.ToolStripMenuItem();
            this.lCircuit = new System.Windows.Forms.Label();
            this.lGame = new System.Windows.Forms.Label();
            this.lYear = new System.Windows.Forms.Label();
            this.tExit = new System.Windows.Forms.Timer();
            this.tNews = new System.Windows.Forms.Timer();
            this.bNews = new System.Windows.Forms.Button();
            this.pbCircuit = new System.Windows.Forms.PictureBox();
            this.ilImages = new System.Windows.Forms.ImageList();
            this.pbCircuitType = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLabyrinth)).BeginInit();
            this.tsToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCircuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCircuitType)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLabyrinth
            // 
            this.pbLabyrinth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLabyrinth.BackColor = System.Drawing.Color.White;
            this.pbLabyrinth.Image = ((System.Drawing.Image)(resources.GetObject("pbLabyrinth.Image")));
            this.pbLabyrinth.Location = new System.Drawing.Point(100, 107);
            this.pbLabyrinth.Name = "pbLabyrinth";
            this.pbLabyrinth.Size = new System.Drawing.Size(900, 371);
            this.pbLabyrinth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLabyrinth.TabIndex = 0;
            this.pbLabyrinth.TabStop = false;
            // 
            // tsToolbar
            // 
            this.tsToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCircuits,
            this.tsbHelp,
            this.tsbAbout,
            this.toolStripLabel1,
            this.tsddbResults,
            this.tsddbRanking,
            this.tsddbMail,
            this.tsddbSettings,
            this.tsbUpdates,
            this.toolStripLabel3,
            this.tsbSarah,
            this.tsddbStatistics,
            this.tsbHallOfFame,
            this.toolStripLabel2,
            this.toolStripLabel4});
            this.tsToolbar.Location = new System.Drawing.Point(0, 0);
            this.tsToolbar.Name = "tsToolbar";
            this.tsToolbar.Size = new System.Drawing.Size(1084, 54);
            this.tsToolbar.TabIndex = 0;
            // 
            // tsbCircuits
            // 
            this.tsbCircuits.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircuits.Image")));
            this.tsbCircuits.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCircuits.Name = "tsbCircuits";
            this.tsbCircuits.Size = new System.Drawing.Size(49, 51);
            this.tsbCircuits.Text = "Circuiti";
            this.tsbCircuits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbCircuits.ToolTipText = "Permette di selezionare un circuito";
            this.tsbCircuits.Click += new System.EventHandler(this.tsbCircuits_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(36, 51);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbHelp.ToolTipText = "Visualizza l\'help";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(78, 51);
            this.tsbAbout.Text = "Informazioni";
            this.tsbAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAbout.ToolTipText = "Informazioni su Bubo";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(32, 51);
            // 
            // tsddbResults
            // 
            this.tsddbResults.Image = ((System.Drawing.Image)(resources.GetObject("tsddbResults.Image")));
            this.tsddbResults.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbResults.Name = "tsddbResults";
            this.tsddbResults.Size = new System.Drawing.Size(62, 51);
            this.tsddbResults.Text = "Risultati";
            this.tsddbResults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbResults.ToolTipText = "Apre il menù dei risultati";
            // 
            // tsddbRanking
            // 
            this.tsddbRanking.Image = ((System.Drawing.Image)(resources.GetObject("tsddbRanking.Image")));
            this.tsddbRanking.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbRanking.Name = "tsddbRanking";
            this.tsddbRanking.Size = new System.Drawing.Size(60, 51);
            this.tsddbRanking.Text = "Classifica";
            this.tsddbRanking.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbRanking.ToolTipText = "Apra la classifica del circuito";
            this.tsddbRanking.Click += new System.EventHandler(this.tsddbRanking_Click);
            // 
            // tsddbMail
            // 
            this.tsddbMail.Image = ((System.Drawing.Image)(resources.GetObject("tsddbMail.Image")));
            this.tsddbMail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbMail.Name = "tsddbMail";
            this.tsddbMail.Size = new System.Drawing.Size(36, 51);
            this.tsddbMail.Text = "Mail";
            this.tsddbMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbMail.ToolTipText = "Apre il menù delle mail";
            this.tsddbMail.Click += new System.EventHandler(this.tsddbMail_Click);
            // 
            // tsddbSettings
            // 
            this.tsddbSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsddbSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSettingsPlayers,
            this.tsmiSettingsGames,
            this.tsmiSettingsCircuits,
            this.tsmiSettingsGeneral});
            this.tsddbSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsddbSettings.Image")));
            this.tsddbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbSettings.Name = "tsddbSettings";
            this.tsddbSettings.Size = new System.Drawing.Size(88, 51);
            this.tsddbSettings.Text = "Impostazioni";
            this.tsddbSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbSettings.ToolTipText = "Apre il menù delle impostazioni";
            // 
            // tsmiSettingsPlayers
            // 
            this.tsmiSettingsPlayers.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSettingsPlayers.Image")));
            this.tsmiSettingsPlayers.Name = "tsmiSettingsPlayers";
            this.tsmiSettingsPlayers.Size = new System.Drawing.Size(138, 38);
            this.tsmiSettingsPlayers.Text = "Giocatori";
            this.tsmiSettingsPlayers.ToolTipText = "Permette di aggiungere, modificare e cancellare i giocatori";
            this.tsmiSettingsPlayers.Click += new System.EventHandler(this.tsmiSettingsPlayers_Click);
            // 
            // tsmiSettingsGames
            // 
            this.tsmiSettingsGames.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSettingsGames.Image")));
            this.tsmiSettingsGames.Name = "tsmiSettingsGames";
            this.tsmiSettingsGames.Size = new System.Drawing.Size(138, 38);
            this.tsmiSettingsGames.Text = "Giochi";
            this.tsmiSettingsGames.ToolTipText = "Permette di aggiungere, modificare e cancellare i giochi";
            this.tsmiSettingsGames.Click += new System.EventHandler(this.tsmiSettingsGames_Click);
            // 
            // tsmiSettingsCircuits
            // 
            this.tsmiSettingsCircuits.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSettingsCircuits.Image")));
            this.tsmiSettingsCircuits.Name = "tsmiSettingsCircuits";
            this.tsmiSettingsCircuits.Size = new System.Drawing.Size(138, 38);
            this.tsmiSettingsCircuits.Text = "Circuiti";
            this.tsmiSettingsCircuits.ToolTipText = "Permette di aggiungere, modificare e cancellare la struttura di un circuito";
            this.tsmiSettingsCircuits.Click += new System.EventHandler(this.tsmiSettingsCircuits_Click);
            // 
            // tsmiSettingsGeneral
            // 
            this.tsmiSettingsGeneral.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSettingsGeneral.Image")));
            this.tsmiSettingsGeneral.Name = "tsmiSettingsGeneral";
            this.tsmiSettingsGeneral.Size = new System.Drawing.Size(138, 38);
            this.tsmiSettingsGeneral.Text = "Generali";
            this.tsmiSettingsGeneral.ToolTipText = "Impostazioni generali";
            this.tsmiSettingsGeneral.Click += new System.EventHandler(this.tsmiSettingsGeneral_Click);
            // 
            // tsbUpdates
            // 
            this.tsbUpdates.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbUpdates.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpdates.Image")));
            this.tsbUpdates.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpdates.Name = "tsbUpdates";
            this.tsbUpdates.Size = new System.Drawing.Size(91, 51);
            this.tsbUpdates.Text = "Aggiornamenti";
            this.tsbUpdates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbUpdates.ToolTipText = "Controlla e scarica i dati aggiornati";
            this.tsbUpdates.Click += new System.EventHandler(this.tsbUpdates_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel3.Image")));
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(32, 51);
            // 
            // tsbSarah
            // 
            this.tsbSarah.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSarah.Image = ((System.Drawing.Image)(resources.GetObject("tsbSarah.Image")));
            this.tsbSarah.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSarah.Name = "tsbSarah";
            this.tsbSarah.Size = new System.Drawing.Size(40, 51);
            this.tsbSarah.Text = "Sarah";
            this.tsbSarah.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSarah.ToolTipText = "Chiude il programam e passa a Sarah";
            this.tsbSarah.Click += new System.EventHandler(this.tsbSarah_Click);
            // 
            // tsddbStatistics
            // 
            this.tsddbStatistics.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsddbStatistics.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatisticsCircuits,
            this.tsmiStatisticsPlayers,
            this.tsmiStatisticsGeneral});
            this.tsddbStatistics.Image = ((System.Drawing.Image)(resources.GetObject("tsddbStatistics.Image")));
            this.tsddbStatistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbStatistics.Name = "tsddbStatistics";
            this.tsddbStatistics.Size = new System.Drawing.Size(74, 51);
            this.tsddbStatistics.Text = "Statistiche";
            this.tsddbStatistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbStatistics.ToolTipText = "Apre il menù delle statistiche";
            // 
            // tsmiStatisticsCircuits
            // 
            this.tsmiStatisticsCircuits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatisticsCircuitsGeneral,
            this.tsmiStatisticsCircuitsPresences});
            this.tsmiStatisticsCircuits.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsCircuits.Image")));
            this.tsmiStatisticsCircuits.Name = "tsmiStatisticsCircuits";
            this.tsmiStatisticsCircuits.Size = new System.Drawing.Size(138, 38);
            this.tsmiStatisticsCircuits.Text = "Circuiti";
            this.tsmiStatisticsCircuits.ToolTipText = "Statistiche circuiti";
            // 
            // tsmiStatisticsCircuitsGeneral
            // 
            this.tsmiStatisticsCircuitsGeneral.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsCircuitsGeneral.Image")));
            this.tsmiStatisticsCircuitsGeneral.Name = "tsmiStatisticsCircuitsGeneral";
            this.tsmiStatisticsCircuitsGeneral.Size = new System.Drawing.Size(164, 38);
            this.tsmiStatisticsCircuitsGeneral.Text = "Generali";
            this.tsmiStatisticsCircuitsGeneral.Click += new System.EventHandler(this.tsmiStatisticsCircuitsGeneral_Click);
            // 
            // tsmiStatisticsCircuitsPresences
            // 
            this.tsmiStatisticsCircuitsPresences.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsCircuitsPresences.Image")));
            this.tsmiStatisticsCircuitsPresences.Name = "tsmiStatisticsCircuitsPresences";
            this.tsmiStatisticsCircuitsPresences.Size = new System.Drawing.Size(164, 38);
            this.tsmiStatisticsCircuitsPresences.Text = "Partecipazioni";
            this.tsmiStatisticsCircuitsPresences.Click += new System.EventHandler(this.tsmiStatisticsCircuitsPresences_Click);
            // 
            // tsmiStatisticsPlayers
            // 
            this.tsmiStatisticsPlayers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatisticsPlayersGenerals,
            this.tsmiStatisticsPlayersResults,
            this.tsmiStatisticsPlayersPresences});
            this.tsmiStatisticsPlayers.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsPlayers.Image")));
            this.tsmiStatisticsPlayers.Name = "tsmiStatisticsPlayers";
            this.tsmiStatisticsPlayers.Size = new System.Drawing.Size(138, 38);
            this.tsmiStatisticsPlayers.Text = "Giocatori";
            this.tsmiStatisticsPlayers.ToolTipText = "Statistiche giocatori";
            // 
            // tsmiStatisticsPlayersGenerals
            // 
            this.tsmiStatisticsPlayersGenerals.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsPlayersGenerals.Image")));
            this.tsmiStatisticsPlayersGenerals.Name = "tsmiStatisticsPlayersGenerals";
            this.tsmiStatisticsPlayersGenerals.Size = new System.Drawing.Size(164, 38);
            this.tsmiStatisticsPlayersGenerals.Text = "Generali";
            this.tsmiStatisticsPlayersGenerals.Click += new System.EventHandler(this.tsmiStatisticsPlayersGenerals_Click);
            // 
            // tsmiStatisticsPlayersResults
            // 
            this.tsmiStatisticsPlayersResults.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsPlayersResults.Image")));
            this.tsmiStatisticsPlayersResults.Name = "tsmiStatisticsPlayersResults";
            this.tsmiStatisticsPlayersResults.Size = new System.Drawing.Size(164, 38);
            this.tsmiStatisticsPlayersResults.Text = "Risultati";
            this.tsmiStatisticsPlayersResults.Click += new System.EventHandler(this.tsmiStatisticsPlayersResults_Click);
            // 
            // tsmiStatisticsPlayersPresences
            // 
            this.tsmiStatisticsPlayersPresences.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsPlayersPresences.Image")));
            this.tsmiStatisticsPlayersPresences.Name = "tsmiStatisticsPlayersPresences";
            this.tsmiStatisticsPlayersPresences.Size = new System.Drawing.Size(164, 38);
            this.tsmiStatisticsPlayersPresences.Text = "Partecipazioni";
            this.tsmiStatisticsPlayersPresences.Click += new System.EventHandler(this.tsmiStatisticsPlayersPresences_Click);
            // 
            // tsmiStatisticsGeneral
            // 
            this.tsmiStatisticsGeneral.Image = ((System.Drawing.Image)(resources.GetObject("tsmiStatisticsGeneral.Image")));
            this.tsmiStatisticsGeneral.Name = "tsmiStatisticsGeneral";
            this.tsmiStatisticsGeneral.Size = new System.Drawing.Size(138, 38);
            this.tsmiStatisticsGeneral.Text = "Generali";
            this.tsmiStatisticsGeneral.ToolTipText = "Statistiche generali";
            this.tsmiStatisticsGeneral.Click += new System.EventHandler(this.tsmiStatisticsGeneral_Click);
            // 
            // tsbHallOfFame
            // 
            this.tsbHallOfFame.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHallOfFame.Image = ((System.Drawing.Image)(resources.GetObject("tsbHallOfFame.Image")));
            this.tsbHallOfFame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHallOfFame.Name = "tsbHallOfFame";
            this.tsbHallOfFame.Size = new System.Drawing.Size(67, 51);
            this.tsbHallOfFame.Text = "Albo d\'oro";
            this.tsbHallOfFame.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbHallOfFame.ToolTipText = "Visualizza l\'albo d\'oro";
            this.tsbHallOfFame.Click += new System.EventHandler(this.tsbHallOfFame_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel2.Image")));
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(32, 51);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel4.Image")));
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(32, 51);
            // 
            // tsmiKoHGame
            // 
            this.tsmiKoHGame.Image = ((System.Drawing.Image)(resources.GetObject("tsmiKoHGame.Image")));
            this.tsmiKoHGame.Name = "tsmiKoHGame";
            this.tsmiKoHGame.Size = new System.Drawing.Size(144, 38);
            this.tsmiKoHGame.Text = "KoHGame";
            this.tsmiKoHGame.Visible = false;
            // 
            // tsmiKoDGame
            // 
            this.tsmiKoDGame.Image = ((System.Drawing.Image)(resources.GetObject("tsmiKoDGame.Image")));
            this.tsmiKoDGame.Name = "tsmiKoDGame";
            this.tsmiKoDGame.Size = new System.Drawing.Size(144, 38);
            this.tsmiKoDGame.Text = "KoDGame";
            this.tsmiKoDGame.Visible = false;
            // 
            // tsmiKoCGame
            // 
            this.tsmiKoCGame.Image = ((System.Drawing.Image)(resources.GetObject("tsmiKoCGame.Image")));
            this.tsmiKoCGame.Name = "tsmiKoCGame";
            this.tsmiKoCGame.Size = new System.Drawing.Size(144, 38);
            this.tsmiKoCGame.Text = "KoCGame";
            this.tsmiKoCGame.Visible = false;
            // 
            // tsmiKoSGame
            // 
            this.tsmiKoSGame.Image = ((System.Drawing.Image)(resources.GetObject("tsmiKoSGame.Image")));
            this.tsmiKoSGame.Name = "tsmiKoSGame";
            this.tsmiKoSGame.Size = new System.Drawing.Size(144, 38);
            this.tsmiKoSGame.Text = "KoSGame";
            this.tsmiKoSGame.Visible = false;
            // 
            // lCircuit
            // 
            this.lCircuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lCircuit.AutoSize = true;
            this.lCircuit.Font = new System.Drawing.Font("Segoe UI", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCircuit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(107)))));
            this.lCircuit.Location = new System.Drawing.Point(878, 529);
            this.lCircuit.Name = "lCircuit";
            this.lCircuit.Size = new System.Drawing.Size(91, 30);
            this.lCircuit.TabIndex = 2;
            this.lCircuit.Text = "Circuito";
            this.lCircuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lGame
            // 
            this.lGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lGame.AutoSize = true;
            this.lGame.Font = new System.Drawing.Font("Segoe UI", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lGame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(191)))), ((int)(((byte)(0)))));
            this.lGame.Location = new System.Drawing.Point(965, 529);
            this.lGame.Name = "lGame";
            this.lGame.Size = new System.Drawing.Size(0, 30);
            this.lGame.TabIndex = 3;
            this.lGame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lYear
            // 
            this.lYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lYear.AutoSize = true;
            this.lYear.Font = new System.Drawing.Font("Segoe UI", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lYear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(15)))), ((int)(((byte)(28)))));
            this.lYear.Location = new System.Drawing.Point(964, 529);
            this.lYear.Name = "lYear";
            this.lYear.Size = new System.Drawing.Size(0, 30);
            this.lYear.TabIndex = 4;
            this.lYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tExit
            // 
            this.tExit.Tick += new System.EventHandler(this.tExit_Tick);
            // 
            // tNews
            // 
            this.tNews.Interval = 4000;
            this.tNews.Tick += new System.EventHandler(this.tNews_Tick);
            // 
            // bNews
            // 
            this.bNews.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bNews.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bNews.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bNews.FlatAppearance.BorderSize = 0;
            this.bNews.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.bNews.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.bNews.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bNews.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNews.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(89)))), ((int)(((byte)(107)))));
            this.bNews.Image = ((System.Drawing.Image)(resources.GetObject("bNews.Image")));
            this.bNews.Location = new System.Drawing.Point(12, 484);
            this.bNews.Name = "bNews";
            this.bNews.Size = new System.Drawing.Size(1060, 42);
            this.bNews.TabIndex = 1;
            this.bNews.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bNews.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bNews.UseVisualStyleBackColor = true;
            this.bNews.Click += new System.EventHandler(this.bNews_Click);
            // 
            // pbCircuit
            // 
            this.pbCircuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCircuit.Image = ((System.Drawing.Image)(resources.GetObject("pbCircuit.Image")));
            this.pbCircuit.Location = new System.Drawing.Point(924, 378);
            this.pbCircuit.Name = "pbCircuit";
            this.pbCircuit.Size = new System.Drawing.Size(100, 100);
            this.pbCircuit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCircuit.TabIndex = 6;
            this.pbCircuit.TabStop = false;
            // 
            // ilImages
            // 
            this.ilImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilImages.ImageStream")));
            this.ilImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilImages.Images.SetKeyName(0, "Cards Filled-24.png");
            this.ilImages.Images.SetKeyName(1, "Hearts Filled-24.png");
            this.ilImages.Images.SetKeyName(2, "Diamonds Filled-24.png");
            this.ilImages.Images.SetKeyName(3, "Clubs Filled-24.png");
            this.ilImages.Images.SetKeyName(4, "Spades Filled-24.png");
            this.ilImages.Images.SetKeyName(5, "Crown Filled-24.png");
            this.ilImages.Images.SetKeyName(6, "User Male Filled-24.png");
            this.ilImages.Images.SetKeyName(7, "User Female Filled-24.png");
            this.ilImages.Images.SetKeyName(8, "User Male-24.png");
            this.ilImages.Images.SetKeyName(9, "User Female-24.png");
            this.ilImages.Images.SetKeyName(10, "Cards Filled-24.png");
            this.ilImages.Images.SetKeyName(11, "Minecraft Sword Filled-24.png");
            this.ilImages.Images.SetKeyName(12, "Queen Filled-24.png");
            this.ilImages.Images.SetKeyName(13, "Pinball Filled-24.png");
            this.ilImages.Images.SetKeyName(14, "Medal First Place Filled-24.png");
            this.ilImages.Images.SetKeyName(15, "Medal Second Place Filled-24.png");
            this.ilImages.Images.SetKeyName(16, "Medal Third Place Filled-24.png");
            this.ilImages.Images.SetKeyName(17, "Not Applicable Filled-24.png");
            this.ilImages.Images.SetKeyName(18, "User Groups Filled-24.png");
            this.ilImages.Images.SetKeyName(19, "More Filled-24.png");
            this.ilImages.Images.SetKeyName(20, "Circled User Male-24.png");
            this.ilImages.Images.SetKeyName(21, "Circled User Female -24.png");
            this.ilImages.Images.SetKeyName(22, "Help-24.png");
            this.ilImages.Images.SetKeyName(23, "New Filled-24.png");
            this.ilImages.Images.SetKeyName(24, "Ok Filled-24.png");
            this.ilImages.Images.SetKeyName(25, "Upload Filled-24.png");
            this.ilImages.Images.SetKeyName(26, "Error Filled-24.png");
            this.ilImages.Images.SetKeyName(27, "New-24.png");
            this.ilImages.Images.SetKeyName(28, "Uefa Euro Trophy Filled-24.png");
            this.ilImages.Images.SetKeyName(29, "Couple Man Woman Filled-24.png");
            // 
            // pbCircuitType
            // 
            this.pbCircuitType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCircuitType.Image = ((System.Drawing.Image)(resources.GetObject("pbCircuitType.Image")));
            this.pbCircuitType.Location = new System.Drawing.Point(996, 450);
            this.pbCircuitType.Name = "pbCircuitType";
            this.pbCircuitType.Size = new System.Drawing.Size(24, 24);
            this.pbCircuitType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCircuitType.TabIndex = 7;
            this.pbCircuitType.TabStop = false;
            this.pbCircuitType.Visible = false;
            // 
            // fMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1084, 561);
            this.Controls.Add(this.pbCircuitType);
            this.Controls.Add(this.pbCircuit);
            this.Controls.Add(this.bNews);
            this.Controls.Add(this.lYear);
            this.Controls.Add(this.lGame);
            this.Controls.Add(this.lCircuit);
            this.Controls.Add(this.tsToolbar);
            this.Controls.Add(this.pbLabyrinth);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMain";
            this.Text = "Bubo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbLabyrinth)).EndInit();
            this.tsToolbar.ResumeLayout(false);
            this.tsToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCircuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCircuitType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
