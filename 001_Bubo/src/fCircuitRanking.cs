/*
 * Builds a read-only circuit standings table. The constructor gets the ranked rows from
 * CalculateCircuitRanking and fills one ListView row per entry with position, the two name
 * columns, one column per round and the summary columns. The round and summary columns are created
 * while the first row is filled, so the column set follows that row's score count. The window
 * title and size come from the circuit data and the passed width and height. The column-width
 * handler keeps the last column from being resized.
 */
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

		public fCircuitRanking(ImageList ilImages, Settings cSettings, Players cPlayers, Circuit cCircuit, string sName, string sSuffix, int iWidth, int iHeight)
		{
			mcCircuit = cCircuit;

			InitializeComponent();
			this.Cursor = Cursors.WaitCursor;

			CircuitData cData = new CircuitData();
			cData.SetName(sName);
			cData.SetSuffix(sSuffix);
			cData.SetYear(cCircuit.iYear);

			// The title's first word depends only on whether the circuit status equals the ended
			// status resource; the circuit label, detailed name and season follow.
			this.Text = Ranking.GetRanking(mcCircuit.sStatus== Sarah.Properties.Resources.StatusEnded) + " " +
						Properties.Resources.Circuit + " " +
						cData.GetDetailedName() + " " +
						cData.GetSeason(mcCircuit.iStartYear);

			// The form takes the caller's size minus a GetBorder margin, and falls back to a fixed
			// GetBorder size when the caller's size is not above the threshold; height works the
			// same way with smaller factors.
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

			ColumnHeader chColumn = null;

			ListViewItem	lvi;

			lvCircuitRanking.Columns[0].TextAlign = HorizontalAlignment.Center;


			// CalculateScore(false) returns the rows already ranked, and that order is the display
			// order because no sorter is attached to this list.
			CalculateCircuitRanking calculateRanking = new CalculateCircuitRanking(mcPlayers, mcCircuit);
			List<CircuitRankingPlayer> lcircuitRankingPlayer = calculateRanking.CalculateScore(false);
			List<CircuitScore> lCircuitScore = null;

			bool bFirstTime = true;
			// In pairs mode the two name columns hold the two players instead of last name and
			// first name, so the headers are renamed.
			if (mcCircuit.bAtPairs)
			{
				lvCircuitRanking.Columns[1].Text = Properties.Resources.Player1;
				lvCircuitRanking.Columns[2].Text = Properties.Resources.Player2;
			}

			foreach (CircuitRankingPlayer circuitRankingPlayer in lcircuitRankingPlayer)
			{
			    lvi = lvCircuitRanking.Items.Add(circuitRankingPlayer.iRanking.ToString("00"));
				lvi.UseItemStyleForSubItems = false;
				lvi.SubItems[0].ForeColor = Color.Red;
				if (mcCircuit.bAtPairs)
				{
					lvi.SubItems.Add(circuitRankingPlayer.sPlayer1);
					lvi.SubItems.Add(circuitRankingPlayer.sPlayer2);
					lCircuitScore = calculateRanking.GetScores(circuitRankingPlayer.sPlayer1, circuitRankingPlayer.sPlayer2);
				}
				else
				{
					lvi.SubItems.Add(circuitRankingPlayer.sLastName1);
					lvi.SubItems.Add(circuitRankingPlayer.sName1);
					lCircuitScore = calculateRanking.GetScores(circuitRankingPlayer.sLastName1, circuitRankingPlayer.sName1);
				}

				// Mixed pairs get image 29, otherwise the image is chosen by bMale; the top three
				// rows are overridden after the loop.
				if (mcCircuit.bAtPairs && circuitRankingPlayer.bMixed)
					lvi.ImageIndex = 29;
				else
					lvi.ImageIndex = circuitRankingPlayer.bMale ? 6 : 7;

				// Each score adds exactly one subitem, left blank when iPlayed is not 1, so every
				// row's round cells line up with the headers built from the first row. Rows are
				// therefore expected to have the same score count.
				for (int i=0; i < lCircuitScore.Count; i++)
				{
					if (bFirstTime)
					{
						chColumn = new ColumnHeader();
						// With multiple games a header takes its name from lCircuitGames at the
						// same index, e.g. index 0 becomes "1° " plus the first game's name.
						if (mcCircuit.bMultipleGames)
							chColumn.Text = (i + 1).ToString() + "° " + mcCircuit.lCircuitGames[i].sName;
						else
							chColumn.Text = (i + 1).ToString() + "° " + Properties.Resources.Round;
						chColumn.TextAlign = HorizontalAlignment.Center;
						lvCircuitRanking.Columns.Add(chColumn);
					}

					// The value is padded to width 3 and shown with up to two decimals: 7 becomes
					// "  7", 12.5 stays "12.5", and zero prints as "0".
					if (lCircuitScore[i].iPlayed == 1)
						lvi.SubItems.Add(String.Format("{0,3:###.##;0;0}", lCircuitScore[i].dScore));
					else
						lvi.SubItems.Add(String.Empty);
				}

				// Summary columns are appended once, after the round columns, in the same order as
				// the subitems added below: score, optional detail, notes, then average and total
				// at zero width.
				if (bFirstTime)
				{
					chColumn = new ColumnHeader();
					chColumn.Text = Properties.Resources.Score;
					chColumn.TextAlign = HorizontalAlignment.Center;
					lvCircuitRanking.Columns.Add(chColumn);

					if (mcCircuit.bAlsoSubScores)
					{
						chColumn = new ColumnHeader();
						chColumn.Text = Properties.Resources.ScoreDetail;
						chColumn.TextAlign = HorizontalAlignment.Center;
						lvCircuitRanking.Columns.Add(chColumn);
					}

					chColumn = new ColumnHeader();
					chColumn.Text = Sarah.Properties.Resources.Notes;
					chColumn.Width = 200;
					lvCircuitRanking.Columns.Add(chColumn);

					chColumn = new ColumnHeader();
					chColumn.Text = Sarah.Properties.Resources.Average;
					chColumn.TextAlign = HorizontalAlignment.Center;
					chColumn.Width = 0;
					lvCircuitRanking.Columns.Add(chColumn);

					chColumn = new ColumnHeader();
					chColumn.Text = Sarah.Properties.Resources.TotalScore;
					chColumn.TextAlign = HorizontalAlignment.Center;
					chColumn.Width = 0;
					lvCircuitRanking.Columns.Add(chColumn);

					bFirstTime = false;
				}

				lvi.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dScore)).ForeColor = Color.Navy;
				if (mcCircuit.bAlsoSubScores)
				{
					// Signed format: 3 gives " +3", -2.5 gives "-2.5", and zero gives "  0".
					lvi.SubItems.Add(String.Format("{0,3:+####.##;-####.##;0}", circuitRankingPlayer.dSubScore));
				}
				lvi.SubItems.Add(circuitRankingPlayer.sNotes);
				lvi.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dAverage));
				lvi.SubItems.Add(String.Format("{0,3:####.##;0;0}", circuitRankingPlayer.dTotalScore));
			}

			// The first three rows take image indices 14, 15 and 16 in place of the image chosen
			// in the loop.
			if (lvCircuitRanking.Items.Count > 0)
				lvCircuitRanking.Items[0].ImageIndex = 14;
			if (lvCircuitRanking.Items.Count > 1)
				lvCircuitRanking.Items[1].ImageIndex = 15;
			if (lvCircuitRanking.Items.Count > 2)
				lvCircuitRanking.Items[2].ImageIndex = 16;

			// Width -2 sizes each column to its content and header; the last two columns, average
			// and total score, are skipped so they stay at zero width.
			for (int i=0; i < lvCircuitRanking.Columns.Count - 2; i++ )
				lvCircuitRanking.Columns[i].Width = -2;

			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Cancelling the change and forcing width 0 keeps the last column, the total score here,
        /// hidden even when the user drags its border.
        /// </summary>
        private void lv_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            ListView lv = (ListView)sender;
            if (e.ColumnIndex == lv.Columns.Count - 1)
            {
                e.Cancel = true;
                e.NewWidth = 0;
            }
        }
    }
}
