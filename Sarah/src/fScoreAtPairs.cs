/*
 * Lets the user edit one results row of a pairs match. The constructor fills three player lists
 * from the results list view, preselects the current partner and opponents, and loads the scores.
 * The dialog then closes through Ok, Assente or Enter in a score box. Afterwards the caller reads
 * the score strings, the north-south flag and GetPairs, which returns either the pairs passed in
 * or new pairs built by looking the chosen display names up in mdPlayers. mbAbsent, set only by
 * Assente, turns every score getter into a blank, and the opponent and second-score controls are
 * hidden and ignored unless head-to-head matches are on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The score of a pairs match for one row's player: the partner and, with head-to-head
    /// matches, the two opponents are chosen among the players of the results list. "Assente"
    /// gives the blank score " ".
    /// </summary>
    public class fScoreAtPairs : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Returned unchanged by GetPairs when no name changes; its display names are the baseline
        /// for that comparison.
        /// </summary>
        private readonly Pairs mpPairs;
        private readonly bool mbHeadtoHeadMatches;
        // "LastName Name" of each player of the results list to its last name and name.
        private readonly Dictionary<string, string[]> mdPlayers = new Dictionary<string, string[]>();
        /// <summary>
        /// Set only by the Assente label and never reset, so the getters must be read after the
        /// dialog closes.
        /// </summary>
        private bool mbAbsent = false;

        private Label lPlayer;
        private ComboBox cbPartner;
        private NumericUpDown nudScore;
        private NumericUpDown nudSubScore;
        private ComboBox cbOpponent1;
        private ComboBox cbOpponent2;
        private NumericUpDown nudScore2;
        private NumericUpDown nudSubScore2;
        private CheckBox cbNorthSouth;
        private Label lAbsentee;
        private Label lOK;

        public fScoreAtPairs(Pairs p, ListView lvResults, Hashtable htPartners, int iX, int iY, double dScore, double dSubScore,
            double dScore2, double dSubScore2, bool bAlsoSubScores, bool bNorthSouth, bool bHeadtoHeadMatches)
        {
            InitializeComponent();
            mpPairs = p;
            mbHeadtoHeadMatches = bHeadtoHeadMatches;
            Text = Properties.Resources.ScoreOf + " " + p.Pair1Player1();
            // StartPosition is Manual in InitializeComponent, so these coordinates are where the
            // dialog opens.
            Left = iX;
            Top = iY;

            lPlayer.Text = p.Pair1Player1(false);
            // Index 0 of each list is the empty entry: Choose falls back to it, and Names turns it
            // into empty names.
            foreach (ComboBox cb in new[] { cbPartner, cbOpponent1, cbOpponent2 })
            {
                cb.Items.Add(string.Empty);
            }
            foreach (ListViewItem lvItem in lvResults.Items)
            {
                Pairs pRow = (Pairs)lvItem.Tag;
                string sPlayer = lvItem.SubItems[1].Text;
                // The row's own player is left out, and a player found in several rows is listed
                // once with the names from the first such row; the second column holds the display
                // name that the combo items use.
                if (sPlayer == lPlayer.Text || mdPlayers.ContainsKey(sPlayer))
                {
                    continue;
                }
                mdPlayers.Add(sPlayer, new[] { pRow.sPair1LastName1, pRow.sPair1Name1 });
                foreach (ComboBox cb in new[] { cbPartner, cbOpponent1, cbOpponent2 })
                {
                    cb.Items.Add(sPlayer);
                }
            }

            string sPartner = p.Pair1Player2(false);
            // With no partner stored in the pairs, the partner kept in htPartners under the
            // player's display name is preselected; GetPairs then sees a changed name and builds
            // new pairs even if the user touches nothing.
            if (string.IsNullOrEmpty(sPartner) && htPartners.Contains(p.Pair1Player1(false)))
            {
                Player pPartner = (Player)htPartners[p.Pair1Player1(false)];
                sPartner = (pPartner.sLastName + " " + pPartner.sName).Trim();
            }
            Choose(cbPartner, sPartner);
            Choose(cbOpponent1, p.Pair2Player1(false));
            Choose(cbOpponent2, p.Pair2Player2(false));

            // A negative score is a match not played yet: it starts at zero.
            nudScore.Value = dScore >= 0 ? Convert.ToDecimal(dScore) : 0;
            // Each sub-score follows the sign of its main score, so a negative dScore zeroes the
            // sub-score too, whatever dSubScore holds.
            nudSubScore.Value = dScore >= 0 ? Convert.ToDecimal(dSubScore) : 0;
            nudScore2.Value = dScore2 >= 0 ? Convert.ToDecimal(dScore2) : 0;
            nudSubScore2.Value = dScore2 >= 0 ? Convert.ToDecimal(dSubScore2) : 0;
            nudSubScore.Visible = bAlsoSubScores;
            // The second sub-score is shown only when sub-scores and head-to-head matches are both
            // on.
            nudSubScore2.Visible = bAlsoSubScores && bHeadtoHeadMatches;
            cbOpponent1.Visible = bHeadtoHeadMatches;
            cbOpponent2.Visible = bHeadtoHeadMatches;
            nudScore2.Visible = bHeadtoHeadMatches;
            cbNorthSouth.Checked = bNorthSouth;
        }

        private static void Choose(ComboBox cb, string sPlayer)
        {
            // IndexOf gives -1 for a name not in the list, and Math.Max turns that into 0, the
            // empty entry.
            cb.SelectedIndex = Math.Max(0, cb.Items.IndexOf(sPlayer));
        }

        public string GetScore1()
        {
            // A single space, not an empty string, marks an absent player.
            return mbAbsent ? " " : nudScore.Value.ToString();
        }

        public string GetSubScore1()
        {
            return mbAbsent ? " " : nudSubScore.Value.ToString();
        }

        /// <summary>The opponents' score; empty when the circuit records no opponents.</summary>
        public string GetScore2()
        {
            // The head-to-head check comes first, so without head-to-head matches an absent player
            // still gets an empty string here, not the blank.
            return !mbHeadtoHeadMatches ? string.Empty : mbAbsent ? " " : nudScore2.Value.ToString();
        }

        public string GetSubScore2()
        {
            return !mbHeadtoHeadMatches ? string.Empty : mbAbsent ? " " : nudSubScore2.Value.ToString();
        }

        public bool GetNorthSouth()
        {
            return cbNorthSouth.Checked;
        }

        /// <summary>The pairs passed in when no name changed, else new pairs with the chosen names.</summary>
        public Pairs GetPairs()
        {
            // Only display names are compared, and with head-to-head off the opponent boxes are
            // not compared at all.
            if (cbPartner.Text == mpPairs.Pair1Player2(false) && (!mbHeadtoHeadMatches || (cbOpponent1.Text == mpPairs.Pair2Player1(false) && cbOpponent2.Text == mpPairs.Pair2Player2(false))))
            {
                return mpPairs;
            }
            // Only the first player's names and, below, the side flags are set here; every other
            // member is whatever the Pairs constructor gives.
            Pairs pNew = new Pairs { sPair1LastName1 = mpPairs.sPair1LastName1, sPair1Name1 = mpPairs.sPair1Name1 };
            string[] asPartner = Names(cbPartner.Text);
            pNew.sPair1LastName2 = asPartner[0];
            pNew.sPair1Name2 = asPartner[1];
            if (mbHeadtoHeadMatches)
            {
                string[] asOpponent1 = Names(cbOpponent1.Text);
                string[] asOpponent2 = Names(cbOpponent2.Text);
                pNew.sPair2LastName1 = asOpponent1[0];
                pNew.sPair2Name1 = asOpponent1[1];
                pNew.sPair2LastName2 = asOpponent2[0];
                pNew.sPair2Name2 = asOpponent2[1];
            }
            // The two pairs always sit on opposite sides. These flags are written only into new
            // pairs, while GetNorthSouth reports the check box in every case.
            pNew.bPair1NorthSouth = cbNorthSouth.Checked;
            pNew.bPair2NorthSouth = !cbNorthSouth.Checked;
            return pNew;
        }

        private string[] Names(string sPlayer)
        {
            // The empty entry, or any name not in mdPlayers, gives two empty strings, which clears
            // that player.
            return mdPlayers.ContainsKey(sPlayer) ? mdPlayers[sPlayer] : new[] { string.Empty, string.Empty };
        }

        private void lAbsentee_Click(object sender, EventArgs e)
        {
            // The flag is set before DialogResult, because setting DialogResult closes the modal
            // dialog and returns control to the caller that reads the getters.
            mbAbsent = true;
            DialogResult = DialogResult.OK;
        }

        private void lOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void nudScore_KeyDown(object sender, KeyEventArgs e)
        {
            // This handler is wired to all four score boxes, so Enter in any of them confirms like
            // Ok.
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lPlayer = new System.Windows.Forms.Label();
            this.cbPartner = new System.Windows.Forms.ComboBox();
            this.nudScore = new System.Windows.Forms.NumericUpDown();
            this.nudSubScore = new System.Windows.Forms.NumericUpDown();
            this.cbOpponent1 = new System.Windows.Forms.ComboBox();
            this.cbOpponent2 = new System.Windows.Forms.ComboBox();
            this.nudScore2 = new System.Windows.Forms.NumericUpDown();
            this.nudSubScore2 = new System.Windows.Forms.NumericUpDown();
            this.cbNorthSouth = new System.Windows.Forms.CheckBox();
            this.lAbsentee = new System.Windows.Forms.Label();
            this.lOK = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScore2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubScore2)).BeginInit();
            this.SuspendLayout();
            // 
            // lPlayer
            // 
            this.lPlayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lPlayer.Location = new System.Drawing.Point(1, 1);
            this.lPlayer.Name = "lPlayer";
            this.lPlayer.Size = new System.Drawing.Size(150, 24);
            this.lPlayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPartner
            // 
            this.cbPartner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPartner.Location = new System.Drawing.Point(154, 1);
            this.cbPartner.Name = "cbPartner";
            this.cbPartner.Size = new System.Drawing.Size(150, 21);
            this.cbPartner.TabIndex = 0;
            // 
            // nudScore
            // 
            this.nudScore.DecimalPlaces = 2;
            this.nudScore.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudScore.Location = new System.Drawing.Point(307, 1);
            this.nudScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudScore.Name = "nudScore";
            this.nudScore.Size = new System.Drawing.Size(94, 25);
            this.nudScore.TabIndex = 1;
            this.nudScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudScore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudScore_KeyDown);
            // 
            // nudSubScore
            // 
            this.nudSubScore.Location = new System.Drawing.Point(404, 1);
            this.nudSubScore.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudSubScore.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
            this.nudSubScore.Name = "nudSubScore";
            this.nudSubScore.Size = new System.Drawing.Size(60, 25);
            this.nudSubScore.TabIndex = 2;
            this.nudSubScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudSubScore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudScore_KeyDown);
            // 
            // cbOpponent1
            // 
            this.cbOpponent1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpponent1.Location = new System.Drawing.Point(1, 28);
            this.cbOpponent1.Name = "cbOpponent1";
            this.cbOpponent1.Size = new System.Drawing.Size(150, 21);
            this.cbOpponent1.TabIndex = 3;
            // 
            // cbOpponent2
            // 
            this.cbOpponent2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpponent2.Location = new System.Drawing.Point(154, 28);
            this.cbOpponent2.Name = "cbOpponent2";
            this.cbOpponent2.Size = new System.Drawing.Size(150, 21);
            this.cbOpponent2.TabIndex = 4;
            // 
            // nudScore2
            // 
            this.nudScore2.DecimalPlaces = 2;
            this.nudScore2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudScore2.Location = new System.Drawing.Point(307, 28);
            this.nudScore2.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudScore2.Name = "nudScore2";
            this.nudScore2.Size = new System.Drawing.Size(94, 25);
            this.nudScore2.TabIndex = 5;
            this.nudScore2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudScore2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudScore_KeyDown);
            // 
            // nudSubScore2
            // 
            this.nudSubScore2.Location = new System.Drawing.Point(404, 28);
            this.nudSubScore2.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudSubScore2.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
            this.nudSubScore2.Name = "nudSubScore2";
            this.nudSubScore2.Size = new System.Drawing.Size(60, 25);
            this.nudSubScore2.TabIndex = 6;
            this.nudSubScore2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudSubScore2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudScore_KeyDown);
            // 
            // cbNorthSouth
            // 
            this.cbNorthSouth.Location = new System.Drawing.Point(4, 55);
            this.cbNorthSouth.Name = "cbNorthSouth";
            this.cbNorthSouth.Size = new System.Drawing.Size(120, 24);
            this.cbNorthSouth.TabIndex = 7;
            this.cbNorthSouth.Text = "Nord/Sud";
            // 
            // lAbsentee
            // 
            this.lAbsentee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lAbsentee.Location = new System.Drawing.Point(467, 1);
            this.lAbsentee.Name = "lAbsentee";
            this.lAbsentee.Size = new System.Drawing.Size(50, 24);
            this.lAbsentee.TabIndex = 9;
            this.lAbsentee.Text = "Assente";
            this.lAbsentee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lAbsentee.Click += new System.EventHandler(this.lAbsentee_Click);
            // 
            // lOK
            // 
            this.lOK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lOK.Location = new System.Drawing.Point(467, 28);
            this.lOK.Name = "lOK";
            this.lOK.Size = new System.Drawing.Size(50, 24);
            this.lOK.TabIndex = 8;
            this.lOK.Text = "Ok";
            this.lOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lOK.Click += new System.EventHandler(this.lOK_Click);
            // 
            // fScoreAtPairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 80);
            this.Controls.Add(this.lOK);
            this.Controls.Add(this.lAbsentee);
            this.Controls.Add(this.cbNorthSouth);
            this.Controls.Add(this.nudSubScore2);
            this.Controls.Add(this.nudScore2);
            this.Controls.Add(this.cbOpponent2);
            this.Controls.Add(this.cbOpponent1);
            this.Controls.Add(this.nudSubScore);
            this.Controls.Add(this.nudScore);
            this.Controls.Add(this.cbPartner);
            this.Controls.Add(this.lPlayer);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fScoreAtPairs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Punteggio";
            ((System.ComponentModel.ISupportInitialize)(this.nudScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScore2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubScore2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
