using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sarah;

namespace Bubo
{
    public partial class fCircuitRanking : Form
    {
		Settings mcSettings;
		Players mcPlayers;
		Circuit mcCircuit;
		ImageList milImages;

		/// <summary>
		/// Builds the circuit standings table: one row per player or pair, one column per round,
		/// then score, optional sub-score, notes and two zero-width columns for average and total
		/// score.
		/// </summary>
		public fCircuitRanking(ImageList ilImages, Settings cSettings, Players cPlayers, Circuit cCircuit, string sName, string sSuffix, int iWidth, int iHeight)
		{
			mcCircuit = cCircuit;

			InitializeComponent();
			this.Cursor = Cursors.WaitCursor;

			CircuitData cData = new CircuitData();
			cData.SetName(sName);
			cData.SetSuffix(sSuffix);
			cData.SetYear(cCircuit.iYear);

			this.Text = Ranking.GetRanking(mcCircuit.sStatus== Sarah.Properties.Resources.StatusEnded) + " " +
						Properties.Resources.Circuit + " " +
						cData.GetDetailedName() + " " +
						cData.GetSeason(mcCircuit.iStartYear);

			// Width and height use the caller's size minus a margin; when the caller is too small,
			// a fixed minimum from the border unit is used instead.
			if (iWidth > fMain.GetBorder(6.0))
				this.Width = iWidth - fMain.GetBorder(3.0);
			else
				this.Width = fMain.GetBorder(2.0);

			if (iHeight > fMain.GetBorder(3.0))
				this.Height = iHeight - fMain.GetBorder(2.0);
			else
				this.Height = fMain.GetBorder(1.0);

			mcSettings = cSettings;
			mcPlayers = cPlayers;
			lvCircuitRanking.SmallImageList = ilImages;
			lvCircuitRanking.LargeImageList = ilImages;

			milImages = ilImages;

			ColumnHeader clmChead = null;

			ListViewItem	liChead;

			lvCircuitRanking.Columns[0].TextAlign = HorizontalAlignment.Center;


			// The rows come in the order returned by CalculateScore, and the position text is the
			// ranking it computed, so this form does no sorting of its own.
			CalculateCircuitRanking calculateRanking = new CalculateCircuitRanking(mcPlayers, mcCircuit);
			List<CircuitRankingPlayer> lcircuitRankingPlayer = calculateRanking.CalculateScore(false);
			List<CircuitScore> lCircuitScore = null;

			// Round columns are added only while the first row is filled, so every row is assumed
			// to return the same number of scores as the first.
			bool bFirstTime = true;
			if (mcCircuit.bAtPairs)
			{
				lvCircuitRanking.Columns[1].Text = Properties.Resources.Player1;
				lvCircuitRanking.Columns[2].Text = Properties.Resources.Player2;
			}

			foreach (CircuitRankingPlayer circuitRankingPlayer in lcircuitRankingPlayer)
			{
			    // Formatted with two digits, so position 7 shows as 07.
			    liChead = lvCircuitRanking.Items.Add(circuitRankingPlayer.iRanking.ToString("00"));
				// Without this, the per-cell colours set below would be ignored and the row style
				// would win.
				liChead.UseItemStyleForSubItems = false;
				liChead.SubItems[0].ForeColor = Color.Red;
				if (mcCircuit.bAtPairs)
				{
					liChead.SubItems.Add(circuitRankingPlayer.sPlayer1);
					liChead.SubItems.Add(circuitRankingPlayer.sPlayer2);
					// For pairs, the two player strings are the lookup key; for singles, last name
					// and name.
					lCircuitScore = calculateRanking.GetScores(circuitRankingPlayer.sPlayer1, circuitRankingPlayer.sPlayer2);
				}
				else
				{
					liChead.SubItems.Add(circuitRankingPlayer.sLastName1);
					liChead.SubItems.Add(circuitRankingPlayer.sName1);
					lCircuitScore = calculateRanking.GetScores(circuitRankingPlayer.sLastName1, circuitRankingPlayer.sName1);
				}

				if (mcCircuit.bAtPairs && circuitRankingPlayer.bMixed)
					liChead.ImageIndex = 18+6+5;
				else
					liChead.ImageIndex = circuitRankingPlayer.bMale ? 6 : 7;

				for (int i=0; i < lCircuitScore.Count; i++)
				{
					if (bFirstTime)
					{
						clmChead = new ColumnHeader();
						// With multiple games, the header takes the game name by index, so
						// lCircuitGames must have at least as many entries as there are scores.
						if (mcCircuit.bMultipleGames)
							clmChead.Text = (i + 1).ToString() + "° " + mcCircuit.lCircuitGames[i].sName;
						else
							clmChead.Text = (i + 1).ToString() + "° " + Properties.Resources.Round;
						clmChead.TextAlign = HorizontalAlignment.Center;
						lvCircuitRanking.Columns.Add(clmChead);
					}

					// A round not played leaves an empty cell rather than a zero, so the columns
					// stay aligned.
					if (lCircuitScore[i].iPlayed == 1)
						liChead.SubItems.Add(String.Format("{0,3:###.##;0;0}", lCircuitScore[i].dScore));
					else
						liChead.SubItems.Add(String.Empty);
				}

				if (bFirstTime)
				{
					clmChead = new ColumnHeader();
					clmChead.Text = Properties.Resources.Score;
					clmChead.TextAlign = HorizontalAlignment.Center;
					lvCircuitRanking.Columns.Add(clmChead);

					if (mcCircuit.bAlsoSubScores)
					{
						clmChead = new ColumnHeader();
						clmChead.Text = Properties.Resources.ScoreDetail;
						clmChead.TextAlign = HorizontalAlignment.Center;
						lvCircuitRanking.Columns.Add(clmChead);
					}

					clmChead = new ColumnHeader();
					clmChead.Text = Sarah.Properties.Resources.Notes;
					clmChead.Width = 200;
					lvCircuitRanking.Columns.Add(clmChead);

					clmChead = new ColumnHeader();
					clmChead.Text = Sarah.Properties.Resources.Average;
					clmChead.TextAlign = HorizontalAlignment.Center;
					// Average and total score are always filled in but start hidden with zero
					// width.
					clmChead.Width = 0;
					lvCircuitRanking.Columns.Add(clmChead);

					clmChead = new ColumnHeader();
					clmChead.Text = Sarah.Properties.Resources.TotalScore;
					clmChead.TextAlign = HorizontalAlignment.Center;
					clmChead.Width = 0;
					lvCircuitRanking.Columns.Add(clmChead);

					bFirstTime = false;
				}

				liChead.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dScore)).ForeColor = Color.Navy;
				if (mcCircuit.bAlsoSubScores)
				{
					liChead.SubItems.Add(String.Format("{0,3:+####.##;-####.##;0}", circuitRankingPlayer.dSubScore));
				}
				liChead.SubItems.Add(circuitRankingPlayer.sNotes);
				liChead.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dAverage));
				liChead.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dTotalScore));
			}

			// The first three rows get the podium icons, overriding the gender icon set above.
			if (lvCircuitRanking.Items.Count > 0)
				lvCircuitRanking.Items[0].ImageIndex = 8 + 6;
			if (lvCircuitRanking.Items.Count > 1)
				lvCircuitRanking.Items[1].ImageIndex = 8 + 6 + 1;
			if (lvCircuitRanking.Items.Count > 2)
				lvCircuitRanking.Items[2].ImageIndex = 8 + 6 + 2;

			// Width -2 sizes each column to its content and header; the last two columns, average
			// and total score, are skipped so they stay at zero width.
			for (int i=0; i < lvCircuitRanking.Columns.Count - 2; i++ )
				lvCircuitRanking.Columns[i].Width = -2;

			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Keeps the last column, total score, hidden: any attempt to drag it open is cancelled.
        /// </summary>
        private void lv_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            var commonControl = (ListView)sender;
            if (e.ColumnIndex == commonControl.Columns.Count - 1)
            {
                e.Cancel = true;
                e.NewWidth = 0;
            }
        }
    }
}
