/*
 * Builds a tree of past circuit winners from the circuit XML files in one folder. The constructor
 * sizes the form, adds a root node and calls LoadGames. LoadGames passes each matching file
 * through LoadCircuit twice: once to collect sort keys, then again in key order to add one node
 * per circuit name with a child per season. LoadCircuit deserializes a file and drops circuits
 * whose status doesn't qualify under the settings. LoadRanking labels each season node with the
 * first ranking entry, and LoadGames tracks the earliest and latest years to show the season span
 * in the window title.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Bubo.Properties;
using Sarah;

namespace Bubo
{
    public class fHallOfFame : Form
    {
        /// <summary>
        /// The constructor stores these for LoadGames and its helpers: settings drive LoadCircuit's
        /// filter, players feed the ranking and games give the branch images.
        /// </summary>
        private Settings mcSettings;
        private Players mcPlayers;
        private Games mcGames;
        string msFilesPath = String.Empty;
        TreeNode mtnNode;
        private IContainer components;
        private TreeView tvHallOfFame;

        /// <summary>
        /// The form takes the caller's size less a border from fMain.GetBorder when that size is
        /// above a GetBorder threshold, and a fixed GetBorder value otherwise. The four fields must
        /// be set before LoadGames runs, because it and its helpers read them.
        /// </summary>
        public fHallOfFame(ImageList ilImages, Settings cSettings, Games cGames, Players cPlayers, string sFilesPath, int iWidth, int iHeight)
        {
            InitializeComponent();

            if (iWidth > fMain.GetBorder(6))
                Width = iWidth - fMain.GetBorder(3);
            else
                Width = fMain.GetBorder(2);

            if (iHeight > fMain.GetBorder(3))
                Height = iHeight - fMain.GetBorder(2);
            else
                Height = fMain.GetBorder(1);

            mcSettings = cSettings;
            mcPlayers = cPlayers;
            mcGames = cGames;
            msFilesPath = sFilesPath;

            tvHallOfFame.ImageList = ilImages;
            // Root node that every circuit-name node hangs under; image 28 is also the default
            // LoadGames gives a name whose branch isn't matched.
            mtnNode = tvHallOfFame.Nodes.Add(Resources.Circuit);
            mtnNode.ImageIndex = mtnNode.SelectedImageIndex = 28;

            LoadGames();

            mtnNode.ExpandAll();
            Cursor = Cursors.Default;
        }

        private void LoadGames()
        {
            Circuit cCircuit = null;
            // The list fixes the display order and the hashtable maps each key back to its
            // CircuitData.
            List<string> alHallOfFame = new List<string>();
            Hashtable hsHallOfFame = new Hashtable();
            // The minimums start at 10000 and the maximums at 0 so the first loaded circuit sets
            // all four; with no circuit they stay as they are.
            int iYear = 10000;
            int iEndYear = 0;
            int iStartYear = 10000;
            int iEndStartYear = 0;
            string sFormerName = string.Empty;
            TreeNode tnNameNode = null;
            int iImage = 28;

            string[] asFilePaths = Directory.GetFiles(msFilesPath, CircuitData.GetPattern());

            for (int i = 0; i < asFilePaths.Length; i++)
            {
                CircuitData cCircuitData = new CircuitData(asFilePaths[i]);

                cCircuit = LoadCircuit(cCircuitData.Filename());
                if (cCircuit != null)
                {
                    // The key is the name, then 10000 minus the year as five digits, then the
                    // suffix. Sorting therefore groups by name with newer seasons first: 2023
                    // gives 07977 and 2022 gives 07978.
                    string sKey = cCircuitData.GetName() + (10000 - cCircuitData.GetYear()).ToString("00000") + cCircuitData.GetSuffix();

                    hsHallOfFame.Add(sKey, cCircuitData);
                    alHallOfFame.Add(sKey);
                }
            }

            alHallOfFame.Sort(delegate(string x, string y)
            {
                return x.CompareTo(y);
            });

            foreach (string sAux in alHallOfFame)
            {
                if (hsHallOfFame.Contains(sAux))
                {
                    CircuitData cCircuitData = (CircuitData)hsHallOfFame[sAux];

                    // Each circuit is deserialized again here; if this pass returns null, the
                    // entry is skipped.
                    cCircuit = LoadCircuit(cCircuitData.Filename());
                    if (cCircuit != null)
                    {
                        // Sorted keys keep each name's circuits together, so a name change starts
                        // a new group. The name node is created once per group, and its image
                        // comes from the group's first circuit.
                        if (cCircuitData.GetName() != sFormerName)
                        {
                            tnNameNode = mtnNode.Nodes.Add(cCircuitData.GetName());

                            iImage = 28;

                            // The circuit's first game is looked up by name among the known games.
                            // A match whose branch is KoH, KoD, KoC or KoS gives image 10 to 13,
                            // and a match with another branch stops the loop at 28. Each
                            // non-matching game resets the image to 28, and a circuit with no
                            // games stays at 28.
                            foreach (Game cGame in mcGames.lGames)
                                if (cCircuit.lCircuitGames.Count > 0 && cGame.sName == cCircuit.lCircuitGames[0].sName)
                                {
                                    if (cGame.sBranch == Sarah.Properties.Resources.KoH)
                                    {
                                        iImage = 10;
                                        break;
                                    }
                                    else
                                        if (cGame.sBranch == Sarah.Properties.Resources.KoD)
                                        {
                                            iImage = 11;
                                            break;
                                        }
                                        else
                                            if (cGame.sBranch == Sarah.Properties.Resources.KoC)
                                            {
                                                iImage = 12;
                                                break;
                                            }
                                            else
                                                if (cGame.sBranch == Sarah.Properties.Resources.KoS)
                                                {
                                                    iImage = 13;
                                                    break;
                                                }
                                                else
                                                    break;
                                }
                                else
                                    iImage = 28;

                            tnNameNode.SelectedImageIndex = tnNameNode.ImageIndex = iImage;

                            sFormerName = cCircuitData.GetName();
                        }

                        // The year and the start year are tracked independently, each with its own
                        // minimum and maximum, for the title.
                        if (cCircuit.iYear < iYear)
                            iYear = cCircuit.iYear;

                        if (cCircuit.iYear > iEndYear)
                            iEndYear = cCircuit.iYear;

                        if (cCircuit.iStartYear < iStartYear)
                            iStartYear = cCircuit.iStartYear;

                        if (cCircuit.iStartYear > iEndStartYear)
                            iEndStartYear = cCircuit.iStartYear;

                        // Two-part circuits pass an empty suffix, so their season label has no
                        // bracketed suffix. If the ranking is empty, a placeholder with the year,
                        // the not-assigned text and image 17 is added instead.
                        if (!LoadRanking(cCircuit, tnNameNode, cCircuit.bTwoParts ? String.Empty : cCircuitData.GetSuffix()))
                        {
                            TreeNode tnNotAssigned = tnNameNode.Nodes.Add(cCircuit.iYear.ToString("0000") + " " + Sarah.Properties.Resources.NotAssigned);
                            tnNotAssigned.SelectedImageIndex = tnNotAssigned.ImageIndex = 17;
                            // The node keeps the circuit name aside; its text stays the year and
                            // "not assigned".
                            tnNotAssigned.Tag = cCircuitData.GetName();
                        }
                    }
                }
            }

            // With no loaded circuit, iEndYear stays 0 and the designer title is kept. A single
            // year shows one season, such as [2023-2024] for year 2024 with start year 0.
            // Otherwise the title shows a from-to range of the earliest and latest seasons.
            if (iYear > 0 && iEndYear > 0)
            {
                if (iYear == iEndYear)
                    Text = Sarah.Properties.Resources.HallOfFame + " [" + GetSeason(iYear, iStartYear) + "]";
                else
                    Text = Sarah.Properties.Resources.HallOfFame + " [Dal " + GetSeason(iYear, iStartYear) + " al " + GetSeason(iEndYear, iEndStartYear) + "]";
            }
        }

        /// <summary>
        /// Start year 0 means the season began the year before, so (2024, 0) gives 2023-2024 and
        /// (2024, 2022) gives 2022-2024.
        /// </summary>
        public string GetSeason(int iYear, int iStartYear)
        {
            if (iStartYear == 0)
                return (iYear - 1).ToString("0000") + '-' + iYear.ToString("0000");
            else
                return iStartYear.ToString("0000") + '-' + iYear.ToString("0000");
        }

        /// <summary>
        /// Returns null after showing the message when the file can't be read or deserialized, and
        /// also when the circuit is filtered out; LoadGames skips the file in both cases. With
        /// bAlsoNoteEndedGGAInGameStatistics set, every deserialized circuit is kept. Otherwise
        /// only ended circuits are kept, and two-part ones also need bTwoPartsWinner.
        /// </summary>
        private Circuit LoadCircuit(string sFilename)
        {
            Circuit cCircuit = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Circuit));
                using (TextReader textReader = new StreamReader(sFilename))
                {
                    cCircuit = (Circuit)xmlSerializer.Deserialize(textReader);
                    textReader.Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }

            if (mcSettings.bAlsoNoteEndedGGAInGameStatistics)
                return cCircuit;
            else
                if (cCircuit.bTwoParts)
                {
                    if ((cCircuit.sStatus == Sarah.Properties.Resources.StatusEnded && cCircuit.bTwoPartsWinner))
                        return cCircuit;
                    else
                        return null;
                }
                else
                    if (cCircuit.sStatus == Sarah.Properties.Resources.StatusEnded)
                        return cCircuit;
                    else
                        return null;
        }

        /// <summary>
        /// Returns false and adds nothing when the ranking is empty. Otherwise it adds one season
        /// node labelled with the season, the bracketed suffix if any, and the first ranking entry.
        /// Pair circuits show both player names joined by '&amp;', other circuits show last name
        /// then name. Image 29 marks a mixed pair; any other entry gets 6 or 7 from bMale.
        /// </summary>
        private bool LoadRanking(Circuit cCircuit, TreeNode tnNameNode, string sSuffix)
        {
            List<CircuitRankingPlayer> alRanking = new CalculateCircuitRanking(mcPlayers, cCircuit).CalculateScore(false);

            if (alRanking.Count == 0)
                return false;

            TreeNode tnLocalNode = null;

            if (!String.IsNullOrEmpty(sSuffix))
                sSuffix = " [" + sSuffix + "]";

            if (cCircuit.bAtPairs)
                tnLocalNode = tnNameNode.Nodes.Add(GetSeason(cCircuit.iYear, cCircuit.iStartYear) + sSuffix + " " + alRanking[0].sPlayer1 + " & " + alRanking[0].sPlayer2);
            else
                tnLocalNode = tnNameNode.Nodes.Add(GetSeason(cCircuit.iYear, cCircuit.iStartYear) + sSuffix + " " + alRanking[0].sLastName1 + " " + alRanking[0].sName1);

            if (cCircuit.bAtPairs && alRanking[0].bMixed)
                tnLocalNode.ImageIndex = tnLocalNode.SelectedImageIndex = 29;
            else
                tnLocalNode.ImageIndex = tnLocalNode.SelectedImageIndex = alRanking[0].bMale ? 6 : 7;

            return true;
        }

        /// <summary>
        /// Designer components are released only on explicit disposal; the base form then releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree view is anchored on all sides so it resizes with the form, whose size the
        /// constructor then overrides. The title set here survives only when LoadGames loads no
        /// circuit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fHallOfFame));
            tvHallOfFame = new TreeView();
            SuspendLayout();

            tvHallOfFame.AllowDrop = true;
            tvHallOfFame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvHallOfFame.FullRowSelect = true;
            tvHallOfFame.Location = new Point(6, 3);
            tvHallOfFame.Name = "tvHallOfFame";
            tvHallOfFame.Size = new Size(934, 432);
            tvHallOfFame.TabIndex = 1;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(944, 441);
            Controls.Add(tvHallOfFame);
            Font = new Font("Segoe UI", 8.25F);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "fHallOfFame";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Albo d'Oro";
            ResumeLayout(false);
        }
    }
}
