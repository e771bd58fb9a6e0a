/*
 * Downloads the data files named in a table of server file names and dates from a web service,
 * then shows each file's outcome in a list. The constructor keeps the table and the local paths.
 * Calling SetVisible(false) before the form is shown makes it run out of sight. The Shown event
 * runs Download, and a hidden form then closes itself with OK. Each file is handled in its own try
 * block, so one failure marks only that row and the other files are still processed.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// Takes the data files from the club's web service: each listed file that is missing here or
    /// older than the server's copy is downloaded. Hidden, it does so without showing itself and
    /// closes with OK.
    /// </summary>
    public partial class fUpdates : Form
    {
        private readonly string msProgram;
        /// <summary>
        /// Keys are server file names; values are the server's dates, read with Convert.ToDateTime.
        /// </summary>
        private readonly Hashtable mhtFilesVersion;
        private readonly string msGamesFilename;
        private readonly string msPlayersFilename;
        private bool mbVisible = true;

        public fUpdates(string sProgram, bool bIsAdmin, Hashtable htFilesVersion, ImageList ilImages, Settings cSettings, Players cPlayers,
            string sGamesFilename, string sPlayersFilename, int iYear, int iWidth, int iHeight, bool bAutomaticDataUpdates)
        {
            InitializeComponent();
            Dialogs.Resize(this, iWidth, iHeight);
            lvFiles.SmallImageList = ilImages;
            msProgram = sProgram;
            mhtFilesVersion = htFilesVersion;
            msGamesFilename = sGamesFilename;
            msPlayersFilename = sPlayersFilename;
        }

        /// <summary>
        /// Call this before the form is shown, because the Shown handler reads mbVisible once the
        /// download ends.
        /// </summary>
        public void SetVisible(bool bVisible)
        {
            mbVisible = bVisible;
            Opacity = bVisible ? 1 : 0;
            ShowInTaskbar = bVisible;
            if (!bVisible)
            {
                // Out of sight for the moment it is open.
                StartPosition = FormStartPosition.Manual;
                Location = new System.Drawing.Point(-10000, -10000);
            }
        }

        private void fUpdates_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Download();
            Cursor = Cursors.Default;
            // A hidden form has no user to press Ok, so it closes itself by setting DialogResult,
            // which ends a modal dialog.
            if (!mbVisible)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>Where a listed file belongs here: games, players, or a circuit.</summary>
        private string LocalFilename(string sFile)
        {
            if (sFile == Path.GetFileName(msGamesFilename))
            {
                return msGamesFilename;
            }
            if (sFile == Path.GetFileName(msPlayersFilename))
            {
                return msPlayersFilename;
            }
            // Any name other than the games or players file is a circuit; CircuitData builds its
            // path inside a Circuits folder beside the players file.
            return new CircuitData(sFile).Filename(Path.Combine(Path.GetDirectoryName(msPlayersFilename), "Circuits"));
        }

        private void Download()
        {
            lvFiles.Items.Clear();
            Labyrinth.WSSarah cWSSarah = new Labyrinth.WSSarah();
            foreach (DictionaryEntry deFile in mhtFilesVersion)
            {
                string sFile = deFile.Key.ToString();
                // Entries that are not .xml get no row and are never requested.
                if (Path.GetExtension(sFile) != ".xml")
                {
                    continue;
                }
                ListViewItem lvItem = lvFiles.Items.Add(sFile);
                try
                {
                    DateTime dtServer = Convert.ToDateTime(deFile.Value);
                    lvItem.SubItems.Add(dtServer.ToString("g"));
                    string sLocal = LocalFilename(sFile);
                    // Equal dates count as current: a local file last written at 10:00 against a
                    // server date of 10:00 is not downloaded again.
                    if (File.Exists(sLocal) && File.GetLastWriteTime(sLocal) >= dtServer)
                    {
                        lvItem.SubItems.Add("Aggiornato");
                        // 24, 23 and 26 are indices into the image list given to the constructor.
                        lvItem.ImageIndex = 24;
                        continue;
                    }
                    byte[] abFile = cWSSarah.GetFile(Environment.UserName, Environment.MachineName, msProgram, Application.ProductVersion, sFile);
                    File.WriteAllBytes(sLocal, abFile);
                    // The copy takes the server's date, so it counts as up to date from now on.
                    File.SetLastWriteTime(sLocal, dtServer);
                    lvItem.SubItems.Add("Scaricato");
                    lvItem.ImageIndex = 23;
                }
                catch (Exception ex)
                {
                    lvItem.SubItems.Add("Errore: " + ex.Message);
                    lvItem.ImageIndex = 26;
                }
            }
            // Sorts the rows ascending by file name, as the list's Sorting property is set to
            // Ascending.
            lvFiles.Sort();
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
