/*
 * A Windows Forms dialog for viewing and entering the scores of one round of a circuit, either per
 * player or at pairs. The constructor builds a partner map from every round's scores, then Init
 * sizes the form and calls LoadData. LoadData fills the list with one row per player and lets
 * LoadGames lay the selected round's scores over those rows. Clicks go through SetResult, which
 * opens a score dialog and rewrites row text and each row's Pairs tag through ClearPlayer and
 * SetPlayer. Those rows are the only working copy until SaveCircuit rebuilds the round from them
 * and writes the circuit and players as XML; mbModified tracks unsaved edits for the closing
 * prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sarah;
using Sarah.Properties;

namespace Bubo
{
    /// <summary>
    /// Rows of lvResults use a fixed layout that every method relies on: subitem 0 is the visible
    /// score, 1 is "LastName Name" and serves as the lookup key, 2 the subscore, 3 a copy of the
    /// score used for sorting, and 4 the north/south flag as "True"/"False" text. A " " in subitem
    /// 0 marks a player with no score.
    /// </summary>
    public class fResults : Form
    {

        private string msPath = string.Empty;
        private bool mbIsAdmin = false;
        private string msName = string.Empty;
        private string msSuffix = string.Empty;
        private string msPlayersFilename = string.Empty;
        /// <summary>
        /// Key is "LastName1 Name1" of a score entry; the value is a Player carrying only that
        /// entry's partner names (LastName2, Name2). The first entry met for a key wins.
        /// </summary>
        private Hashtable mhPartners = new Hashtable();
        /// <summary>
        /// Set by any score change in SetResult, cleared by Init and bOk_Click; Exit asks for
        /// confirmation only while it is true.
        /// </summary>
        private bool mbModified = false;
        private Players mcPlayers = null;
        private PlayersManager mcPlayersManager = null;
        private Circuit mcCircuit = null;
        private Sarah.Settings mcSettings = null;
        private ImageList milImages = null;
        /// <summary>
        /// Zero-based index into mcCircuit.lCircuitGames of the round being edited; the title shows
        /// it plus one.
        /// </summary>
        private int miRound = 0;
        private ListViewColumnSorter lvSorter = null;

        /// <summary>
        /// Builds the partner map before Init, because LoadData reads mhPartners for partner names
        /// and highlighting.
        /// </summary>
        public fResults(bool bIsAdmin, ImageList ilImages, string sPath, string sPlayersFilename, Sarah.Settings cSettings, Players cPlayers, PlayersManager cPlayersManager, Circuit cCircuit, string sName, string sSuffix, int iRound, int iWidth, int iHeight)
        {
            this.InitializeComponent();
            this.mbIsAdmin = bIsAdmin;
            this.msName = sName;
            this.msSuffix = sSuffix;
            this.miRound = iRound;
            this.mcCircuit = cCircuit;
            this.mcSettings = cSettings;
            this.mcPlayers = cPlayers;
            this.mcPlayersManager = cPlayersManager;
            this.msPlayersFilename = sPlayersFilename;
            
            // Scans every round, not only miRound, so a player who appeared first in any score of
            // the circuit gets an entry.
            foreach (CircuitGame game in this.mcCircuit.lCircuitGames)
            {
                foreach (CircuitGameScore gamescore in game.lCircuitGameScore)
                {
                    if (!this.mhPartners.Contains(gamescore.sLastName1 + " " + gamescore.sName1))
                    {
                        Player pPartner = new Player();
                        pPartner.sLastName = gamescore.sLastName2;
                        pPartner.sName = gamescore.sName2;
                        this.mhPartners.Add(gamescore.sLastName1 + " " + gamescore.sName1, pPartner);
                    }
                }
            }

            // When editing is off the checkbox is hidden (see the Visible lines below), so the
            // list moves up 27 pixels and grows by the same amount, which keeps its bottom edge in
            // place.
            if (!this.mbIsAdmin || this.mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded) 
            { 
                this.cbAllPlayers.Checked = false;
                this.lvResults.Top = this.lvResults.Top - 27;
                this.lvResults.Height = this.lvResults.Height + 27;                
            }
            this.Init(ilImages, sPath, iWidth, iHeight);

            this.lvResults.View = this.mcSettings.bResultsShowAsDetails ? View.Details : View.SmallIcon;
            
            // A width of -2 makes the list view size these columns itself; the three columns set
            // to 0 hold data the user does not see, and lvResults_ColumnWidthChanging keeps them
            // closed.
            this.chPosition.Width = -2;
            this.chPlayer.Width = -2;
            this.chLastname.Width = 0;
            this.chName.Width = 0;
            this.chNorthSouth.Width = 0;

            this.cbAllPlayers.Visible = this.mbIsAdmin && this.mcCircuit.sStatus != Sarah.Properties.Resources.StatusEnded;
            this.bPlayers.Visible = this.mbIsAdmin && this.mcCircuit.sStatus != Sarah.Properties.Resources.StatusEnded;
            
            CircuitData cData = new CircuitData();
            cData.SetName(this.msName);
            cData.SetSuffix(this.msSuffix);
            cData.SetYear(cCircuit.iYear);
            string sGame = string.Empty;
            if (this.mcCircuit.bMultipleGames)
            {
                // The round's own name is appended only when the circuit has several games per
                // round; otherwise sGame stays empty.
                sGame = ": " + this.mcCircuit.lCircuitGames[this.miRound].sName;
            }
            // Round numbers shown are one-based: with miRound 0 the title carries "1°" before the
            // round and circuit words, the detailed name and the season.
            this.Text = Resources.Results + " " + (this.miRound + 1) + "° " + Bubo.Properties.Resources.Round + " " + Bubo.Properties.Resources.Circuit + " " + cData.GetDetailedName() + " " + cData.GetSeason(this.mcCircuit.iStartYear) + sGame;
            
        }
        
        #region Events

        /// <summary>
        /// Allows to resize correctly the form at the starting
        /// </summary>
        /// <param name="ilImages"></param>
        /// <param name="sPath"></param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        public void Init(ImageList ilImages, string sPath, int iWidth, int iHeight)
        {
            // The size follows the values passed in, less a margin from fMain.GetBorder; when they
            // are too small the form falls back to a fixed size from the same helper.
            if (iWidth > fMain.GetBorder(6.0f))
                this.Width = iWidth - fMain.GetBorder(3.0f);
            else
                this.Width = fMain.GetBorder(2.0f);
            if (iHeight > fMain.GetBorder(3.0f))
                this.Height = iHeight - fMain.GetBorder(2.0f);
            else
                this.Height = fMain.GetBorder(1.0f);
            
            // The same image list serves both views, so the indices returned by GetImage are valid
            // in SmallIcon and Details views alike.
            this.milImages = ilImages;
            this.lvResults.SmallImageList = this.milImages;
            this.lvResults.LargeImageList = this.milImages;
            this.msPath = sPath;
            
            // Gruppi
            this.lvResults.Groups.Add(new ListViewGroup(Resources.Attendees, HorizontalAlignment.Left));
            // Group order matters: code elsewhere uses Groups[0] for players with a score and
            // Groups[1] for players without one.
            this.lvResults.Groups.Add(new ListViewGroup(Resources.Absentees, HorizontalAlignment.Left));

            // Ordina la lista dei giocatori
            this.mcPlayers.lPlayers.Sort(delegate(Player x, Player y)
            {
                // Sorts the shared Players list in place, so its order also changes in the players
                // file the next time SaveCircuit writes it. CompareTo is culture-sensitive, and
                // List.Sort does not keep the order of players with equal last names.
                return x.sLastName.CompareTo(y.sLastName);
            });
            // LoadData returns false when no visible, enabled player exists, and always returns
            // false when editing is off. In that case the list is reloaded with every player
            // shown. Setting Checked also raises cbAllPlayers_CheckedChanged, which calls LoadData
            // itself.
            if (!this.LoadData() && !this.cbAllPlayers.Checked)
            {
                this.cbAllPlayers.Checked = true;
                this.LoadData();
            }

            // Loading can pass through cbAllPlayers_CheckedChanged, so the flag is cleared only
            // after all loading is done.
            this.mbModified = false;
        }

        /// <summary>
        /// Load the list of players into the listview
        /// </summary>
        /// <returns></returns>
        private bool LoadData()
        {
            // The sorter is detached before the list is cleared and filled, so rows are simply
            // appended; the list is sorted once at the end.
            this.lvSorter = null;
            this.lvResults.ListViewItemSorter = null;
            bool bPresent = false;
            this.lvResults.Items.Clear();
            // Rows for players without a score exist only while editing is allowed. Otherwise the
            // list holds only the rows that LoadGames adds for scored players.
            if (this.mbIsAdmin && this.mcCircuit.sStatus != Sarah.Properties.Resources.StatusEnded)
            {
                ListViewItem item = null;
                foreach (Player pPlayer in this.mcPlayers.lPlayers)
                {
                    // bPresent becomes true on the first visible, enabled player; it is what
                    // LoadData returns.
                    if (!bPresent && !pPlayer.bHidden && !pPlayer.bDisabled) bPresent = true; // Almeno un presente
                    // Hidden players never get a row here. Disabled players get one only when "all
                    // players" is checked.
                    if (!pPlayer.bHidden && (this.cbAllPlayers.Checked || !pPlayer.bDisabled))
                    {
                        // " " in subitems 0, 2 and 3 is the no-score marker that SaveCircuit skips
                        // and SetResult reads as -1 and 0.
                        item = this.lvResults.Items.Add(" ");
                        item.SubItems.Add(pPlayer.sLastName + " " + pPlayer.sName);
                        item.SubItems.Add(" ");
                        item.SubItems.Add(" ");
                        item.SubItems.Add(string.Empty);
                        // The image carries the player's gender and disabled state; LoadGames
                        // later reads the gender back from the image index.
                        item.ImageIndex = this.GetImage(pPlayer.bMan, pPlayer.bDisabled);
                        // Every row starts in the absentee group; LoadGames moves it to Groups[0]
                        // when the round has a score for it.
                        item.Group = this.lvResults.Groups[1];
                        // The tag always describes the match from this row's player's side: that
                        // player is Pair1 player 1.
                        Pairs p = new Pairs();
                        p.sPair1LastName1 = pPlayer.sLastName;
                        p.sPair1Name1 = pPlayer.sName;
                        if (this.mhPartners.Contains(pPlayer.sLastName + " " + pPlayer.sName))
                        {
                            Player pPartner = (Player)this.mhPartners[pPlayer.sLastName + " " + pPlayer.sName];
                            p.sPair1LastName2 = pPartner.sLastName;
                            p.sPair1Name2 = pPartner.sName;
                        }
                        item.Tag = p;
                        // OrangeRed marks players found in the partner map, that is, players who
                        // appear as the first player of any score in any round.
                        if (this.mcSettings.bHighlightPlayersSameBranch && this.mhPartners.Contains(pPlayer.sLastName + " " + pPlayer.sName))
                        {
                            item.ForeColor = Color.OrangeRed;
                        }
                    }
                }
            }
            // Every round is passed, but LoadGames acts only on the one flagged as current.
            for (int i = 0; i < this.mcCircuit.lCircuitGames.Count; i++)
            {
                this.LoadGames(this.mcCircuit.lCircuitGames[i], i == this.miRound);
            }

            // Sort keys in order: subitem 3 (score) descending, then subitem 2 (subscore)
            // descending, then subitem 1 (name) ascending. How ListViewColumnSorter compares the
            // texts is up to that class.
            this.lvSorter = new ListViewColumnSorter();
            this.lvResults.ListViewItemSorter = this.lvSorter;
            this.lvSorter.SortColumn1 = 3;
            this.lvSorter.Order1 = SortOrder.Descending;
            this.lvSorter.SortColumn2 = 2;
            this.lvSorter.Order2 = SortOrder.Descending;
            this.lvSorter.SortColumn3 = 1;
            this.lvSorter.Order3 = SortOrder.Ascending;

            this.lvResults.Sort();

            // True if at least one visible, enabled player exists, whether or not that player got
            // a row.
            return bPresent;
        }

        /// <summary>
        /// Maps gender and disabled state to an image index: 6 male, 8 male disabled, 7 female, 9
        /// female disabled.
        /// </summary>
        private int GetImage(bool bMale, bool bDisabled)
        {
            if (bMale)
            {
                if (bDisabled) return 8;
                return 6;
            }
            if (bDisabled) return 9;
            return 7;
        }

        private void LoadGames(CircuitGame game, bool bCurrentRound = false)
        {
            bool bFound = false;
            ListViewItem item = null;
            // Rounds other than the current one add nothing, so the default false makes the call a
            // no-op.
            if (bCurrentRound)
            {
                foreach (CircuitGameScore gamescore in game.lCircuitGameScore)
                {
                    // deve cercare sia nei presenti che negli assenti, perchè potrebbe essere stato aggiunto alla griglia dopo
                    bFound = false;
                    foreach (ListViewItem lvi in this.lvResults.Items)
                    {
                        // Rows are matched by the display text "LastName Name", so a score reaches
                        // a row only when both names match exactly.
                        if (lvi.SubItems[1].Text == gamescore.sLastName1 + " " + gamescore.sName1)
                        {
                            bFound = true;
                            lvi.SubItems[0].Text = gamescore.sScore;
                            lvi.SubItems[2].Text = gamescore.sSubScore;
                            // Subitem 3 repeats the score because it is the first sort key.
                            lvi.SubItems[3].Text = gamescore.sScore;
                            lvi.SubItems[4].Text = gamescore.bNorthSouth.ToString();
                            // The row holds no Player reference, so gender comes back from the
                            // image: 6 or 8 means male. A disabled woman's row (image 9) becomes
                            // image 7, the enabled-female image.
                            lvi.ImageIndex = this.GetImage(lvi.ImageIndex == 6 || lvi.ImageIndex == 8, false); // Presente
                            lvi.Group = this.lvResults.Groups[0];
                            Pairs p = new Pairs();

                            p.sPair1LastName1 = gamescore.sLastName1;
                            p.sPair1Name1 = gamescore.sName1;
                            p.sPair1LastName2 = gamescore.sLastName2;
                            p.sPair1Name2 = gamescore.sName2;
                            
                            p.sPair2LastName1 = gamescore.sOpponentLastName1;
                            p.sPair2Name1 = gamescore.sOpponentName1;
                            p.sPair2LastName2 = gamescore.sOpponentLastName2;
                            p.sPair2Name2 = gamescore.sOpponentName2;

                            p.bPair1NorthSouth = gamescore.bNorthSouth;
                            // Opponents always sit on the other side of the table from pair 1.
                            p.bPair2NorthSouth = !p.bPair1NorthSouth;
                            
                            lvi.Tag = p;
                            
                            if (this.mcSettings.bHighlightPlayersSameBranch && this.mhPartners.Contains(gamescore.sLastName1 + " " + gamescore.sName1))
                            {
                                lvi.ForeColor = Color.OrangeRed;
                            }
                            // Each score fills only the first matching row.
                            break;
                        }
                    }
                    // Assente
                    if (!bFound)
                    {
                        // Reached when no row exists yet, for example for a hidden player, a
                        // disabled player while "all players" is unchecked, or any player when
                        // editing is off. A score whose player is missing from mcPlayers as well
                        // gets no row.
                        foreach (Player pPlayer in this.mcPlayers.lPlayers)
                        {
                            if (pPlayer.sLastName == gamescore.sLastName1 && pPlayer.sName == gamescore.sName1)
                            {
                                item = this.lvResults.Items.Add(gamescore.sScore);
                                item.SubItems.Add(pPlayer.sLastName + " " + pPlayer.sName);
                                item.SubItems.Add(gamescore.sSubScore);
                                item.SubItems.Add(gamescore.sScore);
                                item.SubItems.Add(gamescore.bNorthSouth.ToString());
                                item.ImageIndex = this.GetImage(pPlayer.bMan, false);
                                item.Group = this.lvResults.Groups[0];
                                Pairs p = new Pairs();

                                p.sPair1LastName1 = gamescore.sLastName1;
                                p.sPair1Name1 = gamescore.sName1;
                                p.sPair1LastName2 = gamescore.sLastName2;
                                p.sPair1Name2 = gamescore.sName2;
                                
                                p.sPair2LastName1 = gamescore.sOpponentLastName1;
                                p.sPair2Name1 = gamescore.sOpponentName1;
                                p.sPair2LastName2 = gamescore.sOpponentLastName2;
                                p.sPair2Name2 = gamescore.sOpponentName2;

                                p.bPair1NorthSouth = gamescore.bNorthSouth;
                                p.bPair2NorthSouth = !p.bPair1NorthSouth;

                                item.Tag = p;
                                
                                if (this.mcSettings.bHighlightPlayersSameBranch && this.mhPartners.Contains(pPlayer.sLastName + " " + pPlayer.sName))
                                {
                                    item.ForeColor = Color.OrangeRed;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The flag is cleared before DialogResult closes the form, so the FormClosing handler lets
        /// it close without a prompt.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            this.SaveCircuit();
            this.mbModified = false;
            DialogResult = DialogResult.OK;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, which raises FormClosing; Exit can still
            // cancel the close when edits are unsaved.
            DialogResult = DialogResult.Cancel;
        }

        private void fResults_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.Exit())
            {
                e.Cancel = true;
            }
        }

        private bool Exit()
        {
            if (this.mbModified)
            {
                // Button2 (No) is the default, so pressing Enter keeps the form open and the edits
                // in place.
                if (MessageBox.Show(Sarah.Properties.Resources.MsgQuitEditing, Sarah.Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        private void SaveCircuit()
        {
            bool bFound = false;
            // The target file name is derived from the circuit's path, name, suffix and year
            // through CircuitData.
            string sFullFilename = CircuitData.Filename(this.msPath, this.msName, this.msSuffix, this.mcCircuit.iYear);
            CircuitGame game = this.mcCircuit.lCircuitGames[this.miRound];
            // The current round's scores are replaced entirely by what the rows hold; other rounds
            // are left untouched.
            game.lCircuitGameScore.Clear();
            foreach (ListViewItem item in this.lvResults.Items)
            {
                // Only rows whose score is not the " " marker are saved; cleared rows drop out of
                // the round.
                if (item.SubItems[0].Text != " ")
                {
                    CircuitGameScore gamescore = new CircuitGameScore();
                    gamescore.sScore = item.SubItems[0].Text;
                    gamescore.sSubScore = item.SubItems[2].Text;

                    // Each row is saved from its own side, so at pairs one match gives four
                    // entries, one per player's row, each with its own pair first.
                    Pairs p = (Pairs)item.Tag;
                    
                    gamescore.sLastName1 = p.sPair1LastName1;
                    gamescore.sName1 = p.sPair1Name1;
                    gamescore.sLastName2 = p.sPair1LastName2;
                    gamescore.sName2 = p.sPair1Name2;
                    
                    gamescore.sOpponentLastName1 = p.sPair2LastName1;
                    gamescore.sOpponentName1 = p.sPair2Name1;
                    gamescore.sOpponentLastName2 = p.sPair2LastName2;
                    gamescore.sOpponentName2 = p.sPair2Name2;

                    // Only the first pair's side is stored; the opponents' side is implied as the
                    // opposite.
                    gamescore.bNorthSouth = p.bPair1NorthSouth;

                    int iFound = 0;
                    foreach (Player player in this.mcPlayers.lPlayers)
                    {
                        if (this.mcCircuit.bAtPairs)
                        {
                            // At pairs any of the four names in the entry re-enables the matching
                            // player, so players who played become enabled again.
                            if (player.sLastName == gamescore.sLastName1 && player.sName == gamescore.sName1 || 
                                player.sLastName == gamescore.sLastName2 && player.sName == gamescore.sName2 || 
                                player.sLastName == gamescore.sOpponentLastName1 && player.sName == gamescore.sOpponentName1 || 
                                player.sLastName == gamescore.sOpponentLastName2 && player.sName == gamescore.sOpponentName2)
                            {
                                player.bDisabled = false;
                                bFound = true;
                                iFound = iFound + 1;
                                // At pairs, the scan of one row stops once the four players
                                // are found.
                                if (iFound == 4)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Per player, only the row's own player is re-enabled, and the scan
                            // stops at the first name match.
                            if (player.sLastName == gamescore.sLastName1 && player.sName == gamescore.sName1)
                            {
                                player.bDisabled = false;
                                bFound = true;
                                break;
                            }
                        }
                    }
                    // The entry is added even when no player in mcPlayers matches its names.
                    game.lCircuitGameScore.Add(gamescore);
                }
            }
            // A failed write is only shown in a message box; the method goes on and may still
            // write the players file.
            try
            {
                XmlSerializer cXml = new XmlSerializer(typeof(Circuit));
                // StreamWriter replaces any existing file content.
                using (TextWriter tw = new StreamWriter(sFullFilename))
                {
                    cXml.Serialize(tw, this.mcCircuit);
                    tw.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            // The players file is rewritten only if at least one saved entry matched a player,
            // since only then can a disabled flag have changed.
            if (bFound)
            {
                try
                {
                    XmlSerializer cXml = new XmlSerializer(typeof(Players));
                    using (TextWriter tw = new StreamWriter(this.msPlayersFilename))
                    {
                        cXml.Serialize(tw, this.mcPlayers);
                        tw.Close();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        private void lvResults_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Exactly one of the two mouse handlers acts, chosen by bQuickResult: a double click
            // normally, a single click in quick mode.
            if (this.mcSettings.bQuickResult) return;
            this.SetResult();
            this.lvResults.Sort();// Ordina per posizione (il secondo viene aggiunto solo se il primo non basta)
        }

        private void lvResults_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.mcSettings.bQuickResult) return;
            this.SetResult();
            this.lvResults.Sort();// Ordina per posizione (il secondo viene aggiunto solo se il primo non basta)
        }

        private void SetResult()
        {
            // Nothing can be edited without a selection, without admin rights or once the circuit
            // has ended.
            if (this.lvResults.SelectedItems.Count <= 0) return;
            if (!this.mbIsAdmin) return;
            if (this.mcCircuit.sStatus == Sarah.Properties.Resources.StatusEnded) return;
            ListViewItem item = this.lvResults.SelectedItems[0];
            string sScore = item.SubItems[0].Text;
            double dScore = string.IsNullOrEmpty(sScore) || sScore == " " ? -1 : Convert.ToDouble(sScore);
            string sSubScore = item.SubItems[2].Text;
            double dSubScore = string.IsNullOrEmpty(sSubScore) || sSubScore == " " ? 0 : Convert.ToDouble(sSubScore);

            string sScore2 = string.Empty;
            double dScore2 = -1;
            string sSubScore2 = string.Empty;
            double dSubScore2 = 0;
            // Subitem 4 holds "True"/"False" text written by bool.ToString, which
            // Convert.ToBoolean reads back; empty counts as false.
            bool bNorthSouth = string.IsNullOrEmpty(item.SubItems[4].Text) ? false : Convert.ToBoolean(item.SubItems[4].Text);

            string sNewScore1 = string.Empty;
            string sNewSubScore1 = string.Empty;
            string sNewScore2 = string.Empty;
            string sNewSubScore2 = string.Empty;

            bool bNewNorthSouth = false;

            if (this.mcCircuit.bAtPairs)
            {
                Pairs p = (Pairs)item.Tag;
                
                Pairs pNew = null;

                // The opposing pair's scores are read from the row of the first opponent. If there
                // is no opponent or no such row, they stay at -1 and 0 and sScore2 stays empty.
                int iOpponentPair = this.SearchPlayer(p.Pair2Player1(false));
                if (iOpponentPair >= 0)
                {
                    ListViewItem opponent = this.lvResults.Items[iOpponentPair];
                    sScore2 = opponent.SubItems[0].Text;
                    dScore2 = string.IsNullOrEmpty(sScore2) || sScore2 == " " ? -1 : Convert.ToDouble(sScore2);
                    sSubScore2 = opponent.SubItems[2].Text;
                    dSubScore2 = string.IsNullOrEmpty(sSubScore2) || sSubScore2 == " " ? 0 : Convert.ToDouble(sSubScore2);
                }
                // The dialog opens just below the clicked row, at the form's origin plus the
                // list's offset plus the row's bounds.
                fScoreAtPairs f = new fScoreAtPairs(p, this.lvResults, this.mhPartners, this.Left + this.lvResults.Left + item.Bounds.X, this.Top + this.lvResults.Top + item.Bounds.Y + item.Bounds.Height, dScore, dSubScore, dScore2, dSubScore2, this.mcCircuit.bAlsoSubScores, bNorthSouth, this.mcCircuit.bHeadtoHeadMatches);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    sNewScore1 = f.GetScore1();
                    sNewSubScore1 = f.GetSubScore1();
                    sNewScore2 = f.GetScore2();
                    sNewSubScore2 = f.GetSubScore2();
                    bNewNorthSouth = f.GetNorthSouth();

                    pNew = f.GetPairs();

                    // If nothing changed in the dialog, the rows and mbModified are left as they
                    // are.
                    if (sScore == sNewScore1 && sSubScore == sNewSubScore1 && sScore2 == sNewScore2 && sSubScore2 == sNewSubScore2 && p == pNew && bNorthSouth == bNewNorthSouth)
                    {
                        f.Dispose();
                        return;
                    }

                    // The names are copied first because ClearPlayer empties the partner and
                    // opponent fields of each row's tag, and p is the tag of the selected row.
                    // Without the copy, the later searches on p would find empty names.
                    Pairs pOld = new Pairs();
                    pOld.sPair1LastName1 = p.sPair1LastName1;
                    pOld.sPair1Name1 = p.sPair1Name1;
                    pOld.sPair1LastName2 = p.sPair1LastName2;
                    pOld.sPair1Name2 = p.sPair1Name2;
                    pOld.sPair2LastName1 = p.sPair2LastName1;
                    pOld.sPair2Name1 = p.sPair2Name1;
                    pOld.sPair2LastName2 = p.sPair2LastName2;
                    pOld.sPair2Name2 = p.sPair2Name2;

                    // All four old participants lose their scores first; a name with no row makes
                    // SearchPlayer return -1, and ClearPlayer ignores it.
                    this.ClearPlayer(this.SearchPlayer(pOld.Pair1Player1(false)));
                    this.ClearPlayer(this.SearchPlayer(pOld.Pair1Player2(false)));
                    this.ClearPlayer(this.SearchPlayer(pOld.Pair2Player1(false)));
                    this.ClearPlayer(this.SearchPlayer(pOld.Pair2Player2(false)));

                    // Pair 1 gets score 1 and the chosen side; pair 2 gets score 2 and the
                    // opposite side. If a pair's score and subscore are both blank, SetPlayer
                    // skips those rows, so they stay cleared as absentees.
                    this.SetPlayer(this.SearchPlayer(pNew.Pair1Player1(false)), sNewScore1, sNewSubScore1, PlayerType.Pair1Player1, pNew, bNewNorthSouth);
                    this.SetPlayer(this.SearchPlayer(pNew.Pair1Player2(false)), sNewScore1, sNewSubScore1, PlayerType.Pair1Player2, pNew, bNewNorthSouth);
                    this.SetPlayer(this.SearchPlayer(pNew.Pair2Player1(false)), sNewScore2, sNewSubScore2, PlayerType.Pair2Player1, pNew, !bNewNorthSouth);
                    this.SetPlayer(this.SearchPlayer(pNew.Pair2Player2(false)), sNewScore2, sNewSubScore2, PlayerType.Pair2Player2, pNew, !bNewNorthSouth);

                    this.mbModified = true;

                    this.lvResults.Sort();// Ordina per posizione (il secondo viene aggiunto solo se il primo non basta)
                }
                f.Dispose();
            }
            else
            {
                // Per player, the dialog gets only the row's display name along with the position
                // and current values.
                fScore f = new fScore(item.SubItems[1].Text, this.Left + this.lvResults.Left + item.Bounds.X, this.Top + this.lvResults.Top + item.Bounds.Y + item.Bounds.Height, dScore, dSubScore, this.mcCircuit.bAlsoSubScores);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    sNewScore1 = f.GetScore();
                    sNewSubScore1 = f.GetSubScore();
                    if (sScore == sNewScore1 && sSubScore == sNewSubScore1)
                    {
                        f.Dispose();
                        return;
                    }
                    item.SubItems[0].Text = sNewScore1;
                    item.SubItems[2].Text = sNewSubScore1;
                    item.SubItems[3].Text = sNewScore1;
                    // In per-player mode the north/south flag is always stored as false.
                    item.SubItems[4].Text = false.ToString();
                    // The row counts as present unless the dialog returned the " " marker as the
                    // score.
                    item.Group = item.SubItems[0].Text == " " ? this.lvResults.Groups[1] : this.lvResults.Groups[0];
                    this.mbModified = true;
                    this.lvResults.Sort();// Ordina per posizione (il secondo viene aggiunto solo se il primo non basta)
                }
                f.Dispose();
            }
        }
        /// <summary>
        /// Returns the index of the first row whose display text equals sPlayer exactly
        /// (case-sensitive), or -1 when sPlayer is null or empty or no row matches.
        /// </summary>
        private int SearchPlayer(string sPlayer)
        {
            if (string.IsNullOrEmpty(sPlayer)) return -1;
            for (int i = 0; i < this.lvResults.Items.Count; i++)
            {
                if (this.lvResults.Items[i].SubItems[1].Text == sPlayer)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Resets a row to the no-score state: " " markers, no partner, no opponents, absentee
        /// group. Pair1 player 1 is kept, so the row still knows whose it is for SaveCircuit and
        /// bSearch_Click.
        /// </summary>
        private void ClearPlayer(int iIndex)
        {
            if (iIndex == -1) return;
            ListViewItem item = this.lvResults.Items[iIndex];
            item.SubItems[0].Text = " ";
            item.SubItems[2].Text = " ";
            item.SubItems[3].Text = " ";
            item.SubItems[4].Text = false.ToString();
            Pairs p = (Pairs)item.Tag;
            p.sPair1LastName2 = string.Empty;
            p.sPair1Name2 = string.Empty;
            p.bPair1NorthSouth = true;

            p.sPair2LastName1 = string.Empty;
            p.sPair2Name1 = string.Empty;
            p.sPair2LastName2 = string.Empty;
            p.sPair2Name2 = string.Empty;
            p.bPair2NorthSouth = !p.bPair1NorthSouth;

            item.Group = this.lvResults.Groups[1];
        }
        /// <summary>
        /// Writes a match result onto one participant's row, seen from that player's side. The
        /// switch rotates pPairs so that the row's own player is always Pair1 player 1, its partner
        /// is Pair1 player 2, and the opponents are Pair2, in the matching order.
        /// </summary>
        private void SetPlayer(int iIndex, string sScore, string sSubScore, PlayerType ptType, Pairs pPairs, bool bNorthSouth)
        {
            // Index -1 comes from SearchPlayer when a participant has no row; that participant is
            // skipped.
            if (iIndex == -1) return;
            // Blank means empty after trimming, so the " " marker counts as blank. When both
            // values are blank the row keeps whatever ClearPlayer left.
            if (string.IsNullOrEmpty(sScore.Trim()) && string.IsNullOrEmpty(sSubScore.Trim())) return;
            ListViewItem item = this.lvResults.Items[iIndex];
            item.SubItems[0].Text = sScore;
            item.SubItems[2].Text = sSubScore;
            item.SubItems[3].Text = sScore;
            item.SubItems[4].Text = Convert.ToString(bNorthSouth);
            // The row's own tag is updated in place; pPairs is only read.
            Pairs p = (Pairs)item.Tag;
            p.bPair1NorthSouth = bNorthSouth;
            p.bPair2NorthSouth = !p.bPair1NorthSouth;
            // Example with pPairs A,B against C,D: B's row gets Pair1 B,A and Pair2 D,C; C's row
            // gets Pair1 C,D and Pair2 A,B; D's row gets Pair1 D,C and Pair2 B,A.
            switch(ptType)
            {
                case PlayerType.Pair1Player1:
                    {
                        p.sPair1LastName1 = pPairs.sPair1LastName1;
                        p.sPair1Name1 = pPairs.sPair1Name1;
                        p.sPair1LastName2 = pPairs.sPair1LastName2;
                        p.sPair1Name2 = pPairs.sPair1Name2;

                        p.sPair2LastName1 = pPairs.sPair2LastName1;
                        p.sPair2Name1 = pPairs.sPair2Name1;
                        p.sPair2LastName2 = pPairs.sPair2LastName2;
                        p.sPair2Name2 = pPairs.sPair2Name2;
                        break;
                    }
                case PlayerType.Pair1Player2:
                    { 
                        p.sPair1LastName1 = pPairs.sPair1LastName2;
                        p.sPair1Name1 = pPairs.sPair1Name2;
                        p.sPair1LastName2 = pPairs.sPair1LastName1;
                        p.sPair1Name2 = pPairs.sPair1Name1;
                        
                        p.sPair2LastName1 = pPairs.sPair2LastName2;
                        p.sPair2Name1 = pPairs.sPair2Name2;
                        p.sPair2LastName2 = pPairs.sPair2LastName1;
                        p.sPair2Name2 = pPairs.sPair2Name1;
                        break; 
                    }
                case PlayerType.Pair2Player1:
                    { 
                        p.sPair1LastName1 = pPairs.sPair2LastName1;
                        p.sPair1Name1 = pPairs.sPair2Name1;
                        p.sPair1LastName2 = pPairs.sPair2LastName2;
                        p.sPair1Name2 = pPairs.sPair2Name2;

                        p.sPair2LastName1 = pPairs.sPair1LastName1;
                        p.sPair2Name1 = pPairs.sPair1Name1;
                        p.sPair2LastName2 = pPairs.sPair1LastName2;
                        p.sPair2Name2 = pPairs.sPair1Name2;
                        break; 
                    }
                case PlayerType.Pair2Player2:
                    { 
                        p.sPair1LastName1 = pPairs.sPair2LastName2;
                        p.sPair1Name1 = pPairs.sPair2Name2;
                        p.sPair1LastName2 = pPairs.sPair2LastName1;
                        p.sPair1Name2 = pPairs.sPair2Name1;

                        p.sPair2LastName1 = pPairs.sPair1LastName2;
                        p.sPair2Name1 = pPairs.sPair1Name2;
                        p.sPair2LastName2 = pPairs.sPair1LastName1;
                        p.sPair2Name2 = pPairs.sPair1Name1;
                        break;
                    }
            }
            // A row whose score is " " but whose subscore is not blank gets past the guard above
            // and still lands among the absentees.
            item.Group = item.SubItems[0].Text == " " ? this.lvResults.Groups[1] : this.lvResults.Groups[0];
        }

        private void cbAllPlayers_CheckedChanged(object sender, EventArgs e)
        {
            // Unsaved row edits are written to disk first, because LoadData rebuilds every row
            // from mcCircuit and would drop them.
            if (this.mbModified)
            {
                this.SaveCircuit();
            }
            this.LoadData();
        }

        private void bSearch_Click(object sender, EventArgs e)
        {
            fSearchPlayer f = new fSearchPlayer(false);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // Both inputs are trimmed and upper-cased, and rows are upper-cased too, so
                // matching is a case-insensitive substring test on the row's own names only.
                string sLastName = f.GetLastName().Trim().ToUpper();
                string sName = f.GetName().Trim().ToUpper();
                int iPlayer = -1;
                Pairs p = null;
                // The loop stops at the first match. With both inputs empty no row matches and
                // nothing is selected.
                for (int i = 0; i < this.lvResults.Items.Count && iPlayer == -1; i++)
                {
                    p = (Pairs)this.lvResults.Items[i].Tag;

                    if (string.IsNullOrEmpty(sLastName))
                    {
                        if (!string.IsNullOrEmpty(sName))
                        {
                            if (p.sPair1Name1.ToUpper().Contains(sName))
                            {
                                iPlayer = i;
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(sName))
                    {
                        if (p.sPair1LastName1.ToUpper().Contains(sLastName))
                        {
                            iPlayer = i;
                        }
                    }
                    else if (p.sPair1LastName1.ToUpper().Contains(sLastName) && p.sPair1Name1.ToUpper().Contains(sName))
                    {
                        iPlayer = i;
                    }
                }
                if (iPlayer != -1)
                {
                    this.lvResults.Items[iPlayer].Selected = true;
                    this.lvResults.EnsureVisible(iPlayer);
                    // Focus moves to the list so the selection is visible and can be acted on
                    // right away.
                    this.lvResults.Select();
                }
            }
            f.Dispose();
        }

        private void bPlayers_Click(object sender, EventArgs e)
        {
            if (this.mbModified)
            {
                // Pending edits are saved first so the player editor and the later reload both
                // work from the stored round.
                this.SaveCircuit();
            }
            // mcPlayers is passed by ref, so the player editor can replace the list; the rows are
            // rebuilt only when it reports a change.
            if (this.mcPlayersManager.OpenPlayers(this, ref this.mcPlayers, this.mcCircuit, this.msName, this.msSuffix, this.milImages, this.Width, this.Height))
            {
                this.LoadData();
            }
        }

        private void lvResults_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            ListView listview = (ListView)sender;
            // With five columns this covers indexes 2, 3 and 4, the zero-width columns for
            // subscore, sort score and north/south. Cancelling keeps them closed when the user
            // drags a divider.
            if (e.ColumnIndex == listview.Columns.Count - 1 || e.ColumnIndex == listview.Columns.Count - 2 || e.ColumnIndex == listview.Columns.Count - 3)
            {
                e.Cancel = true;
                e.NewWidth = 0;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fResults));
            this.lvResults = new System.Windows.Forms.ListView();
            this.chPosition = new System.Windows.Forms.ColumnHeader();
            this.chPlayer = new System.Windows.Forms.ColumnHeader();
            this.chLastname = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.cbAllPlayers = new System.Windows.Forms.CheckBox();
            this.bSearch = new System.Windows.Forms.Button();
            this.bPlayers = new System.Windows.Forms.Button();
            this.chNorthSouth = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvResults
            // 
            this.lvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResults.BackColor = System.Drawing.Color.White;
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPosition,
            this.chPlayer,
            this.chLastname,
            this.chName,
            this.chNorthSouth});
            this.lvResults.FullRowSelect = true;
            this.lvResults.GridLines = true;
            this.lvResults.Location = new System.Drawing.Point(3, 35);
            this.lvResults.MultiSelect = false;
            this.lvResults.Name = "lvResults";
            this.lvResults.Size = new System.Drawing.Size(688, 314);
            this.lvResults.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lvResults.TabIndex = 1;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Tile;
            this.lvResults.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvResults_ColumnWidthChanging);
            this.lvResults.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvResults_MouseClick);
            this.lvResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvResults_MouseDoubleClick);
            // 
            // chPosition
            // 
            this.chPosition.Text = "Punteggio";
            this.chPosition.Width = 75;
            // 
            // chPlayer
            // 
            this.chPlayer.Text = "Giocatore";
            this.chPlayer.Width = 300;
            // 
            // chLastname
            // 
            this.chLastname.Text = "Cognome";
            this.chLastname.Width = 120;
            // 
            // chName
            // 
            this.chName.Text = "Nome";
            this.chName.Width = 120;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(697, 12);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Location = new System.Drawing.Point(697, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Annulla";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // cbAllPlayers
            // 
            this.cbAllPlayers.AutoSize = true;
            this.cbAllPlayers.Location = new System.Drawing.Point(3, 12);
            this.cbAllPlayers.Name = "cbAllPlayers";
            this.cbAllPlayers.Size = new System.Drawing.Size(156, 17);
            this.cbAllPlayers.TabIndex = 0;
            this.cbAllPlayers.Text = "Visualizza tutti i giocatori";
            this.cbAllPlayers.UseVisualStyleBackColor = true;
            this.cbAllPlayers.CheckedChanged += new System.EventHandler(this.cbAllPlayers_CheckedChanged);
            // 
            // bSearch
            // 
            this.bSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSearch.Location = new System.Drawing.Point(697, 99);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(75, 23);
            this.bSearch.TabIndex = 4;
            this.bSearch.Text = "Cerca";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // bPlayers
            // 
            this.bPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bPlayers.Location = new System.Drawing.Point(697, 326);
            this.bPlayers.Name = "bPlayers";
            this.bPlayers.Size = new System.Drawing.Size(75, 23);
            this.bPlayers.TabIndex = 5;
            this.bPlayers.TabStop = false;
            this.bPlayers.Text = "Giocatori";
            this.bPlayers.UseVisualStyleBackColor = true;
            this.bPlayers.Visible = false;
            this.bPlayers.Click += new System.EventHandler(this.bPlayers_Click);
            // 
            // chNorthSouth
            // 
            this.chNorthSouth.Width = 0;
            // 
            // fResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.bPlayers);
            this.Controls.Add(this.bSearch);
            this.Controls.Add(this.cbAllPlayers);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.lvResults);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Risultati";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fResults_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Componenti funzionali e grafici

        private IContainer components;
        private System.Windows.Forms.ListView lvResults; // Griglia per l'inserimento dei risultati
        private System.Windows.Forms.ColumnHeader chPosition; // Colonna del punteggio
        private System.Windows.Forms.Button bOk; // ok
        private System.Windows.Forms.Button bCancel; // annulla
        private System.Windows.Forms.ColumnHeader chPlayer; // Colonna del nome del giocatore
        /// <summary>
        /// Column 2 displays subitem 2, which holds the subscore and is the second sort key.
        /// </summary>
        private System.Windows.Forms.ColumnHeader chLastname;
        private System.Windows.Forms.CheckBox cbAllPlayers;
        private System.Windows.Forms.Button bSearch;
        /// <summary>
        /// Column 3 displays subitem 3, the copy of the score that is the first sort key.
        /// </summary>
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.Button bPlayers;
        /// <summary>
        /// Column 4 displays subitem 4, the north/south flag as "True"/"False" text.
        /// </summary>
        private System.Windows.Forms.ColumnHeader chNorthSouth;

        #endregion

    }
}
