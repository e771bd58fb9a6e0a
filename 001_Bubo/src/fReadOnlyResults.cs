/*
 * Shows a read-only table of the scores from one round of a circuit. The constructor stores the
 * circuit, players and round before calling Init, because Init builds the columns from the
 * circuit's flags; LoadData and SetPosition then fill, sort and number the rows. LoadGames turns
 * each score entry into a row, looking players up by exact name, and in head-to-head pair circuits
 * merges the opposing pair's score into the row already created for the match. On its first
 * activation, and from the search button, the form selects the first row whose names contain the
 * searched text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sarah;

namespace Bubo
{
	public partial class fReadOnlyResults : Form
	{
		private string msPath = string.Empty;
		private string msName = string.Empty;
		private string msSuffix = string.Empty;
		private string msPlayersFilename = string.Empty;
		private Sarah.Players mcPlayers;
		private Sarah.Circuit mcCircuit;
		private Sarah.Settings mcSettings;
		private ImageList milImages;
		private int miRound;

		private bool mbStartup = true;
		private Sarah.ListViewColumnSorter lvSorter;

		/// <summary>
		/// Fields are assigned before Init because Init reads mcCircuit, and LoadData reads
		/// mcPlayers and miRound.
		/// </summary>
		public fReadOnlyResults	(ImageList ilImages, string sPath, string sPlayersFilename, Sarah.Settings cSettings, Sarah.Players cPlayers, Sarah.Circuit cCircuit, string sName, string sSuffix, int iRound, int iWidth, int iHeight)
		{
			InitializeComponent();

			msName = sName;
			msSuffix = sSuffix;
			miRound = iRound;
			mcCircuit = cCircuit;
			mcSettings = cSettings;
			mcPlayers = cPlayers;
			msPlayersFilename = sPlayersFilename;

			Init(ilImages, sPath, iWidth, iHeight);

			Sarah.CircuitData cData = new Sarah.CircuitData();
			cData.SetName(msName);
			cData.SetSuffix(msSuffix);
			cData.SetYear(cCircuit.iYear);

			string sGameName = string.Empty;
			// With multiple games the title gets the name of the game at index miRound, the same
			// round shown in the list.
			if (mcCircuit.bMultipleGames)
				sGameName = ": " + mcCircuit.lCircuitGames[miRound].sName;

			this.Text = Sarah.Properties.Resources.Results + " " +
						(miRound + 1).ToString() + "° " + Properties.Resources.Round + " " +
						Properties.Resources.Circuit + " " +
						cData.GetDetailedName() + " " +
						cData.GetSeason(mcCircuit.iStartYear) + 
						sGameName;
		}
		/// <summary>
		/// Column layout: 0 is the position, 1-2 the players, 3 the score and 4 the points when
		/// bAlsoSubScores is set. Head-to-head pairs repeat that block for the opponents, so the
		/// opponent score lands at 6, or at 7 with points at 8, and a trailing empty column
		/// follows. SetPosition must run after LoadData, since positions follow the sorted order.
		/// </summary>
		public void Init(ImageList ilImages, string sPath, int iWidth, int iHeight)
		{
			if (iWidth > fMain.GetBorder(6.0))
				this.Width = iWidth - fMain.GetBorder(3.0);
			else
				this.Width = fMain.GetBorder(2.0);

			if (iHeight > fMain.GetBorder(3.0))
				this.Height = iHeight - fMain.GetBorder(2.0);
			else
				this.Height = fMain.GetBorder(1.0);

			milImages = ilImages;
			lvReadOnlyResults.SmallImageList = milImages;
			lvReadOnlyResults.LargeImageList = milImages;

			msPath = sPath;

			if (mcCircuit.bAtPairs)
			{
				lvReadOnlyResults.Columns.Add("Giocatore 1").TextAlign = HorizontalAlignment.Left;
				lvReadOnlyResults.Columns.Add("Giocatore 2").TextAlign = HorizontalAlignment.Left;
				lvReadOnlyResults.Columns.Add("Punteggio").TextAlign = HorizontalAlignment.Center;
				if (mcCircuit.bAlsoSubScores)
					lvReadOnlyResults.Columns.Add("Punti").TextAlign = HorizontalAlignment.Center;

				if (mcCircuit.bHeadtoHeadMatches)
				{
					lvReadOnlyResults.Columns.Add("Giocatore 1").TextAlign = HorizontalAlignment.Left;
					lvReadOnlyResults.Columns.Add("Giocatore 2").TextAlign = HorizontalAlignment.Left;
					lvReadOnlyResults.Columns.Add("Punteggio").TextAlign = HorizontalAlignment.Center;
					if (mcCircuit.bAlsoSubScores)
						lvReadOnlyResults.Columns.Add("Punti").TextAlign = HorizontalAlignment.Center;
				}
			}
			else
			{
				lvReadOnlyResults.Columns.Add("Cognome").TextAlign = HorizontalAlignment.Left;
				lvReadOnlyResults.Columns.Add("Nome").TextAlign = HorizontalAlignment.Left;
				lvReadOnlyResults.Columns.Add("Punteggio").TextAlign = HorizontalAlignment.Center;
				if (mcCircuit.bAlsoSubScores)
					lvReadOnlyResults.Columns.Add("Punti").TextAlign = HorizontalAlignment.Center;
			}

			lvReadOnlyResults.Columns.Add(String.Empty).TextAlign = HorizontalAlignment.Left;
			LoadData();
			SetPosition();
		}

		private bool LoadData()
		{
			// The sorter is detached while the items are cleared and reloaded; a new one is then
			// attached and Sort is called once.
			lvSorter = null;
			lvReadOnlyResults.ListViewItemSorter = null;

			bool bMixed = false;
			
			lvReadOnlyResults.Items.Clear();

			// Every game is passed in, but LoadGames returns at once unless its index equals
			// miRound, so only that round's entries become rows.
			for (int i = 0; i < mcCircuit.lCircuitGames.Count; i++)
				LoadGames(mcCircuit.lCircuitGames[i], i==miRound);

			for (int i = 0; i < lvReadOnlyResults.Columns.Count; i++)
				lvReadOnlyResults.Columns[i].Width = -2;


			lvSorter = new Sarah.ListViewColumnSorter();
			lvReadOnlyResults.ListViewItemSorter = lvSorter;
			// Rows sort by score column 3 descending, then by points column 4 when points are
			// shown; how cell text is compared is up to ListViewColumnSorter.
			lvSorter.SortColumn1 = 3;
			lvSorter.Order1 = SortOrder.Descending;
			if (mcCircuit.bAlsoSubScores)
			{
				lvSorter.SortColumn2 = 4;
				lvSorter.Order2 = SortOrder.Descending;
			}
			lvReadOnlyResults.Sort();

			return bMixed;
		}

		/// <summary>
		/// Returns 6 when both flags are true, 7 when both are false and 29 when they differ.
		/// </summary>
		private int GetImage(bool bMale1, bool bMale2)
		{
			if (bMale1)
			{
				if (bMale2)
					return 6;
				else
					return 29;
			}
			else
			{
				if (bMale2)
					return 29;
				else
					return 7;
			}
		}

		/// <summary>
		/// Position cells start as "0" and are replaced by SetPosition. cPlayer1 is dereferenced
		/// without a null check, so each entry's first player must be in mcPlayers. The second
		/// player may be absent, which leaves bIsMan false and only the first player set in cPairs.
		/// </summary>
		private void LoadGames(Sarah.CircuitGame game, bool bCurrentRound=false)
		{
			if (!bCurrentRound)
				return;

			ListViewItem lvi = null;
			ListViewItem.ListViewSubItem	lvSub = null;

			Sarah.Pairs cPairs = new Sarah.Pairs();
			Sarah.Player cPlayer1 = null;
			Sarah.Player cPlayer2 = null;
			bool bIsMan = false;

			foreach (CircuitGameScore cCircuitGameScore in game.lCircuitGameScore)
			{
				cPlayer1 = SearchPlayer(cCircuitGameScore.sLastName1, cCircuitGameScore.sName1);
				cPlayer2 = SearchPlayer(cCircuitGameScore.sLastName2, cCircuitGameScore.sName2);

				bIsMan = false;
				cPairs = new Sarah.Pairs();
				cPairs.sPair1LastName1 = cPlayer1.sLastName;
				cPairs.sPair1Name1 = cPlayer1.sName;
				if (cPlayer2 != null)
				{
					cPairs.sPair1LastName2 = cPlayer2.sLastName;
					cPairs.sPair1Name2 = cPlayer2.sName;

					cPairs.sPair2LastName1 = cCircuitGameScore.sOpponentLastName1;
					cPairs.sPair2Name1 = cCircuitGameScore.sOpponentName1;
					cPairs.sPair2LastName2 = cCircuitGameScore.sOpponentLastName2;
					cPairs.sPair2Name2 = cCircuitGameScore.sOpponentName2;

					bIsMan = cPlayer2.bMan;
				}

				if (mcCircuit.bAtPairs)
				{
					// An entry whose two players already form a row in swapped order is skipped,
					// so the pair is not listed twice.
					if (SearchPair(cPairs.Pair1Player2(), cPairs.Pair1Player1()) != null)
						continue;

					// Whichever pair of a match is read first creates the row. When the opponents'
					// entry arrives, its Pair2 names match that row's players in either order, and
					// its score goes into the opponent columns instead of a new row. E.g. with A
					// vs B read first, the row shows B's score as "0" until B's entry fills it in.
					if (mcCircuit.bHeadtoHeadMatches)
					{
						lvi = this.SearchPair(cPairs.Pair2Player1(), cPairs.Pair2Player2());

						if (lvi == null)
							lvi = SearchPair(cPairs.Pair2Player2(), cPairs.Pair2Player1());

						if (lvi != null)
						{
							if (mcCircuit.bAlsoSubScores)
							{
								// colonna punteggio della coppia 2 contro la coppia 1 situata in SubItem[7]
								lvi.SubItems[7].Text = cCircuitGameScore.sScore;
								// colonna punteggio della coppia 2 contro la coppia 1 (Punti) situata in SubItem[8]
								lvi.SubItems[8].Text = cCircuitGameScore.sSubScore;

								// When both pairs have the same score, the opponent cell gets the
								// same green as the row's own score.
								if (lvi.SubItems[7].Text == lvi.SubItems[3].Text)
								{
									lvi.SubItems[7].BackColor = Color.FromArgb(210, 253, 210);
								}
							}
							else
							{
								// colonna punteggio della coppia 2 contro la coppia 1 situata in SubItem[6]
								lvi.SubItems[6].Text = cCircuitGameScore.sScore;

								if (lvi.SubItems[6].Text == lvi.SubItems[3].Text)
								{
									lvi.SubItems[6].BackColor = Color.FromArgb(210, 253, 210);
								}
							}
							continue;
						}
					}

					// UseItemStyleForSubItems is turned off so the per-cell colours below are
					// shown. The opponent score starts at "0" on a red background until the
					// opponents' entry fills it.
					lvi = lvReadOnlyResults.Items.Add("0");
					lvi.UseItemStyleForSubItems = false;
					lvi.SubItems.Add(cPairs.Pair1Player1());
					lvi.SubItems.Add(cPairs.Pair1Player2());
					lvSub = lvi.SubItems.Add(cCircuitGameScore.sScore);
					if (mcCircuit.bAlsoSubScores)
						lvi.SubItems.Add(cCircuitGameScore.sSubScore);
					if (mcCircuit.bHeadtoHeadMatches)
					{
						lvSub.BackColor = Color.FromArgb(210, 253, 210);
						lvSub.ForeColor = Color.Navy;
						lvi.SubItems.Add(cPairs.Pair2Player1());
						lvi.SubItems.Add(cPairs.Pair2Player2());
						lvSub = lvi.SubItems.Add("0");
						lvSub.BackColor = Color.FromArgb(253, 210, 210);
						lvSub.ForeColor = Color.Navy;
						if (mcCircuit.bAlsoSubScores)
							lvi.SubItems.Add("0");
					}
				}
				else
				{
					lvi = lvReadOnlyResults.Items.Add("0");
					lvi.SubItems.Add(cPlayer1.sLastName);
					lvi.SubItems.Add(cPlayer1.sName);
					lvi.SubItems.Add(cCircuitGameScore.sScore);
					if (mcCircuit.bAlsoSubScores)
						lvi.SubItems.Add(cCircuitGameScore.sSubScore);
				}
				// The image comes from GetImage, using the first player's flag and the second
				// player's flag (false when there is no second player).
				lvi.ImageIndex = GetImage(cPlayer1.bMan, bIsMan);
			}
		}

		/// <summary>
		/// Returns the first row whose columns 1 and 2 match exactly, or null when none does.
		/// </summary>
		private ListViewItem SearchPair(string sPlayer1, string sPlayer2)
		{
			foreach (ListViewItem item in lvReadOnlyResults.Items)
				if ((item.SubItems[1].Text == sPlayer1) && (item.SubItems[2].Text == sPlayer2))
					return item;

			return null;
		}

        /// <summary>
        /// Both names must match exactly and case-sensitively; the first match wins, and the result
        /// is null when no player matches.
        /// </summary>
        private Player SearchPlayer(string sLastname, string sName)
        {
            foreach (Player player in mcPlayers.lPlayers)
                if ((player.sLastName == sLastname) && (player.sName == sName))
                    return player;

            return null;
        }   
		
		/// <summary>
		/// Setting DialogResult closes the form when it is shown modally.
		/// </summary>
		private void bOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void bSearch_Click(object sender, System.EventArgs e)
		{
			// The dialog is disposed explicitly because a form shown with ShowDialog is not
			// disposed when it closes. On cancel, focus simply returns to the list.
			Sarah.fSearchPlayer fDlg = new Sarah.fSearchPlayer(false);
            if (fDlg.ShowDialog(this) == DialogResult.OK)
            {
				SearchNameAndSetRow(fDlg.GetLastName().Trim(), fDlg.GetName().Trim());
            }
			else
				lvReadOnlyResults.Select();
			fDlg.Dispose();
		}

		/// <summary>
		/// Numbers the rows in their current order, right-aligned in width 4 (row 0 shows "   1"),
		/// and gives the first three rows images 14, 15 and 16.
		/// </summary>
		private void SetPosition()
		{
			ListViewItem lvi = null;

			for (int i = 0; i < lvReadOnlyResults.Items.Count; i++)
			{
				lvi = lvReadOnlyResults.Items[i];
				lvi.SubItems[0].Text = String.Format("{0,4:##}", i + 1);
				switch (i)
				{
					case 0:
						lvi.ImageIndex = 14;
						break;
					case 1:
						lvi.ImageIndex = 15;
						break;
					case 2:
						lvi.ImageIndex = 16;
						break;
				}
			}
		}

		/// <summary>
		/// Both inputs are upper-cased and matched as substrings: a last name alone checks column
		/// 1, a name alone checks column 2, and when both are given both must match. The loop stops
		/// at the first hit, which is selected, scrolled into view and focused; with no hit the
		/// selection is unchanged.
		/// </summary>
		private void SearchNameAndSetRow(string sLastName, string sName)
        {
            if ((string.IsNullOrEmpty(sLastName)) && (string.IsNullOrEmpty(sName)))
                return;

			sLastName = sLastName.ToUpper();
			sName = sName.ToUpper();

			int iIndex = -1;
			ListViewItem lvi = null;

            for (int i = 0; (i < lvReadOnlyResults.Items.Count) && (iIndex == -1); i++)
			{
				lvi = lvReadOnlyResults.Items[i];
				if (string.IsNullOrEmpty(sLastName))
				{
                    if ((!string.IsNullOrEmpty(sName)) && (lvi.SubItems[2].Text.ToUpper().Contains(sName)))
                        iIndex = i;
                }
                else
                    if (string.IsNullOrEmpty(sName))
                {
					if (lvi.SubItems[1].Text.ToUpper().Contains(sLastName))
                        iIndex = i;
                }
                else
                    if ((lvi.SubItems[1].Text.ToUpper().Contains(sLastName)) && (lvi.SubItems[2].Text.ToUpper().Contains(sName)))
                    iIndex = i;
            }

			if (iIndex != -1)
			{
				lvReadOnlyResults.Items[iIndex].Selected = true;
				lvReadOnlyResults.EnsureVisible(iIndex);
				lvReadOnlyResults.Select();
			}
		}

        /// <summary>
        /// mbStartup makes this run on the first activation only, preselecting the player named in
        /// the statistic filters. Later activations, such as returning from the search dialog,
        /// leave the selection alone.
        /// </summary>
        private void fReadOnlyResults_Activated(object sender, System.EventArgs e)
		{
			if (!mbStartup)
				return;
			mbStartup = false;

			SearchNameAndSetRow(mcSettings.cStatisticFilters.sPlayerLastName, mcSettings.cStatisticFilters.sPlayerName);
		}
	}
}
