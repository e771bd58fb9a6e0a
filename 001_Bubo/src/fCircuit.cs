/*
 * Edits one circuit, shown in two tabs: its settings and the games it is made of. The constructor
 * shows every game from mcGames in a grouped list, loads the stored circuit into mcCircuit and the
 * tree, and copies its fields into the controls. While the dialog is open, the tree under
 * mtnCircuitNode is the working copy of the circuit's games, and double clicks move entries
 * between the list and the tree. The mbLoading flag stops handlers from treating code-driven
 * changes as user edits, and mbModified records real edits for the cancel prompt. On Ok,
 * SaveCircuit copies the controls back into mcCircuit, matches its game list to the tree and
 * writes it as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sarah.Properties;

namespace Bubo
{
    public partial class fCircuit : Form
    {
        /// <summary>
        /// Source of the games offered in the list; the constructor reads it only once, to fill
        /// lvCircuitGames.
        /// </summary>
        private Sarah.Games mcGames;
        /// <summary>
        /// Starts as an empty circuit so that a new circuit can be saved; LoadCircuit replaces it
        /// with the deserialized one when a file is found.
        /// </summary>
        private Sarah.Circuit mcCircuit = new Sarah.Circuit();

        /// <summary>
        /// Root of the tree; each child is one round in single-game mode or one distinct game in
        /// multiple-games mode, and the save step takes its game list from these children.
        /// </summary>
        private TreeNode mtnCircuitNode;

        /// <summary>
        /// Folder passed to Sarah.CircuitData.Filename and scanned by SearchYear.
        /// </summary>
        private String msPath = String.Empty;

        /// <summary>
        /// True when the caller passed year 0. Only then can the name, suffix, description, years
        /// and game mode be edited, and only then do the validators check for an existing file.
        /// </summary>
        private Boolean mbNew = false;
        /// <summary>
        /// Starts true so that the handlers set off by the constructor's own assignments return
        /// early; the constructor clears it as its last step.
        /// </summary>
        private Boolean mbLoading = true;
        /// <summary>
        /// Set by almost every handler; bCancel_Click asks for confirmation only when it is true.
        /// </summary>
        private Boolean mbModified = false;
        /// <summary>
        /// Last round total the form accepted. nudTotalRounds_ValueChanged compares the new box
        /// value with it to tell lowering from raising, and updates it after acting.
        /// </summary>
        private int miCircuitTotalRounds;

        /// <summary>
        /// The order matters: the list and its groups must exist before LoadCircuit, because
        /// LoadCircuit finds each stored game among the list items, and the controls are filled
        /// only after the file is read.
        /// </summary>
        public fCircuit(ImageList ilImages, Sarah.Settings cSettings, Sarah.Games cGames, String sPath, String sName, String sSuffix, int iYear,
            int iWidth, int iHeight)
        {
            InitializeComponent();

            // Sizes the form from the caller's dimensions through fMain.GetBorder, falling back to
            // fixed GetBorder values when the given size is not above a threshold.
            if (iWidth > fMain.GetBorder(3))
                Width = iWidth - fMain.GetBorder(2);
            else
                Width = fMain.GetBorder(1);

            if (iHeight > fMain.GetBorder(1.5))
                Height = iHeight - fMain.GetBorder(1);
            else
                Height = fMain.GetBorder(0.5);

            lvCircuitGames.SmallImageList = ilImages;
            lvCircuitGames.LargeImageList = ilImages;

            tvCircuit.ImageList = ilImages;

            mcGames = cGames;
            msPath = sPath;
            // A year of 0 marks a new circuit; an existing one is always opened with its stored
            // year.
            mbNew = iYear == 0;

            // Name, suffix and year all feed the file name, so they stay fixed for an existing
            // circuit.
            tbName.Enabled = mbNew;
            tbSuffix.Enabled = mbNew;
            tbDescription.Enabled = mbNew;

            dtpYear.Enabled = mbNew;
            dtpPreviousYear.Enabled = mbNew;

            // Setting the year fires dtpYear_ValueChanged, which also resets the start year;
            // GetPreviousYear is called again here anyway, and a stored start year replaces it
            // further down.
            dtpYear.Value = SearchYear(sName, iYear);
            dtpPreviousYear.Value = GetPreviousYear();

            cbMultipleGames.Enabled = mbNew;
            cbAtPairs.Enabled = mbNew;

            // The root is told apart from game nodes by image index 28 in
            // tvCircuit_MouseDoubleClick.
            mtnCircuitNode = tvCircuit.Nodes.Add(Bubo.Properties.Resources.Circuit);
            mtnCircuitNode.ImageIndex = mtnCircuitNode.SelectedImageIndex = 28;

            // The groups are added in a fixed order, and that order is relied on elsewhere: group
            // indices 0 to 3 go with image indices 10 to 13 here, in AddGame and in RemoveGame.
            lvCircuitGames.Groups.Add(new ListViewGroup(Sarah.Properties.Resources.KingOfHearts, HorizontalAlignment.Left));
            lvCircuitGames.Groups.Add(new ListViewGroup(Sarah.Properties.Resources.KingOfDiamonds, HorizontalAlignment.Left));
            lvCircuitGames.Groups.Add(new ListViewGroup(Sarah.Properties.Resources.KingOfClubs, HorizontalAlignment.Left));
            lvCircuitGames.Groups.Add(new ListViewGroup(Sarah.Properties.Resources.KingOfSpades, HorizontalAlignment.Left));

            // A game whose branch matches none of the four resources is still listed, but with no
            // group and no image.
            foreach (Sarah.Game cGame in mcGames.lGames)
            {
                ListViewItem lviGame = lvCircuitGames.Items.Add(cGame.sName);

                if (cGame.sBranch == Sarah.Properties.Resources.KoH)
                {
                    lviGame.Group = lvCircuitGames.Groups[0];
                    lviGame.ImageIndex = 10;
                }
                else if (cGame.sBranch == Sarah.Properties.Resources.KoD)
                {
                    lviGame.Group = lvCircuitGames.Groups[1];
                    lviGame.ImageIndex = 11;
                }
                else if (cGame.sBranch == Sarah.Properties.Resources.KoC)
                {
                    lviGame.Group = lvCircuitGames.Groups[2];
                    lviGame.ImageIndex = 12;
                }
                else if (cGame.sBranch == Sarah.Properties.Resources.KoS)
                {
                    lviGame.Group = lvCircuitGames.Groups[3];
                    lviGame.ImageIndex = 13;
                }
            }

            // Does nothing for a new circuit (year 0) or a missing file; otherwise it fills
            // mcCircuit and the tree.
            LoadCircuit(sName, sSuffix, iYear);

            tvCircuit.ExpandAll();

            // A stored start year of 0 or less keeps the default set from the circuit year.
            if (mcCircuit.iStartYear > 0)
                dtpPreviousYear.Value = new DateTime(mcCircuit.iStartYear, 1, 1, 0, 0, 0);

            // The stored total also seeds miCircuitTotalRounds, so later lowering or raising is
            // measured against what the file held.
            nudTotalRounds.Value = miCircuitTotalRounds = mcCircuit.iCircuitTotalRounds;
            nudValidRounds.Value = mcCircuit.iCircuitValidRounds;
            cbMultipleGames.Checked = mcCircuit.bMultipleGames;
            cbAtPairs.Checked = mcCircuit.bAtPairs;
            cbSubScore.Checked = mcCircuit.bAlsoSubScores;
            cbTwoParts.Checked = mcCircuit.bTwoParts;
            
            // The three tie-break options apply only to circuits played in pairs; otherwise they
            // are forced off with priority 0, whatever the file holds.
            if (cbAtPairs.Checked)
            {   
                cbHeadtoHeadMatches.Checked = mcCircuit.bHeadtoHeadMatches;
                cbUseBuchholz.Checked = mcCircuit.bUseBuchholz;
                cbCommonOpponentsScore.Checked = mcCircuit.bCommonOpponentsScore;
                nudHeadtoHeadMatchesPriority.Value = mcCircuit.iHeadtoHeadMatchesPriority;
                nudUseBuchholzPriority.Value = mcCircuit.iUseBuchholzPriority;
                nudCommonOpponentsScorePriority.Value = mcCircuit.iCommonOpponentsScorePriority;
                
                // An option that is off always shows priority 0, even if the file stored another
                // value.
                if (!cbHeadtoHeadMatches.Checked)
                    nudHeadtoHeadMatchesPriority.Value =  0;
                if (!cbUseBuchholz.Checked)
                    nudUseBuchholzPriority.Value = 0;
                if (!cbCommonOpponentsScore.Checked)
                    nudCommonOpponentsScorePriority.Value = 0;
            }
            else
            {
                cbHeadtoHeadMatches.Checked = false;
                cbUseBuchholz.Checked = false;
                cbCommonOpponentsScore.Checked = false;
                nudHeadtoHeadMatchesPriority.Value = 0;
                nudUseBuchholzPriority.Value = 0;
                nudCommonOpponentsScorePriority.Value = 0;
            }            
            
            // A priority box is enabled only when pairs mode and its own option are both on; the
            // same rule is applied again in the check-box handlers.
            cbHeadtoHeadMatches.Enabled = cbAtPairs.Checked;
            cbUseBuchholz.Enabled = cbAtPairs.Checked;
            cbCommonOpponentsScore.Enabled = cbAtPairs.Checked;
            nudHeadtoHeadMatchesPriority.Enabled = cbAtPairs.Checked && cbHeadtoHeadMatches.Checked;
            nudUseBuchholzPriority.Enabled = cbAtPairs.Checked && cbUseBuchholz.Checked;
            nudCommonOpponentsScorePriority.Enabled = cbAtPairs.Checked && cbCommonOpponentsScore.Checked;

            // The two-parts winner setting is kept only if the circuit is split in two parts.
            if (cbTwoParts.Checked)
                cbTwoPartsWinner.Checked = mcCircuit.bTwoPartsWinner;
            else
                cbTwoPartsWinner.Checked = false;
            cbTwoPartsWinner.Enabled = cbTwoParts.Checked;

            // In multiple-games mode the total is the number of distinct games in the tree and
            // cannot be typed; AddGame and RemoveGame keep it in step.
            if (cbMultipleGames.Checked)
            {
                nudTotalRounds.Value = mtnCircuitNode.Nodes.Count;
                nudTotalRounds.Enabled = false;
            }

            // LoadCircuit sets the status only when it reads a circuit, so a new circuit takes the
            // default status here.
            if (String.IsNullOrEmpty(cbStatus.Text))
                cbStatus.Text = Sarah.Properties.Resources.StatusToPlay;

            // Name and suffix come from the caller's arguments; only the description comes from
            // the file.
            tbName.Text = sName;
            tbDescription.Text = mcCircuit.sDescription;
            tbSuffix.Text = sSuffix;

            // Cleared last, because the assignments above set off handlers that mark the form
            // modified.
            mbModified = false;
            mbLoading = false;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // The year pickers are read as Int16, which covers any year they can show; the start
            // year comes from the second picker, not from the stored value.
            // A circuit that could not be written is not reported as saved: the dialog stays open.
            if (!SaveCircuit(tbName.Text, tbSuffix.Text, tbDescription.Text, Convert.ToInt16(dtpYear.Value.Year), Convert.ToInt16(dtpPreviousYear.Value.Year)))
                return;
            DialogResult = DialogResult.OK;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // With No chosen, or with the dialog closed on the default second button, the form
            // stays open with the edits intact.
            if (mbModified && MessageBox.Show(Sarah.Properties.Resources.MsgQuitEditing,
                Sarah.Properties.Resources.MsgWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The year is read from the picker, so after a save it matches the year used for the file
        /// name.
        /// </summary>
        public int GetCircuitYear()
        {
            return Convert.ToInt16(dtpYear.Value.Year);
        }

        public String GetCircuitName()
        {
            return tbName.Text;
        }

        public String GetCircuitSuffix()
        {
            return tbSuffix.Text;
        }

        public String GetStatus()
        {
            return cbStatus.Text;
        }

        /// <summary>
        /// Adds one tree node for the item's text. bPlayed marks a round that already has scores,
        /// and a played node is shown in a different colour.
        /// </summary>
        private void AddGame(ListViewItem lviGame, Boolean bPlayed = false)
        {
            mbModified = true;

            TreeNode tnNode = mtnCircuitNode.Nodes.Add(lviGame.SubItems[0].Text);

            // The group is kept in the Tag so that RemoveGame can put the game back into the same
            // group when it leaves the tree.
            tnNode.Tag = lviGame.Group;            
            if (lviGame.Group == lvCircuitGames.Groups[0])
                tnNode.ImageIndex = tnNode.SelectedImageIndex = 10;
            else if (lviGame.Group == lvCircuitGames.Groups[1])
                tnNode.ImageIndex = tnNode.SelectedImageIndex = 11;
            else if (lviGame.Group == lvCircuitGames.Groups[2])
                tnNode.ImageIndex = tnNode.SelectedImageIndex = 12;
            else if (lviGame.Group == lvCircuitGames.Groups[3])
                tnNode.ImageIndex = tnNode.SelectedImageIndex = 13;
            else return;
            
            // The colour holds the played state: RemoveGames(n) removes only nodes in WindowText,
            // so played rounds survive a lowered total.
            tnNode.ForeColor = bPlayed ? System.Drawing.Color.OrangeRed : System.Drawing.SystemColors.WindowText;

            // In multiple-games mode a game moves from the list into the tree, so each game can be
            // in the circuit at most once; in single-game mode the item stays, to be copied for
            // each round.
            if (cbMultipleGames.Checked)
                lvCircuitGames.Items.Remove(lviGame);

            tvCircuit.ExpandAll();

            // Only in single-game mode does an empty name take the game's name, cut to the name
            // box's MaxLength.
            if (String.IsNullOrEmpty(tbName.Text) && !cbMultipleGames.Checked)
            {
                if (lviGame.SubItems[0].Text.Length > tbName.MaxLength)
                    tbName.Text = lviGame.SubItems[0].Text.Substring(0, tbName.MaxLength);
                else
                    tbName.Text = lviGame.SubItems[0].Text;
            }

            if (cbMultipleGames.Checked)
            {
                // The loading guard stops the round handler from reacting to this sync as if the
                // user had typed it; it is put back as it was, since the circuit may be loading.
                Boolean bLoading = mbLoading;
                mbLoading = true;
                nudTotalRounds.Value = mtnCircuitNode.Nodes.Count;
                mbLoading = bLoading;
            }
        }

        /// <summary>
        /// Decides whether a game can leave the tree without asking. Single-game mode never asks;
        /// in multiple-games mode the answer is false only for a stored game whose score list is
        /// not empty.
        /// </summary>
        private Boolean CheckGame(String sGame)
        {
            if (!cbMultipleGames.Checked) return true;

            foreach(Sarah.CircuitGame cCircuitGame in mcCircuit.lCircuitGames)
                if (cCircuitGame.sName == sGame)
                    return cCircuitGame.lCircuitGameScore.Count == 0;
            
            return true;
        }

        /// <summary>
        /// Returns false when the user refuses to drop a scored game or when the node's tag matches
        /// no group; otherwise the node is removed and, in multiple-games mode, the game goes back
        /// into the list.
        /// </summary>
        private Boolean RemoveGame(TreeNode tnCircuitGame)
        {
            if (!CheckGame(tnCircuitGame.Text))
            {
                if (MessageBox.Show(Sarah.Properties.Resources.MsgDeleteGame, Sarah.Properties.Resources.MsgWarning, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return false;
            }

            mbModified = true;

            if (cbMultipleGames.Checked)
            {
                // The tag's string form is compared with each group header to pick the group and
                // image the item had before it was added.
                ListViewItem lviCircuitGame = lvCircuitGames.Items.Add(tnCircuitGame.Text);

                if (tnCircuitGame.Tag.ToString() == lvCircuitGames.Groups[0].Header)
                {
                    lviCircuitGame.Group = lvCircuitGames.Groups[0];
                    lviCircuitGame.ImageIndex = 10;
                }
                else if (tnCircuitGame.Tag.ToString() == lvCircuitGames.Groups[1].Header)
                {
                    lviCircuitGame.Group = lvCircuitGames.Groups[1];
                    lviCircuitGame.ImageIndex = 11;
                }
                else if (tnCircuitGame.Tag.ToString() == lvCircuitGames.Groups[2].Header)
                {
                    lviCircuitGame.Group = lvCircuitGames.Groups[2];
                    lviCircuitGame.ImageIndex = 12;
                }
                else if (tnCircuitGame.Tag.ToString() == lvCircuitGames.Groups[3].Header)
                {
                    lviCircuitGame.Group = lvCircuitGames.Groups[3];
                    lviCircuitGame.ImageIndex = 13;
                }
                else return false;
            }

            mtnCircuitNode.Nodes.Remove(tnCircuitGame);

            if (cbMultipleGames.Checked)
            {
                // As in AddGame, the loading guard is put back as it was.
                Boolean bLoading = mbLoading;
                mbLoading = true;
                
                nudTotalRounds.Value = mtnCircuitNode.Nodes.Count;
                
                // With fewer games, a valid-round count above the new total is cut down to it; for
                // example 4 valid rounds with 3 games left becomes 3.
                if (nudValidRounds.Value > nudTotalRounds.Value)
                    nudValidRounds.Value = nudTotalRounds.Value;

                mbLoading = bLoading;
            }

            return true;
        }

        /// <summary>
        /// A double click on a list game adds it to the circuit.
        /// </summary>
        private void lvCircuitGames_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvCircuitGames.SelectedItems.Count <= 0) return;

            // In single-game mode every round is the same game, so a game can be picked only when
            // the tree is empty, and it is added once per round: with a total of 5, five identical
            // nodes appear.
            if (cbMultipleGames.Checked)
                AddGame(lvCircuitGames.SelectedItems[0]);
            else if (mtnCircuitNode.Nodes.Count == 0)
                for (int i = 0; i < nudTotalRounds.Value; i++)
                    AddGame(lvCircuitGames.SelectedItems[0]);
                                 
            lvCircuitGames.Sort();
        }

        /// <summary>
        /// A double click on a tree node takes it out of the circuit.
        /// </summary>
        private void tvCircuit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The root node, recognised by its image index, cannot be removed.
            if (tvCircuit.SelectedNode == null || tvCircuit.SelectedNode.ImageIndex == 28)
                return;

            // Multiple-games mode removes only the clicked game; single-game mode clears every
            // round, since they all hold the same game.
            if (cbMultipleGames.Checked)
                RemoveGame(tvCircuit.SelectedNode);
            else if (mtnCircuitNode.Nodes.Count > 0)
                RemoveGames();

            lvCircuitGames.Sort();
        }

        /// <summary>
        /// Existing circuits skip the check because their year cannot change. Cancelling the event
        /// keeps focus in the picker until the name, suffix and year point to a file that does not
        /// exist.
        /// </summary>
        private void dtpYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mbLoading || !mbNew) return;

            if (File.Exists(Sarah.CircuitData.Filename(msPath, tbName.Text, tbSuffix.Text, Convert.ToInt16(dtpYear.Value.Year))))
            {
                MessageBox.Show(Bubo.Properties.Resources.MsgCircuitAlreadyPresent, Sarah.Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }

            mbModified = true;
        }

        /// <summary>
        /// The start year may equal the circuit year but not come after it; for example a start
        /// year of 2024 with a circuit year of 2023 is refused.
        /// </summary>
        private void dtpPreviousYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mbLoading || !mbNew) return;

            if (Convert.ToInt16(dtpPreviousYear.Value.Year) > Convert.ToInt16(dtpYear.Value.Year) )
            {
                MessageBox.Show(Sarah.Properties.Resources.YearError, Sarah.Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            
            mbModified = true;
        }

        /// <summary>
        /// New circuit: any change clears the tree. Existing circuit: lowering removes unplayed
        /// rounds from the end; raising adds a copy of the first game for each new round.
        /// </summary>
        private void nudTotalRounds_ValueChanged(object sender, EventArgs e)
        {
            // Also stops the handler from re-entering when it sets the box value itself below.
            if (mbLoading) return;

            if (mbNew)
                RemoveGames();
            else if (nudTotalRounds.Value < miCircuitTotalRounds)
            {
                // Raised so that setting the value below does not fire this handler again.
                mbLoading = true;

                // Only unplayed rounds at the end are removed, so fewer than asked may go. For
                // example, with a stored total of 6, a new value of 3 and only 2 unplayed rounds
                // at the end, 2 are removed, the stored total becomes 4 and the box is set back to
                // 4.
                int iRoundRemove = RemoveGames(miCircuitTotalRounds - Convert.ToInt16(nudTotalRounds.Value));

                miCircuitTotalRounds -= iRoundRemove;

                nudTotalRounds.Value = miCircuitTotalRounds;

                mbLoading = false;
            }               
            else if (nudTotalRounds.Value > miCircuitTotalRounds && mtnCircuitNode.Nodes.Count > 0)
            {
                // Copies are added only if the first game is still in the list; the stored count
                // moves to the new value either way.
                foreach(ListViewItem lviGame in lvCircuitGames.Items)
                {
                    // The new rounds copy the first round's game, found in the list by its text.
                    if (mtnCircuitNode.Nodes[0].Text == lviGame.SubItems[0].Text)
                    {
                        for (int i = miCircuitTotalRounds; i < nudTotalRounds.Value; i++)
                            AddGame(lviGame);
                        break;
                    }
                }   

                miCircuitTotalRounds = Convert.ToInt16(nudTotalRounds.Value);             
            }

            mbModified = true;
        }

        /// <summary>
        /// Valid rounds can never exceed the total; setting the value here fires the handler again,
        /// but the second pass finds them equal and stops.
        /// </summary>
        private void nudValidRounds_ValueChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            if (nudValidRounds.Value > nudTotalRounds.Value)
                nudValidRounds.Value = nudTotalRounds.Value;

            mbModified = true;
        }

        private void cbMultipleGames_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            // RemoveGame acts by the box, so the tree is emptied with the box back in the mode
            // it was filled in: multiple games go back to the list, single ones are still there.
            mbLoading = true;
            cbMultipleGames.Checked = !cbMultipleGames.Checked;
            RemoveGames();
            cbMultipleGames.Checked = !cbMultipleGames.Checked;
            mbLoading = false;
            
            // Both counts follow the nodes left after clearing, which is 0 unless a scored game
            // was kept when the user was asked.
            nudTotalRounds.Value = mtnCircuitNode.Nodes.Count;
            nudValidRounds.Value = mtnCircuitNode.Nodes.Count;
            
            // Locked in multiple-games mode, where the total equals the number of games in the
            // tree.
            nudTotalRounds.Enabled = !cbMultipleGames.Checked;

            mbModified = true;
        }

        /// <summary>
        /// Changing pairs mode updates which tie-break controls can be used and always clears the
        /// chosen games.
        /// </summary>
        private void cbAtPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            cbHeadtoHeadMatches.Enabled = cbAtPairs.Checked;
            cbUseBuchholz.Enabled = cbAtPairs.Checked;
            cbCommonOpponentsScore.Enabled = cbAtPairs.Checked;
            nudHeadtoHeadMatchesPriority.Enabled = cbAtPairs.Checked && cbHeadtoHeadMatches.Checked;
            nudUseBuchholzPriority.Enabled = cbAtPairs.Checked && cbUseBuchholz.Checked;
            nudCommonOpponentsScorePriority.Enabled = cbAtPairs.Checked && cbCommonOpponentsScore.Checked;
            
            // Unchecking the options fires their handlers, which are not guarded here and also set
            // each priority to 0; the priority boxes are also zeroed directly.
            if (!cbAtPairs.Checked)
            {
                cbHeadtoHeadMatches.Checked = false;
                cbUseBuchholz.Checked = false;
                cbCommonOpponentsScore.Checked = false;
                nudHeadtoHeadMatchesPriority.Value = 0;
                nudUseBuchholzPriority.Value = 0;
                nudCommonOpponentsScorePriority.Value = 0;
            }

            // The tree is emptied on every toggle, so games must be picked again after the pairs
            // setting changes.
            RemoveGames();
            
            mbModified = true;
        }

        /// <summary>
        /// With iNumber 0, every node is offered to RemoveGame, from last to first. With a positive
        /// iNumber, up to that many unplayed nodes are removed, starting from the end, and the
        /// number removed is returned.
        /// </summary>
        private int RemoveGames(int iNumber = 0)
        {
            int iRemovedRounds = 0;

            for (int i = mtnCircuitNode.Nodes.Count - 1; i >= 0; i--)
            {
                // The walk goes backwards so that removing node i does not shift the nodes still
                // to be visited.
                if (iNumber == 0)
                    RemoveGame(mtnCircuitNode.Nodes[i]);
                else
                {
                    // Played nodes are skipped. For example, with five nodes of which indices 3
                    // and 4 are played and iNumber 2, indices 2 and 1 are removed and 2 is
                    // returned.
                    if (mtnCircuitNode.Nodes[i].ForeColor == System.Drawing.SystemColors.WindowText)
                    {
                        RemoveGame(mtnCircuitNode.Nodes[i]);

                        iRemovedRounds++;

                        iNumber--;

                        if (iNumber == 0)
                            return iRemovedRounds;
                    }
                }
            }

            return iRemovedRounds;
        }

        private void AddGames(int iValue = 0)
        {
        }

        /// <summary>
        /// Runs only for a new circuit, since an existing one's name cannot be edited.
        /// </summary>
        private void tbName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!mbNew) return;

            tbSuffix.Text = tbSuffix.Text.Replace('.', '_');

            // The name is part of the file name, so each character that cannot appear in one
            // becomes an underscore; for example "A/B" becomes "A_B".
            foreach (char cInvalid in Path.GetInvalidFileNameChars())
                tbName.Text = tbName.Text.Replace(cInvalid, '_');

            // As in dtpYear_Validating, focus stays in the box while a file for this name, suffix
            // and year already exists.
            if (File.Exists(Sarah.CircuitData.Filename(msPath, tbName.Text, tbSuffix.Text, Convert.ToInt16(dtpYear.Value.Year))))
            {
                MessageBox.Show(Bubo.Properties.Resources.MsgCircuitAlreadyPresent, Sarah.Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }

            mbModified = true;
        }

        /// <summary>
        /// The suffix is also part of the file name; a dot is also replaced, along with the
        /// characters not allowed in file names.
        /// </summary>
        private void tbSuffix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!mbNew) return;

            tbSuffix.Text = tbSuffix.Text.Replace('.', '_');

            foreach (char cInvalid in Path.GetInvalidFileNameChars())
                tbSuffix.Text = tbSuffix.Text.Replace(cInvalid, '_');

            if (File.Exists(Sarah.CircuitData.Filename(msPath, tbName.Text, tbSuffix.Text, Convert.ToInt16(dtpYear.Value.Year))))
            {
                MessageBox.Show(Bubo.Properties.Resources.MsgCircuitAlreadyPresent, Sarah.Properties.Resources.MsgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }

            mbModified = true;
        }

        private void tbDescription_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!mbNew) return;

            tbSuffix.Text = tbSuffix.Text.Replace('.', '_');

            foreach (char cInvalid in Path.GetInvalidFileNameChars())
                tbSuffix.Text = tbSuffix.Text.Replace(cInvalid, '_');

            mbModified = true;
        }

        private void cbSubScore_CheckedChanged(object sender, EventArgs e)
        {
            mbModified = true;
        }

        private void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            mbModified = true;
        }

        /// <summary>
        /// Picks the year to show: the given year if positive; otherwise one more than the highest
        /// year among circuit files in the folder; otherwise, with no files, the current year, or
        /// the next one from month 9 on.
        /// </summary>
        private DateTime SearchYear(String sName, int iYear)
        {
            if (iYear > 0)
                return new DateTime(iYear, 1, 1, 0, 0, 0);

            int iCircuitYear = 0;

            int iMaxYear = 0;

            foreach (String sFilename in Directory.GetFiles(msPath, Sarah.CircuitData.GetPattern()))
            {
                // The year is the last extension left after the real one is dropped: a file whose
                // name ends in .2023 followed by one more extension gives 2023.
                iCircuitYear = Convert.ToInt16(Path.GetExtension(Path.GetFileNameWithoutExtension(sFilename)).Replace(".", String.Empty));

                if (iCircuitYear > iMaxYear)
                    iMaxYear = iCircuitYear;
            }
            
            if (iMaxYear > 0)
                return new DateTime(iMaxYear + 1, 1, 1, 0, 0, 0);
            
            if (DateTime.Now.Month >= 9)
                return new DateTime(DateTime.Now.Year + 1, 1, 1, 0, 0, 0);

            return new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
        }

        /// <summary>
        /// Always January 1 of the year before the circuit year shown in dtpYear.
        /// </summary>
        private DateTime GetPreviousYear()
        {
            return new DateTime(dtpYear.Value.Year - 1, 1, 1, 0, 0, 0);
        }

        /// <summary>
        /// Reads the circuit file, if any, and rebuilds the tree from its game list.
        /// </summary>
        private void LoadCircuit(String sName, String sSuffix, int iYear)
        {
            if (iYear == 0) return;

            String sFile = Sarah.CircuitData.Filename(msPath, sName, sSuffix, iYear);
            
            if (!File.Exists(sFile)) return;

            try
            {
                XmlSerializer cXmlSerializer = new XmlSerializer(typeof(Sarah.Circuit));

                using (TextReader cTextReader = new StreamReader(sFile))
                {
                    mcCircuit = (Sarah.Circuit)cXmlSerializer.Deserialize(cTextReader);
                    cTextReader.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // An unreadable file must not be overwritten by the empty circuit.
                bOk.Enabled = false;
            }

            // AddGame takes the games used by a multiple-games circuit out of the list, so the
            // box shows the circuit's mode before they are added.
            cbMultipleGames.Checked = mcCircuit.bMultipleGames;
            // Stored games are matched by name against the list items; a stored game with no
            // matching item is not added to the tree.
            foreach (Sarah.CircuitGame cGame in mcCircuit.lCircuitGames)
            {
                foreach (ListViewItem lviGame in lvCircuitGames.Items)
                {
                    if (cGame.sName == lviGame.SubItems[0].Text)
                    {
                        AddGame(lviGame, cGame.lCircuitGameScore.Count > 0);
                        // The break also ends the loop over the list right after AddGame, which in
                        // multiple-games mode has just removed that item from the collection being
                        // enumerated.
                        break;
                    }
                }
            }

            // An empty stored status falls back to the default.
            cbStatus.Text = mcCircuit.sStatus;
            
            if (String.IsNullOrEmpty(cbStatus.Text))
                cbStatus.Text = Sarah.Properties.Resources.StatusToPlay;
        }

        /// <summary>
        /// Year 0 skips saving. Any existing file is first copied to the backup name, replacing an
        /// older backup. Returns false when the file could not be written.
        /// </summary>
        private Boolean SaveCircuit(String sName, String sSuffix, String sDescription, int iYear, int iStartYear)
        {
            if (iYear == 0) return true;

            String sFile = Sarah.CircuitData.Filename(msPath, sName, sSuffix, iYear);
                        
            if (File.Exists(sFile)) File.Copy(sFile, sFile + Sarah.CircuitData.GetBackupExtension(), true);

            // All settings are copied from the controls, so the saved circuit shows the form as it
            // is, not what was loaded.
            mcCircuit.sDescription = sDescription;
            mcCircuit.iYear = iYear;
            mcCircuit.iStartYear = iStartYear;
            mcCircuit.sStatus = cbStatus.Text;
            mcCircuit.iCircuitTotalRounds = Convert.ToInt16(nudTotalRounds.Value);
            mcCircuit.iCircuitValidRounds = Convert.ToInt16(nudValidRounds.Value);
            mcCircuit.bMultipleGames = cbMultipleGames.Checked;
            mcCircuit.bAtPairs = cbAtPairs.Checked;
            mcCircuit.bAlsoSubScores = cbSubScore.Checked;
            mcCircuit.bHeadtoHeadMatches = cbHeadtoHeadMatches.Checked;
            mcCircuit.bUseBuchholz = cbUseBuchholz.Checked;
            mcCircuit.bCommonOpponentsScore = cbCommonOpponentsScore.Checked;
            mcCircuit.bTwoParts = cbTwoParts.Checked;
            mcCircuit.bTwoPartsWinner = cbTwoPartsWinner.Checked;            
            mcCircuit.iHeadtoHeadMatchesPriority = Convert.ToInt16(nudHeadtoHeadMatchesPriority.Value);
            mcCircuit.iUseBuchholzPriority = Convert.ToInt16(nudUseBuchholzPriority.Value);
            mcCircuit.iCommonOpponentsScorePriority = Convert.ToInt16(nudCommonOpponentsScorePriority.Value);                


            // circuit games (must be same as tree view)
            if (mcCircuit.bMultipleGames)
            {
                // Multiple-games mode matches entries by name: a game still in the tree keeps its
                // entry and scores, a new tree game gets an empty entry, and entries for games no
                // longer in the tree are dropped.
                Sarah.CircuitGame cCircuitGame = null;

                foreach (TreeNode tnNode in mtnCircuitNode.Nodes)
                {
                    cCircuitGame = ExistGameInCircuit(tnNode.Text);

                    if (cCircuitGame == null)
                    {
                        cCircuitGame = new Sarah.CircuitGame();

                        cCircuitGame.sName = tnNode.Text;

                        mcCircuit.lCircuitGames.Add(cCircuitGame);
                    }
                }

                // The walk goes backwards so that each removal does not skip the next entry.
                for (int i = mcCircuit.lCircuitGames.Count - 1; i >= 0; i--)
                {
                    cCircuitGame = mcCircuit.lCircuitGames[i];

                    if (!ExistGameInTree(cCircuitGame.sName))
                        mcCircuit.lCircuitGames.Remove(cCircuitGame);
                }
            }
            else if (mtnCircuitNode.Nodes.Count > mcCircuit.lCircuitGames.Count)
            {
                // Single-game mode matches by position: extra tree nodes get new empty entries at
                // the end; for example, with 4 entries and 6 nodes, entries 4 and 5 are added.
                for (int i = mcCircuit.lCircuitGames.Count; i < mtnCircuitNode.Nodes.Count; i++)
                {
                    Sarah.CircuitGame cCircuitGame = new Sarah.CircuitGame();
                    cCircuitGame.sName = mtnCircuitNode.Nodes[i].Text;

                    mcCircuit.lCircuitGames.Add(cCircuitGame);
                }
            }
            else
            {
                // With fewer nodes than entries, the extra entries are dropped from the end; for
                // example, with 5 entries and 3 nodes, entries 4 and 3 are removed.
                for (int i = mcCircuit.lCircuitGames.Count - 1; i >= mtnCircuitNode.Nodes.Count; i--)
                    mcCircuit.lCircuitGames.RemoveAt(i);
            }

            // A round whose game was changed in the tree starts again, without the old game's
            // scores.
            if (!mcCircuit.bMultipleGames)
            {
                for (int i = 0; i < mcCircuit.lCircuitGames.Count; i++)
                {
                    if (mcCircuit.lCircuitGames[i].sName != mtnCircuitNode.Nodes[i].Text)
                    {
                        mcCircuit.lCircuitGames[i] = new Sarah.CircuitGame();
                        mcCircuit.lCircuitGames[i].sName = mtnCircuitNode.Nodes[i].Text;
                    }
                }
            }
            // end circuit games

            try
            {
                XmlSerializer cXmlSerializer = new XmlSerializer(typeof(Sarah.Circuit));

                using (TextWriter cTextWriter = new StreamWriter(sFile))
                {
                    cXmlSerializer.Serialize(cTextWriter, mcCircuit);
                    cTextWriter.Close();
                }
            }
            catch (Exception e)
            {
                // The error text is shown and false is returned, so bOk_Click leaves the dialog
                // open.
                MessageBox.Show(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first entry with that name, or null when none has it.
        /// </summary>
        private Sarah.CircuitGame ExistGameInCircuit(String sName)
        {
            foreach (Sarah.CircuitGame cCircuitGame in mcCircuit.lCircuitGames)
                if (cCircuitGame.sName == sName) return cCircuitGame;

            return null;
        }

        /// <summary>
        /// True when any tree node under the root has exactly this text.
        /// </summary>
        private Boolean ExistGameInTree(String sName)
        {
            foreach (TreeNode tnNode in mtnCircuitNode.Nodes)
                if (tnNode.Text == sName) return true;

            return false;
        }

        /// <summary>
        /// Every year change resets the start year to the year before, even one the user set
        /// earlier.
        /// </summary>
        private void dtpYear_ValueChanged(object sender, EventArgs e)
        {
            mbModified = true;
            dtpPreviousYear.Value = GetPreviousYear();
        }

        private void dtpPreviousYear_ValueChanged(object sender, EventArgs e)
        {
            mbModified = true;
        }

        /// <summary>
        /// The winner option exists only for a circuit split in two parts, so turning that off also
        /// clears and disables it.
        /// </summary>
        private void cbTwoParts_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            mbModified = true;

            if (!cbTwoParts.Checked) cbTwoPartsWinner.Checked = false;
            cbTwoPartsWinner.Enabled = cbTwoParts.Checked;
        }

        private void cbTwoPartsWinner_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            mbModified = true;
        }

        /// <summary>
        /// Turning the option on starts its priority at 1 and turning it off sets 0; the designer
        /// limits priorities to 0 to 3.
        /// </summary>
        private void cbUseBuchholz_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            if (cbUseBuchholz.Checked)
                nudUseBuchholzPriority.Value = 1;
            else
                nudUseBuchholzPriority.Value = 0;
            
            nudUseBuchholzPriority.Enabled = cbAtPairs.Checked && cbUseBuchholz.Checked;

            mbModified = true;
        }

        /// <summary>
        /// Follows the same rule as the Buchholz option: 1 when checked, 0 when not, and the box
        /// can be used only with pairs mode on.
        /// </summary>
        private void cbCommonOpponentsScore_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;
            
            if (cbCommonOpponentsScore.Checked)
                nudCommonOpponentsScorePriority.Value = 1;
            else
                nudCommonOpponentsScorePriority.Value = 0;
            
            nudCommonOpponentsScorePriority.Enabled = cbAtPairs.Checked && cbCommonOpponentsScore.Checked;

            mbModified = true;
        }

        /// <summary>
        /// Follows the same priority rule as the other two tie-break options.
        /// </summary>
        private void cbHeadtoHeadMatches_CheckedChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            if (cbHeadtoHeadMatches.Checked)
                nudHeadtoHeadMatchesPriority.Value = 1;
            else
                nudHeadtoHeadMatchesPriority.Value = 0;

            nudHeadtoHeadMatchesPriority.Enabled = cbAtPairs.Checked && cbHeadtoHeadMatches.Checked;

            mbModified = true;
        }

        /// <summary>
        /// The priority handlers only mark the form modified, and are guarded so that values set
        /// while loading or by code are not counted as edits.
        /// </summary>
        private void nudUseBuchholzPriority_ValueChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            mbModified = true;
        }

        private void nudCommonOpponentsScorePriority_ValueChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            mbModified = true;
        }

        private void nudHeadtoHeadMatchesPriority_ValueChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;

            mbModified = true;
        }
    }
}
