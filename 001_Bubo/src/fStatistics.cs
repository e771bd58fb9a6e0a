/*
 * Reads every circuit file in a folder, adds up statistics per circuit and per player or pair, and
 * shows one of six views in a single ListView. LoadStatistics runs once from the constructor. It
 * deserializes each circuit that counts, fills mhCircuits (keyed by circuit name) and mhPlayers
 * (keyed by player or pair key), and records the overall year range. ShowStatistics then calls the
 * Show method for the view type fixed at construction. Each Show method clears the list, rebuilds
 * columns while setting the sortable range, adds rows, attaches a new ListViewColumnSorter, sorts,
 * and finishes through ExitShow. Event handlers re-sort, rebuild on filter changes (guarded by
 * mbLoading), show or expand "..." cells that stand for several values, and save the sort and
 * filters to the settings on close.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Sarah;
using Bubo.Properties;

namespace Bubo
{
  /// <summary>
  /// The view type never changes after the constructor. Later changes come only from the filter
  /// combo box, the presence threshold, column clicks, the search button and the expand button.
  /// </summary>
  public class fStatistics : Form
  {
    #region VARIABLE

    //Per le colonne
    private ListViewColumnSorter lvSorter = null;
    /// <summary>
    /// miFirstColumn and miLastColumn bound the columns that lvStatistics_ColumnClick will sort on;
    /// every Show method resets both. In the players-generals view the position column is not
    /// counted, so miLastColumn ends on the last column's index. In the other views it ends on the
    /// column count.
    /// </summary>
    private int miFirstColumn = 0;
    private int miLastColumn = 0;
    /// <summary>
    /// Indexes of the best- and worst-result columns in the players-generals view. Clicking one of
    /// them sorts ascending, so rank 1 comes first, while every other column there sorts
    /// descending.
    /// </summary>
    private int miAscendingColumn1 = 0;
    private int miAscendingColumn2 = 0;

    //Per il controllo
    private Settings mcSettings = null;
    private Players mcPlayers = null;
    /// <summary>
    /// Chosen once in the constructor. ShowStatistics, SetPosition, the tooltip, the expand button
    /// and FormClosing all branch on it.
    /// </summary>
    private StatisticType mstStatisticType = StatisticType.General;
    /// <summary>
    /// Makes fStatistics_Activated do its work only on the first Shown or Activated event.
    /// </summary>
    private bool mbStartup = true;

    //Statistiche
    private Hashtable mhCircuits = new Hashtable();
    /// <summary>
    /// Holds both individual entries (keyed by Pair1Player1) and pair entries (keyed by Pair1),
    /// each a CircuitPlayerStatistics. The entry's bPair flag tells the two kinds apart when the
    /// views filter them.
    /// </summary>
    private Hashtable mhPlayers = new Hashtable();
    private string msTitle = string.Empty;
    private string msFilesPath = string.Empty;
    /// <summary>
    /// 10000 and 0 are sentinels that the first loaded circuit replaces. If no circuit loads,
    /// miMaxYear stays 0. The per-year column loop then adds no columns, and SetTitle leaves out
    /// the year range.
    /// </summary>
    private int miMinYear = 10000;
    private int miMaxYear = 0;
    /// <summary>
    /// Lowest and highest iStartYear seen, paired with the year bounds when SetTitle prints the
    /// season range.
    /// </summary>
    private int miStartMinYear = 10000;
    private int miStartMaxYear = 0;
    /// <summary>
    /// True while "..." cells show their full text. ShowStatistics sets it back to false because
    /// rebuilt rows start collapsed.
    /// </summary>
    private bool mbExpanded = false;

    //Per Filtri e Tooltip
    private bool mbSetValue = true;
    /// <summary>
    /// Stays true while a view is built, so setting cbFilter.Text or nudPresences.Value from code
    /// does not start another rebuild through their change events. It starts true, so the
    /// constructor's own SelectedIndex assignment is ignored too.
    /// </summary>
    private bool mbLoading = true;
    /// <summary>
    /// Last mouse position seen by lvStatistics_MouseMove, so the tooltip is recomputed only after
    /// the pointer actually moves.
    /// </summary>
    private Point mpLastPos = new Point(-1, -1);
    /// <summary>
    /// Created lazily on the first mouse move over the list.
    /// </summary>
    private ToolTip mttTooltip = null;

    //Controlli
    private System.ComponentModel.IContainer components = null;
    private ListView lvStatistics;
    private ComboBox cbFilter;
    private Label lPresences;
    private NumericUpDown nudPresences;
    private Button bSearch;
    private Button bExpand;
    #endregion

    #region COSTRUTTORI
    /// <summary>
    /// Order matters: the filter list has to be filled before LoadStatistics and ShowStatistics,
    /// because the players views read cbFilter.Items and cbFilter.Text while building.
    /// </summary>
    public fStatistics(ImageList ilImages, Settings cSettings, Players cPlayers, string sFilesPath, StatisticType stType, int iWidth, int iHeight)
    {
      InitializeComponent();

      //Assegno alle dimensioni iniziali del form
      if (iWidth > fMain.GetBorder(6))
        Width = iWidth - fMain.GetBorder(3);
      else
        Width = fMain.GetBorder(2);
      // Height follows the same rule as width: the requested size minus a border offset from
      // fMain.GetBorder when it is large enough, otherwise a fixed fallback from the same method.
      if (iHeight > fMain.GetBorder(3))
        Height = iHeight - fMain.GetBorder(2);
      else
        Height = fMain.GetBorder(1);

      // Both image lists point to the same ImageList, so the icon indexes set on rows resolve the
      // same way whatever View the list uses.
      lvStatistics.SmallImageList = ilImages;
      lvStatistics.LargeImageList = ilImages;

      //Importo impostazione
      mcSettings = cSettings;
      mcPlayers = cPlayers;

      // LoadStatistics later scans this folder for circuit files.
      msFilesPath = sFilesPath;
      mstStatisticType = stType;

      // Built without a file name; here it only lists the circuit names found in the folder.
      CircuitData cdData = new CircuitData();

      //Popolo Filtri
      cbFilter.Items.Clear();
      // Only the players-generals view puts "all circuits" at index 0. In every other view index 0
      // is the first circuit, so a saved filter index refers to whichever list its own view had.
      if (mstStatisticType == StatisticType.PlayersGenerals)
        cbFilter.Items.Add(Resources.AllCircuits);
      cbFilter.Items.AddRange(cdData.GetCircuits(msFilesPath).ToArray());
      // This raises SelectedIndexChanged, which returns at once because mbLoading is still true.
      // Saved filter choices are applied later, through mbSetValue, in the players views.
      cbFilter.SelectedIndex = 0;

      //Carico Statistiche
      LoadStatistics();
      //Scrivo Sattistiche
      ShowStatistics();
      Cursor = Cursors.Default;
    }
    #endregion

    #region SCRITTURA
    /// <summary>
    /// Shows only the controls the current view needs. The designer hides all of them.
    /// </summary>
    private void ShowStatistics()
    {
      mbLoading = true;
      // The rows are built collapsed, so an expanded button starts again from closed.
      if (mbExpanded)
      {
        mbExpanded = false;
        bExpand.Text = Sarah.Properties.Resources.Open;
      }
      switch(mstStatisticType)
      {
        case StatisticType.CircuitsGenerals:
          // 81 is the gap between the designer positions of bExpand (785) and bSearch (866). Views
          // without a search button move the expand button into its slot.
          bExpand.Left += 81;
          bExpand.Visible = true;
          ShowCircuitsGeneralsStatistics();
          break;
        case StatisticType.CircuitsPresences:
          // The list starts at y 33 in the designer. Moving it up 27 puts it at y 6, level with
          // the toolbar, because this view shows no toolbar controls. The height grows by the same
          // amount so the bottom edge stays put.
          lvStatistics.Top -= 27;
          lvStatistics.Height += 27;
          ShowCircuitsPresencesStatistics();
          break;
        case StatisticType.PlayersGenerals:
          cbFilter.Visible = true;
          lPresences.Visible = true;
          nudPresences.Visible = true;
          bSearch.Visible = true;
          bExpand.Visible = true;
          ShowPlayersGeneralsStatistics();
          break;
        case StatisticType.PlayersResults:
          cbFilter.Visible = true;
          bSearch.Visible = true;
          ShowPlayersResultsStatistics();
          break;
        case StatisticType.PlayersPresences:
          bSearch.Visible = true;
          ShowPlayersPresencesStatistics();
          break;
        case StatisticType.General:
          bExpand.Left += 81;
          bExpand.Visible = true;
          ShowGeneralStatistics();
          break;
      }
      // ExitShow has already cleared this inside every Show method. This line repeats it after the
      // dispatch.
      mbLoading = false;
    }
    #endregion

    #region CARICA STATISTICHE

    /// <summary>
    /// Clears all aggregates and year bounds first, so every value below comes only from the files
    /// read in this pass.
    /// </summary>
    private void LoadStatistics()
    {
      Cursor = Cursors.WaitCursor;

      mhCircuits.Clear();
      mhPlayers.Clear();

      miMinYear = 10000;
      miMaxYear = 0;
      miStartMinYear = 10000;
      miStartMaxYear = 0;

      Circuit cCircuit = null;
      CircuitCircuitStatistics ccsData = null;
      CircuitPlayerStatistics cpsPlayer = null;
      CircuitPlayerStatistics cpsPair = null;
      List<CircuitRankingPlayer> lrpScores = null;
      CircuitRankingPlayer crpData = null;
      IDictionaryEnumerator hDictionary = null;
      Pairs pData = null;
      // Scratch set holding the pair keys already counted in the current game. It keeps a pair's
      // row from being counted twice within one game.
      Hashtable hPlayers = new Hashtable();

      // Every file in the folder that matches the circuit file pattern is read. Files whose
      // LoadCircuit result is null are skipped completely, including the year bounds.
      foreach (string sFilename in Directory.GetFiles(msFilesPath, CircuitData.GetPattern()))
      {
        //Leggo il file
        CircuitData cdData = new CircuitData(sFilename);

        cCircuit = LoadCircuit(cdData.Filename());
        if (cCircuit != null)
        {
          //Aggiorno inizio e fine circuiti
          if (cCircuit.iYear < miMinYear)
            miMinYear = cCircuit.iYear;
          if (cCircuit.iYear > miMaxYear)
            miMaxYear = cCircuit.iYear;
          if (cCircuit.iStartYear < miStartMinYear)
            miStartMinYear = cCircuit.iStartYear;
          if (cCircuit.iStartYear > miStartMaxYear)
            miStartMaxYear = cCircuit.iStartYear;

          //Aggiorno le informazioni per circuito
          if (mhCircuits.Contains(cdData.GetName()))
          {
            // Several files can share a circuit name, for example one per year. Each extra file
            // only raises iPlayed on the existing entry.
            ccsData = (CircuitCircuitStatistics)mhCircuits[cdData.GetName()];
            ccsData.iPlayed++;
          }
          else
          {
            // The entry takes its pairs and multiple-games flags, and its cdCircuit, from the
            // first file read with that name. ShowGeneralStatistics later reads the year from that
            // cdCircuit.
            ccsData = new CircuitCircuitStatistics(cCircuit.bAtPairs, cCircuit.bMultipleGames);
            mhCircuits.Add(cdData.GetName(), ccsData);
            ccsData.iPlayed = 1;
            ccsData.cdCircuit = cdData;
          }
          if (cCircuit.iYear < ccsData.iFirstTime)
            ccsData.iFirstTime = cCircuit.iYear;
          if (cCircuit.iYear > ccsData.iLastTime)
            ccsData.iLastTime = cCircuit.iYear;

          foreach (CircuitGame cgGame in cCircuit.lCircuitGames)
          {
            // Every game adds one match. Its number of score rows gives the participants of that
            // game, which updates the circuit's minimum and maximum.
            ccsData.iMatches++;
            if (cgGame.lCircuitGameScore.Count < ccsData.iMinMatchPlayers)
              ccsData.iMinMatchPlayers = cgGame.lCircuitGameScore.Count;
            if (cgGame.lCircuitGameScore.Count > ccsData.iMaxMatchPlayers)
              ccsData.iMaxMatchPlayers = cgGame.lCircuitGameScore.Count;

            //Provvisorio
            hPlayers.Clear();

            foreach (CircuitGameScore cgsData in cgGame.lCircuitGameScore)
            {
              //Salvo i dati in un Pair
              pData = new Pairs();
              pData.sPair1LastName1 = cgsData.sLastName1;
              pData.sPair1Name1 = cgsData.sName1;
              pData.sPair1LastName2 = cgsData.sLastName2;
              pData.sPair1Name2 = cgsData.sName2;

              //Generali del circuito
              ccsData.AddPlayers(pData);

              //Statistiche del giocatore/coppia
              if (mhPlayers.Contains(pData.Pair1Player1(false)))
                cpsPlayer = (CircuitPlayerStatistics)mhPlayers[pData.Pair1Player1(false)];
              else
              {
                // A player seen for the first time gets a new entry. Sex comes from SearchMale,
                // which treats a name missing from mcPlayers as male.
                cpsPlayer = new CircuitPlayerStatistics();
                mhPlayers.Add(pData.Pair1Player1(false), cpsPlayer);
                cpsPlayer.pPair = pData;
                cpsPlayer.bMale = SearchMale(pData.sPair1LastName1, pData.sPair1Name1);
              }
              // Each score row updates the individual entry of its first player: match count, year
              // and score for this circuit. In a pair circuit, the pair as a whole also gets an
              // entry below.
              cpsPlayer.AddMatches(cdData);
              //Aggiorna Anni di partecipazione
              cpsPlayer.AddYear(cdData, cCircuit.iYear);
              //Aggiorno Punteggi
              cpsPlayer.AddScore(cdData, cgsData.sScore);
              
              //Aggiorno Anni di partecipazione generali del circuito
              ccsData.AddYear(pData, cCircuit.iYear);

              //Nei circuiti a coppie
              if (cCircuit.bAtPairs)
              {
                //Essendo una coppia imposto un erro in hPlayer per evitare di analizzare due volte uno stesso giocatore
                if (!hPlayers.Contains(pData.Pair1(false)))
                {
                  //Impostazione chiave doppia
                  hPlayers.Add(pData.Pair1(false), string.Empty);

                  //Statistiche della coppia
                  if (mhPlayers.Contains(pData.Pair1(false)))
                    cpsPair = (CircuitPlayerStatistics)mhPlayers[pData.Pair1(false)];
                  else
                  {
                    // A new pair entry starts here, keyed by both names, so the same two players
                    // in one order always share one entry.
                    cpsPair = new CircuitPlayerStatistics();
                    mhPlayers.Add(pData.Pair1(false), cpsPair);
                    cpsPair.pPair = pData;
                    bool bMale = SearchMale(pData.sPair1LastName2, pData.sPair1Name2);
                    // A pair counts as male only if both players are male.
                    cpsPair.bMale = (cpsPlayer.bMale & bMale);
                    // Mixed means the two sexes differ (an exclusive or). Male plus female gives
                    // bMale false and bMixed true; two females give both false.
                    cpsPair.bMixed = ((cpsPlayer.bMale && !bMale) || (!cpsPlayer.bMale && bMale));
                    cpsPair.bPair = true;
                  }
                  // The suffix is padded or cut to exactly two characters: "A" becomes "A ", an
                  // empty suffix becomes two spaces, "ABC" becomes "AB".
                  // ShowPlayersResultsStatistics puts it in front of the year to look up rankings.
                  cpsPair.sSuffix = (cdData.GetSuffix() + "  ").Substring(0, 2);
                  cpsPair.AddMatches(cdData);
                  //Aggiorno Anni di partecipazione
                  cpsPair.AddYear(cdData, cCircuit.iYear);
                  //Aggiorno Punteggi
                  cpsPair.AddScore(cdData, cgsData.sScore);

                  //Aggiorno Anni di partecipazione generali del circuito
                  ccsData.AddYear(pData, cCircuit.iYear);
                }
              }
            }
          }

          //Calcolo la classifica
          lrpScores = new CalculateCircuitRanking(mcPlayers, cCircuit).CalculateScore(false);

          // The loop goes over all players, not only those in this circuit. GetRankingPlayer
          // returns null for anyone absent from this circuit's ranking, so only participants get
          // updated.
          hDictionary = mhPlayers.GetEnumerator();
          //Aggiorno di presenze, migliori e peggiori risultati per ogni giocatore del circuito
          while (hDictionary.MoveNext())
          {
            cpsPlayer = (CircuitPlayerStatistics)(hDictionary.Value);
            // Individual entries match any ranking row that contains the player. Pair entries need
            // both players in the same row.
            crpData = GetRankingPlayer(lrpScores, cpsPlayer.pPair.Pair1Player1(false), cpsPlayer.pPair.Pair1Player2(false), cpsPlayer.bPair);
            if (crpData != null)
            { 
              // Each matched ranking is recorded. Only a ranking above 0 counts as a presence.
              cpsPlayer.AddRanking(cdData, crpData.iRanking, crpData.dScore, cCircuit.iYear);
              //Aggiorno presenze
              if (crpData.iRanking > 0)
                cpsPlayer.AddPresences(cdData);
            }
          }

          //Aggiorno i vincitori del circuito
          if (lrpScores.Count > 0)
          {
            // The first entry of the ranking list is recorded as the circuit's winner. An empty
            // ranking records no winner.
            pData = new Pairs();
            pData.sPair1LastName1 = lrpScores[0].sLastName1;
            pData.sPair1Name1 = lrpScores[0].sName1;
            pData.sPair1LastName2 = lrpScores[0].sLastName2;
            pData.sPair1Name2 = lrpScores[0].sName2;
            //Generali del circuito
            ccsData.AddWinner(pData);
          }
        }
      }

      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Returns the first row in list order that matches, or null. With bPair false only sPlayer1 is
    /// checked, against either slot: player P matches a row P/Q or Q/P. With bPair true, both P and
    /// Q must appear in the row, in either order.
    /// </summary>
    private CircuitRankingPlayer GetRankingPlayer(List<CircuitRankingPlayer> lrpScores, string sPlayer1, string sPlayer2, bool bPair = false)
    {
      foreach (CircuitRankingPlayer crpData in lrpScores)
      {
        if (sPlayer1 == crpData.sPlayer1 || sPlayer1 == crpData.sPlayer2)
          if (!bPair || sPlayer2 == crpData.sPlayer1 || sPlayer2 == crpData.sPlayer2)
            return crpData;
      }
      return null;
    }
    #endregion

    #region STATISTICHE CIRCUITI

    #region STATISTICHE CIRCUITI GENERALI
    /// <summary>
    /// One row per circuit name. Any column can be sorted because the sortable range starts at 0.
    /// </summary>
    private void ShowCircuitsGeneralsStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      miFirstColumn = 0;
      miLastColumn = miFirstColumn;

      int i = 0;
      int iMax = 0;
      List<string> ls = null;
      ListViewItem lvi = null;
      ListViewItem.ListViewSubItem lvsi = null;

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      // The custom sorter is removed before the old rows and columns are cleared and the new ones
      // added. A new one is attached only after every row exists.
      lvStatistics.ListViewItemSorter = null;
      lvStatistics.Sorting = SortOrder.Descending;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Clickable;

      lvStatistics.Columns.Add("Circuito").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;
      lvStatistics.Columns.Add("Disputato").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Prima volta").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Ultima volta").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;

      lvStatistics.Columns.Add("Totale partecipanti").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Media circuito").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;

      lvStatistics.Columns.Add("Partite").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Media partita").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Max. partecipanti").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Min. Partecipanti").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Max. vittorie").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Vincitore").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      //Note
      lvStatistics.Columns.Add("Note").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      // The sort column text and the season range are added to this title later by SetTitle.
      msTitle = Sarah.Properties.Resources.Statistics + " generali circuiti";

      //Scrivo Dati
      lvi = null;
      IDictionaryEnumerator hDictionary = mhCircuits.GetEnumerator();
      while (hDictionary.MoveNext())
      {
        CircuitCircuitStatistics ccsData = (CircuitCircuitStatistics)(hDictionary.Value);

        // Only circuits read at least once get a row.
        if (ccsData.iPlayed != 0)
        {
          // iMax is the highest number of wins by one player or pair. ls lists everyone who
          // reached it, so a tie shows as a "..." cell.
          iMax = ccsData.GetMaxWins();
          ls = ccsData.GetMaxWinsPlayers(iMax);

          lvi = AddRow(ccsData.cdCircuit.GetName());
          // "{0,4:#0.##}" right-aligns in four characters with at most two decimals: 7 gives "
          // 7", 2.5 gives " 2.5".
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ccsData.iPlayed));
          lvi.SubItems.Add(GetSeason(ccsData.iFirstTime));
          lvi.SubItems.Add(GetSeason(ccsData.iLastTime));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ccsData.iTotalPlayers));
          // Average entries per edition: 120 entries over 4 editions shows "  30".
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ((double)ccsData.iTotalPlayers / ccsData.iPlayed)));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ccsData.iMatches));
          // Average entries per game: 120 entries over 48 games shows " 2.5".
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ((double)ccsData.iTotalPlayers / ccsData.iMatches)));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ccsData.iMaxMatchPlayers));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", ccsData.iMinMatchPlayers));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", iMax));

          // Several winners tied on wins share one "..." cell. Its list is kept in a
          // CircuitSaveStatisticsData tag, which the tooltip and the expand button read.
          if (ls.Count > 1)
          {
            lvsi = lvi.SubItems.Add("...");
            CircuitSaveStatisticsData cssdData = new CircuitSaveStatisticsData();
            cssdData.sText = lvsi.Text;
            cssdData.lsList = ls;
            lvsi.Tag = cssdData;
            lvsi.BackColor = Color.LightCyan;
          }
          else
            lvi.SubItems.Add(ls[0]);

          lvi.SubItems.Add(string.Empty);
          lvi.SubItems.Add(string.Empty);

          lvi.ImageIndex = 28;
          // The row keeps its icon index in Tag; SetPosition reads this back in the
          // players-generals view.
          lvi.Tag = lvi.ImageIndex;
        }
      }

      //Uso questa per evitare di ricevere gli eventi di cambio del sorter
      lvSorter = new ListViewColumnSorter();
      lvStatistics.ListViewItemSorter = lvSorter;

      //Ordinamento
      lvSorter.SortColumn1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.iCircuitsGeneralsColumn : 0;
      lvSorter.Order1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.soCircuitsGeneralsOrder : SortOrder.Ascending;

      lvStatistics.Sort();
      // SetPosition returns at once here; only the players-generals view numbers positions.
      SetPosition();

      SetTitle();

      ExitShow();
    }
    #endregion

    #region STATISTICHE CIRCUITI PARTECIPAZIONI
    /// <summary>
    /// One row per circuit name and one column per season across all loaded years. Each cell holds
    /// that year's presences, with the row's highest and lowest values colored.
    /// </summary>
    private void ShowCircuitsPresencesStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      miFirstColumn = 0;
      miLastColumn = miFirstColumn;

      int i = 0;
      int iPresences = 0;
      int iMax = 0;
      int iMin = 10000;
      ListViewItem lvi = null;
      ListViewItem.ListViewSubItem lvsi = null;

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      lvStatistics.ListViewItemSorter = null;
      lvStatistics.Sorting = SortOrder.Descending;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Clickable;

      lvStatistics.Columns.Add("Circuito").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;
      // Season columns run from newest to oldest. With miMaxYear 12 and miMinYear 10 they read
      // "0011-0012", "0010-0011", "0009-0010" at column indexes 1 to 3.
      for (i = miMaxYear; i >= miMinYear; i--)
      {
        lvStatistics.Columns.Add(GetSeason(i)).TextAlign = HorizontalAlignment.Center;
        miLastColumn++;
      }

      //Note
      lvStatistics.Columns.Add("Note").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      msTitle = Sarah.Properties.Resources.Statistics + " partecipazioni circuiti per anno";

      //Scrivo Dati
      lvi = null;
      CircuitCircuitStatistics ccsData = null;
      IDictionaryEnumerator hDictionary = mhCircuits.GetEnumerator();
      i = 0;
      while (hDictionary.MoveNext())
      {
        ccsData = (CircuitCircuitStatistics)(hDictionary.Value);
        lvi = AddRow(ccsData.cdCircuit.GetName());

        // Highest and lowest are found per row, so the colors compare a circuit only with its own
        // other years.
        iMax = 0;
        iMin = 10000;

        for (i = miMaxYear; i >= miMinYear; i--)
        {
          //Ottengo presenze per anno
          iPresences = ccsData.GetPresences(i);
          // A year without presences stays blank and is left out of the highest and lowest values.
          if (iPresences == 0)
            lvsi = lvi.SubItems.Add(string.Empty);
          else
          {
            if (iPresences > iMax)
              iMax = iPresences;
            if (iPresences < iMin)
              iMin = iPresences;

            lvsi = lvi.SubItems.Add(string.Format("{0,4:##}", iPresences));
          }
        }

        //Controllo per la colorazione del massimo e del minimo
        for (i = (miMaxYear - miMinYear) + 1; i > 0; i--)
        {
          // Year cells sit at subitem indexes 1 to (miMaxYear - miMinYear + 1), because subitem 0
          // is the circuit name.
          lvsi = lvi.SubItems[i];
          if (!string.IsNullOrEmpty(lvsi.Text))
          {
            // The number is read back from the padded cell text. Convert.ToInt16 accepts the
            // leading spaces.
            iPresences = Convert.ToInt16(lvsi.Text);
            // The highest value is tested first. If a row has one filled year, or all its years
            // are equal, every filled cell gets the highest color.
            if (iPresences == iMax)
            {
              lvsi.BackColor = Color.FromArgb(210, 253, 210);
              lvsi.ForeColor = Color.Navy;
            }
            else if (iPresences == iMin)
            {
              lvsi.BackColor = Color.FromArgb(253, 210, 210);
              lvsi.ForeColor = Color.Navy;
            }
          }
        }

        lvi.ImageIndex = 28;
        lvi.Tag = lvi.ImageIndex;
      }

      //Uso questa per evitare di ricevere gli eventi di cambio del sorter
      lvSorter = new ListViewColumnSorter();
      lvStatistics.ListViewItemSorter = lvSorter;

      //Ordinamento
      lvSorter.SortColumn1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.iCircuitsPresencesColumn : 0;
      lvSorter.Order1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.soCircuitsPresencesOrder : SortOrder.Ascending;

      lvStatistics.Sort();
      SetPosition();

      SetTitle();
      ExitShow();
    }
    #endregion

    #endregion STATISTICHE CIRCUITI E PARTECIPAZIONI

    #region STATISTICHE GIOCATORI

    #region STATISTICHE GIOCATORI GENERALI
    /// <summary>
    /// Shows wins, places, presences and best and worst results, either over all circuits for
    /// individuals or for one circuit. In a pair circuit, that circuit's rows are the pairs.
    /// </summary>
    private void ShowPlayersGeneralsStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      // Saved filter values are applied only on the first build. Later rebuilds keep what the user
      // chose. mbLoading stops the resulting change events from rebuilding again.
      if (mbSetValue)
      {
        cbFilter.Text = cbFilter.Items[mcSettings.cStatisticFilters.iPlayersGeneralsFilter].ToString();
        nudPresences.Value = mcSettings.cStatisticFilters.iPlayersGeneralsPresences;
        mbSetValue = false;
      }

      // Column 0 (position) and the two name columns are excluded from sorting. The default sort
      // starts at column 3, the wins column.
      miFirstColumn = 3;
      miLastColumn = 0;

      int i = 0;
      CircuitPlayerCircuitStatistics cplData = null;
      bool bPairs = false;

      // The view uses pair columns only when a specific circuit is selected and that circuit was
      // played in pairs; the "all circuits" view is always individual.
      if (cbFilter.Text != Resources.AllCircuits && mhCircuits.Contains(cbFilter.Text))
      {
        CircuitCircuitStatistics ccsData = (CircuitCircuitStatistics)mhCircuits[cbFilter.Text];
        bPairs = ccsData.bAtPairs;
      }

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      lvStatistics.ListViewItemSorter = null;
      lvStatistics.Sorting = SortOrder.Descending;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Clickable;

      ListViewItem.ListViewSubItem lvsi = null;

      //Posizione
      lvStatistics.Columns.Add("Posizione").TextAlign = HorizontalAlignment.Left;

      //Primo e ultimo giocatore
      if (bPairs)
      {
        lvStatistics.Columns.Add("Giocatore 1").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
        lvStatistics.Columns.Add("Giocatore 2").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }
      else
      {
        lvStatistics.Columns.Add("Cognome").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
        lvStatistics.Columns.Add("Nome").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }

      //Vittorie
      lvStatistics.Columns.Add("Vittorie").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Secondi posti").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Terzi posti").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      //Punteggio con filtro
      if (cbFilter.Text != Resources.AllCircuits)
      {
        // The score columns, with their per-presence and per-match averages, exist only when one
        // circuit is selected. The best and worst circuit columns exist only over all circuits.
        // The number of columns therefore depends on the filter.
        lvStatistics.Columns.Add("Punteggio").TextAlign = HorizontalAlignment.Center;
        miLastColumn++;
      }
      //Partecipazioni
      lvStatistics.Columns.Add("Partecipazioni").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      if (cbFilter.Text != Resources.AllCircuits)
      {
        lvStatistics.Columns.Add("Punteggio partecipazioni").TextAlign = HorizontalAlignment.Center;
        miLastColumn++;
      }
      //Presenze
      lvStatistics.Columns.Add("Presenze").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      if (cbFilter.Text != Resources.AllCircuits)
      {
        lvStatistics.Columns.Add("Punteggio presenze").TextAlign = HorizontalAlignment.Center;
        miLastColumn++;
      }

      //Date
      lvStatistics.Columns.Add("Prima volta").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Ultima volta").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;

      //Migliore
      lvStatistics.Columns.Add("Migliore risultato").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      // miLastColumn equals the index of the column just added, so this stores the index of
      // "Migliore risultato".
      miAscendingColumn1 = miLastColumn;
      lvStatistics.Columns.Add("Anno migliore risultato").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;

      if (cbFilter.Text == Resources.AllCircuits)
      {
        lvStatistics.Columns.Add("Circuito migliore risultato").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }

      //Peggiore
      lvStatistics.Columns.Add("Peggiore risultato").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      miAscendingColumn2 = miLastColumn;
      lvStatistics.Columns.Add("Anno peggiore risultato").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;

      if (cbFilter.Text == Resources.AllCircuits)
      {
        lvStatistics.Columns.Add("Circuito peggiore risultato").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }

      //Note
      lvStatistics.Columns.Add("Note").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      msTitle = Sarah.Properties.Resources.Statistics + " generali giocatori";

      //Scrivo Dati
      ListViewItem lvi = null;
      // A zero position formats to blanks with "##". SetPosition writes the real positions after
      // sorting.
      i = 0;
      IDictionaryEnumerator hDictionary = mhPlayers.GetEnumerator();
      while (hDictionary.MoveNext())
      {
        CircuitPlayerStatistics cpsData = (CircuitPlayerStatistics)(hDictionary.Value);

        //Se non ha giocato o c'è il filtro su numero di partecipazioni salta
        if (cbFilter.Text == Resources.AllCircuits)
        {
          // Over all circuits, a player is skipped if they have no presences or fewer than the
          // threshold. A threshold of 0 turns the check off: with a threshold of 3, a player with
          // 2 presences is hidden.
          if (cpsData.iPresences == 0 || (nudPresences.Value > 0 && cpsData.iPresences < nudPresences.Value))
            continue;
          //Per la statistica generale non considero come coppia le statistiche specifiche
          if (cpsData.bPair)
            continue;
        }
        else
        {
          // For one circuit, a player is skipped if they have no data for it or no matches.
          // Players whose individual or pair kind differs from the circuit's format, or who fall
          // under the presence threshold, are skipped as well.
          if (cpsData.Circuit(cbFilter.Text) == null)
            continue;
          cplData = cpsData.Circuit(cbFilter.Text);
          if (cplData.iMatches == 0 || bPairs != cpsData.bPair || (nudPresences.Value > 0 && cplData.iPresences < nudPresences.Value))
            continue;
        }

        lvi = AddRow(string.Format("{0,4:##}", i));
        if (bPairs)
        {
          lvi.SubItems.Add(cpsData.pPair.Pair1Player1(false));
          lvi.SubItems.Add(cpsData.pPair.Pair1Player2(false));
        }
        else
        {
          lvi.SubItems.Add(cpsData.pPair.sPair1LastName1);
          lvi.SubItems.Add(cpsData.pPair.sPair1Name1);
        }

        if (cbFilter.Text == Resources.AllCircuits)
        {
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", cpsData.iFirstPlaces));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", cpsData.iSecondPlaces));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", cpsData.iThirdPlaces));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", cpsData.iPresences));
          lvi.SubItems.Add(string.Format("{0,4:#0.##}", cpsData.iMatches));
          lvi.SubItems.Add(GetSeason(cpsData.iFirstTime));
          lvi.SubItems.Add(GetSeason(cpsData.iLastTime));
          // A best ranking of 1 is highlighted. A worst ranking of 1 is highlighted too, because
          // it means every ranked finish was a win.
          lvsi = lvi.SubItems.Add(string.Format("{0,4:##}", cpsData.iBestRanking));
          if (cpsData.iBestRanking == 1)
          {
            lvsi.BackColor = Color.LawnGreen;
            lvsi.ForeColor = Color.Navy;
          }
          // The hashtables map a ranking to the years (and circuits) where it happened. The cell
          // lists those for the best ranking, or shows "..." when there are several.
          AddListInt(lvi, cpsData.hBestRankingYear, cpsData.iBestRanking);
          AddListString(lvi, cpsData.hBestRankingCircuit, cpsData.iBestRanking);
          lvsi = lvi.SubItems.Add(string.Format("{0,4:##}", cpsData.iWorstRanking));
          if (cpsData.iWorstRanking == 1)
          {
            lvsi.BackColor = Color.LawnGreen;
            lvsi.ForeColor = Color.Navy;
          }
          AddListInt(lvi, cpsData.hWorstRankingYear, cpsData.iWorstRanking);
          AddListString(lvi, cpsData.hWorstRankingCircuit, cpsData.iWorstRanking);
        }
        else
        {
          // A row reaching this point already has matches, so this test only fails on zero
          // presences. In that case the per-presence average is never computed.
          if (cplData.iMatches > 0 && cplData.iPresences > 0)
          {
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iFirstPlaces));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iSecondPlaces));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iThirdPlaces));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.dScore));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iPresences));
            // Average valid score per presence: 45 over 3 presences shows "  15".
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", (cplData.dValidScore / cplData.iPresences)));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iMatches));
            // Average score per match: 45 over 4 matches shows "11.25". The text is wider than the
            // alignment width, which does not truncate it.
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", (cplData.dScore / cplData.iMatches)));
            lvi.SubItems.Add(GetSeason(cplData.iFirstTime));
            lvi.SubItems.Add(GetSeason(cplData.iLastTime));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iBestRanking));
            AddListInt(lvi, cplData.hBestRanking, cplData.iBestRanking);
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", cplData.iWorstRanking));
            AddListInt(lvi, cplData.hWorstRanking, cplData.iWorstRanking);
          }
          else
          {
            // Fourteen zero cells, one for each cell the other branch writes, so the Note cell
            // still lands in the last column.
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
            lvi.SubItems.Add(string.Format("{0,4:#0.##}", 0));
          }
        }
        //Note
        lvi.SubItems.Add(string.Empty);

        // The icon depends on whether the pair is mixed and, otherwise, on bMale.
        if (cpsData.bPair && cpsData.bMixed)
          lvi.ImageIndex = 29;
        else
          lvi.ImageIndex = cpsData.bMale ? 6 : 7;

        // Tag keeps the base icon, so SetPosition can put it back when a resort moves a row out of
        // the top three.
        lvi.Tag = lvi.ImageIndex;
      }

      for (i = 0; i < lvStatistics.Columns.Count; i++)
        lvStatistics.Columns[i].Width = -2;

      //Uso una variabile per evitare di ricevere gli eventi di cambio del sorter
      lvSorter = new ListViewColumnSorter();
      lvStatistics.ListViewItemSorter = lvSorter;

      //Ordinamento
      lvSorter.SortColumn1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.iPlayersGeneralsColumn : 3;
      lvSorter.Order1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.soPlayersGeneralsOrder : SortOrder.Descending;
      lvSorter.SortColumn2 = 4;
      lvSorter.Order2 = SortOrder.Descending;
      lvSorter.SortColumn3 = 5;
      lvSorter.Order3 = SortOrder.Descending;
      lvStatistics.Sort();
      SetPosition();

      SetTitle();

      ExitShow();
    }
    #endregion

    #region STATISTICHE GIOCATORI RISULTATI
    /// <summary>
    /// One row per player or pair of the selected circuit, one column per season of that circuit,
    /// and the ranking of each year in the cells.
    /// </summary>
    private void ShowPlayersResultsStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      if (mbSetValue)
      {
        // Only the first build applies the saved circuit index, as in the players-generals view.
        cbFilter.Text = cbFilter.Items[mcSettings.cStatisticFilters.iPlayersResultsFilter].ToString();
        mbSetValue = false;
      }

      miFirstColumn = 0;
      miLastColumn = miFirstColumn;

      int i = 0;
      int iValue = 0;
      CircuitPlayerCircuitStatistics cplData = null;
      ListViewItem lvi = null;
      ListViewItem.ListViewSubItem lvsi = null;

      // Null when the selected name has no loaded circuit, for example when none of its files
      // passed LoadCircuit.
      CircuitCircuitStatistics ccsData = (CircuitCircuitStatistics)mhCircuits[cbFilter.Text];

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      lvStatistics.ListViewItemSorter = null;
      lvStatistics.Sorting = SortOrder.Descending;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Clickable;

      // With no circuit data the list gets only surname, name and note columns.
      if (ccsData != null && ccsData.bAtPairs)
      {
        lvStatistics.Columns.Add("Giocatore 1").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
        lvStatistics.Columns.Add("Giocatore 2").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }
      else
      {
        lvStatistics.Columns.Add("Cognome").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
        lvStatistics.Columns.Add("Nome").TextAlign = HorizontalAlignment.Left;
        miLastColumn++;
      }

      if (ccsData != null)
      {
        // Season columns cover only this circuit's own first to last year, newest first.
        for (i = ccsData.iLastTime; i >= ccsData.iFirstTime; i--)
        {
          lvStatistics.Columns.Add(GetSeason(i)).TextAlign = HorizontalAlignment.Center;
          miLastColumn++;
        }
      }
      //Note
      lvStatistics.Columns.Add("Note").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      msTitle = Sarah.Properties.Resources.Statistics + " risultati per anno";

      // With no data for the selected circuit, the list is finished empty. Neither a sorter nor
      // the title is set, so lvSorter may stay null.
      if (!mhCircuits.Contains(cbFilter.Text))
      {
        ExitShow();
        return;
      }

      //Scrivo Dati
      string sSuffix;
      lvi = null;
      IDictionaryEnumerator hDictionary = mhPlayers.GetEnumerator();
      i = 0;
      while (hDictionary.MoveNext())
      {
        CircuitPlayerStatistics cpsData = (CircuitPlayerStatistics)(hDictionary.Value);
        if (cpsData.Circuit(cbFilter.Text) != null)
        {
          cplData = cpsData.Circuit(cbFilter.Text);

          // Only entries with matches in this circuit whose pair or individual kind matches the
          // circuit's format are shown.
          if (cplData.iMatches != 0 && ccsData.bAtPairs == cpsData.bPair)
          {
            if (ccsData.bAtPairs)
            {
              lvi = AddRow(cpsData.pPair.Pair1Player1(false));
              lvi.SubItems.Add(cpsData.pPair.Pair1Player2(false));
            }
            else
            {
              lvi = AddRow(cpsData.pPair.sPair1LastName1);
              lvi.SubItems.Add(cpsData.pPair.sPair1Name1);
            }

            // Rankings are keyed by suffix plus year. Entries without a suffix use two spaces, so
            // suffix "A " and year 12 look up "A 12", and no suffix looks up "  12".
            sSuffix = (string.IsNullOrEmpty(cpsData.sSuffix)) ? "  " : cpsData.sSuffix;

            for (i = ccsData.iLastTime; i >= ccsData.iFirstTime; i--)
            {
              if (cplData.hRanking.Contains(sSuffix + i))
              {
                iValue = Convert.ToInt16(cplData.hRanking[sSuffix + i]);
                lvsi = lvi.SubItems.Add(string.Format("{0,4:##}", iValue));
              }
              else
              {
                iValue = 0;
                lvsi = lvi.SubItems.Add(string.Empty);
              }

              // A win is bright green. The best ranking, when it is above 1, is light green; the
              // worst, when above 1, is light red. An empty year is treated as 0 and gets no
              // color.
              if (iValue == 1)
              {
                lvsi.BackColor = Color.LawnGreen;
                lvsi.ForeColor = Color.Navy;
              }
              else if (cplData.iBestRanking > 1 && iValue == cplData.iBestRanking)
              {
                lvsi.BackColor = Color.FromArgb(210, 253, 210);
                lvsi.ForeColor = Color.Navy;
              }
              else if (cplData.iWorstRanking > 1 && iValue == cplData.iWorstRanking)
              {
                lvsi.BackColor = Color.FromArgb(253, 210, 210);
                lvsi.ForeColor = Color.Navy;
              }
            }

            if (cpsData.bPair && cpsData.bMixed)
              lvi.ImageIndex = 29;
            else
              lvi.ImageIndex = cpsData.bMale ? 6 : 7;

            lvi.Tag = lvi.ImageIndex;
          }
        }
      }

      //Uso una variabile per evitare di ricevere gli eventi di cambio del sorter
      lvSorter = new ListViewColumnSorter();
      lvStatistics.ListViewItemSorter = lvSorter;

      //Ordinamento
      lvSorter.SortColumn1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.iPlayersResultsColumn : 0;
      lvSorter.Order1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.soPlayersResultsOrder : SortOrder.Ascending;

      lvStatistics.Sort();
      SetPosition();

      SetTitle();

      ExitShow();
    }
    #endregion

    #region STATISTICHE GIOCATORI PARTECIPAZIONI
    /// <summary>
    /// One row per individual player and one column per circuit in the filter list. In this view
    /// the filter has no "all circuits" entry, so every column is a circuit.
    /// </summary>
    private void ShowPlayersPresencesStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      miFirstColumn = 0;
      miLastColumn = miFirstColumn;

      int i = 0;
      int iPresences = 0;
      int iMax = 0;
      int iMin = 10000;
      CircuitPlayerCircuitStatistics cplData = null;
      ListViewItem lvi = null;
      ListViewItem.ListViewSubItem lvsi = null;

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      lvStatistics.ListViewItemSorter = null;
      lvStatistics.Sorting = SortOrder.Descending;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Clickable;

      lvStatistics.Columns.Add("Cognome").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;
      lvStatistics.Columns.Add("Nome").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;
      // Circuit column k sits at subitem index k + 2, after surname and name.
      for (i = 0; i < cbFilter.Items.Count; i++)
      {
        lvStatistics.Columns.Add(cbFilter.Items[i].ToString()).TextAlign = HorizontalAlignment.Center;
        miLastColumn++;
      }
      //Note
      lvStatistics.Columns.Add("Note").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      msTitle = Sarah.Properties.Resources.Statistics + " partecipazioni giocatori per anno";

      //Scrivo Dati
      lvi = null;
      IDictionaryEnumerator hDictionary = mhPlayers.GetEnumerator();
      i = 0;
      while (hDictionary.MoveNext())
      {
        CircuitPlayerStatistics cpsData = (CircuitPlayerStatistics)(hDictionary.Value);
        //Solo gli individuali
        if (!cpsData.bPair)
        {
          lvi = AddRow(cpsData.pPair.sPair1LastName1);
          lvi.SubItems.Add(cpsData.pPair.sPair1Name1);

          iMax = 0;
          iMin = 10000;

          for (i = 0; i < cbFilter.Items.Count; i++)
          {
            cplData = cpsData.Circuit(cbFilter.Items[i].ToString());

            // A circuit the player never played, or played with no matches, stays blank and is
            // left out of the row's highest and lowest values.
            if (cplData == null || cplData.iMatches == 0)
              lvsi = lvi.SubItems.Add(string.Empty);
            else
            {
              iPresences = cplData.iPresences;
              if (iPresences > iMax)
                iMax = iPresences;
              if (iPresences < iMin)
                iMin = iPresences;
              lvsi = lvi.SubItems.Add(string.Format("{0,4:##}", iPresences));
            }
          }

          //Controllo per la colorazione del massimo e del minimo
          for (i = 0; i < cbFilter.Items.Count; i++)
          {
            // The offset of 2 skips the surname and name cells.
            lvsi = lvi.SubItems[i + 2];
            if (!string.IsNullOrEmpty(lvsi.Text))
            {
              iPresences = Convert.ToInt16(lvsi.Text);
              // As in the circuit presences view, the highest value wins a tie with the lowest. A
              // player with one circuit, or equal counts everywhere, gets only the highest color.
              if (iPresences == iMax)
              {
                lvsi.BackColor = Color.FromArgb(210, 253, 210);
                lvsi.ForeColor = Color.Navy;
              }
              else if (iPresences == iMin)
              {
                lvsi.BackColor = Color.FromArgb(253, 210, 210);
                lvsi.ForeColor = Color.Navy;
              }
            }
          }

          if (cpsData.bPair && cpsData.bMixed)
            lvi.ImageIndex = 29;
          else
            lvi.ImageIndex = cpsData.bMale ? 6 : 7;

          lvi.Tag = lvi.ImageIndex;
        }
      }

      //Uso una variabile per evitare di ricevere gli eventi di cambio del sorter
      lvSorter = new ListViewColumnSorter();
      lvStatistics.ListViewItemSorter = lvSorter;

      //Ordinamento
      lvSorter.SortColumn1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.iPlayersPresencesColumn : 0;
      lvSorter.Order1 = mcSettings.bSaveStatisticFiltersValue ? mcSettings.cStatisticFilters.soPlayersPresencesOrder : SortOrder.Ascending;

      lvStatistics.Sort();
      SetPosition();

      SetTitle();

      ExitShow();
    }
    #endregion

    #endregion STATISTICHE GIOCATORI

    #region STATISTICHE GENERALI
    /// <summary>
    /// Summary rows in a fixed order. No sorter is created, so clicking a column does nothing here
    /// and FormClosing saves nothing.
    /// </summary>
    private void ShowGeneralStatistics()
    {
      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();
      Cursor = Cursors.WaitCursor;

      miFirstColumn = 0;
      miLastColumn = miFirstColumn;

      int i = 0;

      //Pulisco tutto
      for (i = lvStatistics.Columns.Count - 1; i >= 0; i--)
        lvStatistics.Columns.RemoveAt(i);
      lvStatistics.Items.Clear();

      lvStatistics.ListViewItemSorter = null;
      // Sorting is off and the headers do not respond to clicks, so the rows stay in the order
      // they are added.
      lvStatistics.Sorting = SortOrder.None;
      lvStatistics.HeaderStyle = ColumnHeaderStyle.Nonclickable;

      lvStatistics.Columns.Add("Tipo").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;
      lvStatistics.Columns.Add("Valore").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Anno").TextAlign = HorizontalAlignment.Center;
      miLastColumn++;
      lvStatistics.Columns.Add("Circuito").TextAlign = HorizontalAlignment.Left;
      miLastColumn++;

      msTitle = Sarah.Properties.Resources.Statistics + " generali";

      // The minimum values start at the sentinel 10000. With no circuit played, the minimum rows
      // show 10000 with empty year and circuit cells.
      int iPlayed = 0;
      int iPresences = 0;
      int iDistinctPlayers = 0;
      // Winners are collected in a set, so the count is of distinct winners.
      HashSet<string> hsWinners = new HashSet<string>();
      double dAveragePresences = 0;
      int iMaxDistinctPlayers = 0;
      int iMaxPlayers = 0;
      double dMaxAveragePresences = 0;
      int iMinDistinctPlayers = 10000;
      int iMinPlayers = 10000;
      double dMinAveragePresences = 10000;
      List<string> lsCircuitsMaxDistinctPlayers = new List<string>();
      List<string> lsCircuitsMaxPlayers = new List<string>();
      List<string> lsCircuitsMaxAveragePresences = new List<string>();
      List<string> lsCircuitsMinDistinctPlayers = new List<string>();
      List<string> lsCircuitsMinPlayers = new List<string>();
      List<string> lsCircuitsMinAveragePresences = new List<string>();
      List<int> liYearsMaxDistinctPlayers = new List<int>();
      List<int> liYearsMaxPlayers = new List<int>();
      List<int> liYearsMaxAveragePresences = new List<int>();
      List<int> liYearsMinDistinctPlayers = new List<int>();
      List<int> liYearsMinPlayers = new List<int>();
      List<int> liYearsMinAveragePresences = new List<int>();

      //Calcolo la media
      IDictionaryEnumerator hDictionary = mhCircuits.GetEnumerator();
      while (hDictionary.MoveNext())
      {
        CircuitCircuitStatistics ccsData = (CircuitCircuitStatistics)(hDictionary.Value);
        if (ccsData.iPlayed != 0)
        {
          iPlayed += ccsData.iPlayed;
          iPresences += ccsData.iTotalPlayers;
          // This adds each circuit's own distinct count, so a player who took part in two
          // differently named circuits counts once in each.
          iDistinctPlayers += ccsData.iDistinctPlayers;
          // A player who won several circuits counts once.
          hsWinners.UnionWith(ccsData.GetWinners());
          // Average participants per game, set to 0 for a circuit with no games.
          dAveragePresences = (ccsData.iMatches == 0) ? 0 : ((double)ccsData.iTotalPlayers / ccsData.iMatches);

          // Every record follows the same rule: a strictly better value clears the lists and
          // starts them again; an equal value adds to them. Distinct counts of 40, 55, 55 give a
          // maximum of 55 with two circuits, shown as "..." cells.
          if (ccsData.iDistinctPlayers > iMaxDistinctPlayers)
          {
            iMaxDistinctPlayers = ccsData.iDistinctPlayers;
            lsCircuitsMaxDistinctPlayers.Clear();
            liYearsMaxDistinctPlayers.Clear();
            lsCircuitsMaxDistinctPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMaxDistinctPlayers.Add(ccsData.cdCircuit.GetYear());
          }
          else if (ccsData.iDistinctPlayers == iMaxDistinctPlayers)
          {
            lsCircuitsMaxDistinctPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMaxDistinctPlayers.Add(ccsData.cdCircuit.GetYear());
          }

          if (ccsData.iTotalPlayers > iMaxPlayers)
          {
            iMaxPlayers = ccsData.iTotalPlayers;
            lsCircuitsMaxPlayers.Clear();
            liYearsMaxPlayers.Clear();
            lsCircuitsMaxPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMaxPlayers.Add(ccsData.cdCircuit.GetYear());
          }
          else if (ccsData.iTotalPlayers == iMaxPlayers)
          {
            lsCircuitsMaxPlayers.Add(ccsData.cdCircuit.GetName());            
            liYearsMaxPlayers.Add(ccsData.cdCircuit.GetYear());
          }

          if (ccsData.iDistinctPlayers < iMinDistinctPlayers)
          {
            iMinDistinctPlayers = ccsData.iDistinctPlayers;
            lsCircuitsMinDistinctPlayers.Clear();
            liYearsMinDistinctPlayers.Clear();
            lsCircuitsMinDistinctPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMinDistinctPlayers.Add(ccsData.cdCircuit.GetYear());
          }
          else if (ccsData.iDistinctPlayers == iMinDistinctPlayers)
          {
            lsCircuitsMinDistinctPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMinDistinctPlayers.Add(ccsData.cdCircuit.GetYear());
          }

          if (ccsData.iTotalPlayers < iMinPlayers)
          {
            iMinPlayers = ccsData.iTotalPlayers;
            lsCircuitsMinPlayers.Clear();
            liYearsMinPlayers.Clear();
            lsCircuitsMinPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMinPlayers.Add(ccsData.cdCircuit.GetYear());
          }
          else if (ccsData.iTotalPlayers == iMinPlayers)
          {
            lsCircuitsMinPlayers.Add(ccsData.cdCircuit.GetName());
            liYearsMinPlayers.Add(ccsData.cdCircuit.GetYear());
          }

          // The averages are doubles and are compared exactly, so only identical averages count as
          // ties.
          if (dAveragePresences > dMaxAveragePresences)
          {
            dMaxAveragePresences = dAveragePresences;
            lsCircuitsMaxAveragePresences.Clear();
            liYearsMaxAveragePresences.Clear();
            lsCircuitsMaxAveragePresences.Add(ccsData.cdCircuit.GetName());
            liYearsMaxAveragePresences.Add(ccsData.cdCircuit.GetYear());
          }
          else if (dAveragePresences == dMaxAveragePresences)
          {
            lsCircuitsMaxAveragePresences.Add(ccsData.cdCircuit.GetName());
            liYearsMaxAveragePresences.Add(ccsData.cdCircuit.GetYear());
          }

          if (dAveragePresences < dMinAveragePresences)
          {
            dMinAveragePresences = dAveragePresences;
            lsCircuitsMinAveragePresences.Clear();
            liYearsMinAveragePresences.Clear();
            lsCircuitsMinAveragePresences.Add(ccsData.cdCircuit.GetName());
            liYearsMinAveragePresences.Add(ccsData.cdCircuit.GetYear());
          }
          else if (dAveragePresences == dMinAveragePresences)
          {
            lsCircuitsMinAveragePresences.Add(ccsData.cdCircuit.GetName());
            liYearsMinAveragePresences.Add(ccsData.cdCircuit.GetYear());
          }
        }
      }

      // Summary rows set no Tag because SetPosition does not run for this view.
      ListViewItem lvi = AddRow("Circuiti effettuati");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iPlayed));
      lvi.SubItems.Add(string.Empty);
      lvi.SubItems.Add(string.Empty);
      lvi.ImageIndex = 28;

      lvi = AddRow("Numero totale di partecipazioni (iscrizioni)");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iPresences));
      lvi.SubItems.Add(string.Empty);
      lvi.SubItems.Add(string.Empty);
      lvi.ImageIndex = 18;

      lvi = AddRow("Numero totale di partecipanti");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iDistinctPlayers));
      lvi.SubItems.Add(string.Empty);
      lvi.SubItems.Add(string.Empty);
      lvi.ImageIndex = 18;

      lvi = AddRow("Giocatori vincitori di almeno un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", hsWinners.Count));
      lvi.SubItems.Add(string.Empty);
      lvi.SubItems.Add(string.Empty);
      lvi.ImageIndex = 14;

      lvi = AddRow("Maggior numero di partecipazioni (iscrizioni) ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iMaxPlayers));
      AddList(lvi, liYearsMaxPlayers);
      AddList(lvi, lsCircuitsMaxPlayers);
      lvi.ImageIndex = 18;

      lvi = AddRow("Minor numero di partecipazioni (iscrizioni) ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iMinPlayers));
      AddList(lvi, liYearsMinPlayers);
      AddList(lvi, lsCircuitsMinPlayers);
      lvi.ImageIndex = 18;

      lvi = AddRow("Maggior numero di partecipanti ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iMaxDistinctPlayers));
      AddList(lvi, liYearsMaxDistinctPlayers);
      AddList(lvi, lsCircuitsMaxDistinctPlayers);
      lvi.ImageIndex = 18;

      lvi = AddRow("Minor numero di partecipanti ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", iMinDistinctPlayers));
      AddList(lvi, liYearsMinDistinctPlayers);
      AddList(lvi, lsCircuitsMinDistinctPlayers);
      lvi.ImageIndex = 18;

      lvi = AddRow("Maggior media partecipanti ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", dMaxAveragePresences));
      AddList(lvi, liYearsMaxAveragePresences);
      AddList(lvi, lsCircuitsMaxAveragePresences);
      lvi.ImageIndex = 18;

      lvi = AddRow("Minor media partecipanti ad un circuito");
      lvi.SubItems.Add(string.Format("{0,4:#0.##}", dMinAveragePresences));
      AddList(lvi, liYearsMinAveragePresences);
      AddList(lvi, lsCircuitsMinAveragePresences);
      lvi.ImageIndex = 18;

      SetTitle();
      ExitShow();
    }
    #endregion

    #region FUNZIONI
    /// <summary>
    /// Deserializes one circuit from XML. A read error shows the message and returns null, so
    /// LoadStatistics skips that file.
    /// </summary>
    private Circuit LoadCircuit(string sFilename)
    {
      Circuit cData = null;
      try
      {
        // When the setting to include unfinished circuits is on, every readable circuit counts.
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(Circuit));
        using (TextReader reader = new StreamReader(sFilename))
        {
          cData = (Circuit)xmlSerializer.Deserialize(reader);
          reader.Close();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return null;
      }

      //Se devo prendere anche le GG che non sono terminate
      if (mcSettings.bAlsoNoteEndedGGAInGameStatistics)
        return cData;

      // Otherwise the circuit must be ended, and a two-part circuit also needs bTwoPartsWinner
      // set.
      if (cData.bTwoParts)
      {
        if (cData.sStatus == Sarah.Properties.Resources.StatusEnded && cData.bTwoPartsWinner)
          return cData;
      }
      else
      {
        if (cData.sStatus == Sarah.Properties.Resources.StatusEnded)
          return cData;
      }

      return null;
    }

    /// <summary>
    /// Closes the update that every Show method opens with SuspendLayout and BeginUpdate. Each Show
    /// method, including the early exit of the results view, ends here.
    /// </summary>
    private void ExitShow()
    {
      //Uso una variabile per evitare di ricevere gli eventi di cambio del filtro
      mbLoading = false;

      // Width -2 is the WinForms autosize value that takes the header text into account.
      for (int i = 0; i < lvStatistics.Columns.Count; i++)
        lvStatistics.Columns[i].Width = -2;
      Cursor = Cursors.Default;

      lvStatistics.EndUpdate();
      lvStatistics.ResumeLayout();

      // Gives the list focus so the keyboard works on it right away.
      lvStatistics.Select();
    }

    private ListViewItem AddRow(string sText)
    {
      ListViewItem lvi = lvStatistics.Items.Add(sText);
      // Without this, every cell would use the row's colors and the per-cell BackColor and
      // ForeColor set by the views would not show.
      lvi.UseItemStyleForSubItems = false;
      return lvi;
    }

    private void AddList(ListViewItem lviStatistics, List<int> ls)
    {
      ListViewItem.ListViewSubItem lvsi = null;

      // More than one year gives a "..." cell with the list in its tag; one year gives its season,
      // for example 12 gives "0011-0012"; none gives an empty cell. An empty cell is still added
      // so the following columns stay aligned.
      if (ls.Count > 1)
      {
        lvsi = lviStatistics.SubItems.Add("...");
        CircuitSaveStatisticsData cssdData = new CircuitSaveStatisticsData();
        cssdData.sText = lvsi.Text;
        cssdData.liList = ls;
        lvsi.Tag = cssdData;
        lvsi.BackColor = Color.LightCyan;
      }
      else if (ls.Count > 0)
        lviStatistics.SubItems.Add(GetSeason(ls[0]));
      else
        lviStatistics.SubItems.Add(string.Empty);
    }

    /// <summary>
    /// Same rule as the year overload, for circuit names shown as they are.
    /// </summary>
    private void AddList(ListViewItem lviStatistics, List<string> ls)
    {
      ListViewItem.ListViewSubItem lvsi = null;

      if (ls.Count > 1)
      {
        lvsi = lviStatistics.SubItems.Add("...");
        CircuitSaveStatisticsData cssdData = new CircuitSaveStatisticsData();
        cssdData.sText = lvsi.Text;
        cssdData.lsList = ls;
        lvsi.Tag = cssdData;
        lvsi.BackColor = Color.LightCyan;
      }
      else if (ls.Count > 0)
        lviStatistics.SubItems.Add(ls[0]);
      else
        lviStatistics.SubItems.Add(string.Empty);
    }

    private void AddListInt(ListViewItem lviStatistics, Hashtable ht, int iRanking)
    {
      ListViewItem.ListViewSubItem lvsi = null;

      List<int> ls = null;
      // The hashtable maps a ranking to the years it happened. A ranking with no entry still adds
      // an empty cell so the columns stay aligned.
      if (ht.Contains(iRanking))
      {
        ls = (List<int>)ht[iRanking];
        if (ls.Count > 1)
        {
          lvsi = lviStatistics.SubItems.Add("...");
          CircuitSaveStatisticsData cssdData = new CircuitSaveStatisticsData();
          cssdData.sText = lvsi.Text;
          cssdData.liList = ls;
          lvsi.Tag = cssdData;
          lvsi.BackColor = Color.LightCyan;
        }
        else
          lviStatistics.SubItems.Add(GetSeason(ls[0]));
      }
      else
        lviStatistics.SubItems.Add(string.Empty);
    }

    /// <summary>
    /// Same as AddListInt, for circuit names listed under a ranking.
    /// </summary>
    private void AddListString(ListViewItem lviStatistics, Hashtable ht, int iRanking)
    {
      ListViewItem.ListViewSubItem lvsi = null;

      List<string> ls = null;
      if (ht.Contains(iRanking))
      {
        ls = (List<string>)ht[iRanking];
        if (ls.Count > 1)
        {
          lvsi = lviStatistics.SubItems.Add("...");
          CircuitSaveStatisticsData cssdData = new CircuitSaveStatisticsData();
          cssdData.sText = lvsi.Text;
          cssdData.lsList = ls;
          lvsi.Tag = cssdData;
          lvsi.BackColor = Color.LightCyan;
        }
        else
          lviStatistics.SubItems.Add(ls[0]);
      }
      else
        lviStatistics.SubItems.Add(string.Empty);
    }

    private void SetTitle()
    {
      string sMinMax = string.Empty;
      // With miMinYear == miMaxYear == 12 and start year 11 the title gets " [0011-0012]". A wider
      // span prints both ends, each paired with its start year bound.
      if (miMinYear > 0 && miMaxYear > 0)
      {
        if (miMinYear == miMaxYear)
          sMinMax = " [" + GetSeason(miMinYear, miStartMinYear) + "]";
        else
          sMinMax = " [Dal " + GetSeason(miMinYear, miStartMinYear) + " al " + GetSeason(miMaxYear, miStartMaxYear) + "]";
      }

      Text = msTitle + sMinMax;
      // Adds the header of the current sort column and its direction. lvSorter is null in the
      // general view and may be null in an empty results view.
      if (lvSorter != null)
      {
        Text += ": " + lvStatistics.Columns[lvSorter.SortColumn1].Text;
        if (lvSorter.Order1 == SortOrder.Descending)
          Text += " (In ordine descrescente)";
        else
          Text += " (In ordine crescente)";
      }
    }

    /// <summary>
    /// Rows with the same text in the sort column share a position, and the next row takes its own
    /// index: values 5, 5, 3 give positions 1, 1, 3.
    /// </summary>
    private void SetPosition()
    {
      if (mstStatisticType != StatisticType.PlayersGenerals)
        return;

      string sValue = string.Empty;
      string sPosition = string.Empty;
      ListViewItem lvi = null;
      for (int i = 0; i < lvStatistics.Items.Count; i++)
      {
        lvi = lvStatistics.Items[i];
        // First restores the base icon saved in Tag, so a row that leaves the top three loses its
        // podium icon.
        lvi.ImageIndex = Convert.ToInt16(lvi.Tag);

        // sValue starts empty. If the first row's sort cell is empty too, it copies an empty
        // position, and so do the rows tied with it.
        if (lvi.SubItems[lvSorter.SortColumn1].Text == sValue)
          lvi.SubItems[0].Text = sPosition;
        else
          lvi.SubItems[0].Text = string.Format("{0,4:##}", (i + 1));

        // The empty check keeps Convert.ToInt16 from running on a position left blank by a tie
        // with an empty value. Positions 1, 2 and 3 get their own icons.
        if (!string.IsNullOrEmpty(lvi.SubItems[0].Text))
        {
          switch (Convert.ToInt16(lvi.SubItems[0].Text))
          {
            case 1: //Modificato per lvw
              lvi.ImageIndex = 14;
              break;
            case 2: //Modificato per lvw
              lvi.ImageIndex = 15;
              break;
            case 3: //Modificato per lvw
              lvi.ImageIndex = 16;
              break;
          }
        }

        sValue = lvi.SubItems[lvSorter.SortColumn1].Text;
        sPosition = lvi.SubItems[0].Text;
      }
    }

    /// <summary>
    /// With no start year the season runs from the year before: 12 gives "0011-0012". With a start
    /// year it runs from that year: (12, 10) gives "0010-0012". Both parts are padded to four
    /// digits.
    /// </summary>
    public string GetSeason(int iYear, int iStartYear = 0)
    {
      if(iStartYear == 0)
        return (iYear-1).ToString("0000") + "-" + iYear.ToString("0000");
      return (iStartYear).ToString("0000") + "-" + iYear.ToString("0000");
    }

    /// <summary>
    /// Joins the list kept in a "..." cell's tag. The year list is used when it has values, the
    /// string list otherwise. Multiline joins are for the tooltip and comma joins for the expand
    /// button. A cell without a tag gives an empty string.
    /// </summary>
    private string GetText(ListViewItem lviItem, int iIndex, bool bMultiline = false)
    {
      string sValue = string.Empty;

      ListViewItem.ListViewSubItem lvsi = lviItem.SubItems[iIndex];
      string sSep = bMultiline ? "\r\n" : ", ";
      if (lvsi.Tag != null)
      {
        CircuitSaveStatisticsData cssdData = (CircuitSaveStatisticsData)(lvsi.Tag);

        if (cssdData.liList.Count > 0)
        {
          foreach (int iValue in cssdData.liList)
            sValue += GetSeason(iValue) + sSep;
        }
        else
        {
          foreach (string sValue1 in cssdData.lsList)
            sValue += sValue1 + sSep;
        }
        // Both separators are two characters long, so cutting two characters removes the last one:
        // "P, Q, " becomes "P, Q".
        if (sValue.Length > 1)
          sValue = sValue.Substring(0, sValue.Length - 2);
      }
      return sValue;
    }

    private bool SearchMale(string sLastName, string sName)
    {
      // Exact match on surname and name, case included. The first matching player decides.
      foreach (Player pData in mcPlayers.lPlayers)
      {
        if (pData.sLastName == sLastName && pData.sName == sName)
          return pData.bMan;
      }

      // A name not found in mcPlayers is treated as male.
      return true;
    }
    #endregion

    #region EVENTI
    private void lvStatistics_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Clicks on columns outside the sortable range leave the order unchanged. In the player
      // statistics the position and name columns lie below miFirstColumn. A view that showed no
      // rows has no sorter yet.
      if (lvSorter == null || e.Column < miFirstColumn || e.Column > miLastColumn)
        return;

      ListView lv = (ListView)sender;

      // In the players-generals view the direction depends only on the column, so clicking the
      // same column again does not reverse it. In other views each click flips the direction,
      // whichever column is clicked.
      lvSorter.SortColumn1 = e.Column;
      //Statistiche Generali giocatori
      if (mstStatisticType == StatisticType.PlayersGenerals)
      {
        if (e.Column == miAscendingColumn1 || e.Column == miAscendingColumn2)
          lvSorter.Order1 = SortOrder.Ascending;
        else
          lvSorter.Order1 = SortOrder.Descending;
      }
      else
      {
        //Alterno Ascendente e Discendente
        if (lvSorter.Order1 == SortOrder.Descending)
          lvSorter.Order1 = SortOrder.Ascending;
        else
          lvSorter.Order1 = SortOrder.Descending;
      }
      // After the sort, the positions and podium icons are recomputed and the title updated for
      // the new column and direction.
      lv.Sort();
      SetPosition();

      SetTitle();
    }

    private void lvStatistics_MouseMove(object sender, MouseEventArgs e)
    {
      ListViewHitTestInfo lvhhtInfo = lvStatistics.HitTest(e.X, e.Y);

      if (mttTooltip == null)
        mttTooltip = new ToolTip();

      // Only the case where the pointer moves onto a "..." cell matters. Any other cell clears the
      // tooltip.
      if (mpLastPos != e.Location)
      {
        if (lvhhtInfo.Item != null && lvhhtInfo.SubItem != null && lvhhtInfo.SubItem.Text == "...")
        {
          // Only these three views make "..." cells. The tooltip is titled with the column header
          // and lists one value per line.
          if ( mstStatisticType == StatisticType.General || 
               mstStatisticType == StatisticType.CircuitsGenerals ||
               mstStatisticType == StatisticType.PlayersGenerals)
          {
            int iIndex = lvhhtInfo.Item.SubItems.IndexOf(lvhhtInfo.SubItem);
            mttTooltip.ToolTipTitle = lvStatistics.Columns[iIndex].Text;
            mttTooltip.Show(GetText(lvhhtInfo.Item, iIndex, true), lvhhtInfo.Item.ListView, e.X, e.Y);
          }
          else
            return;
        }
        else
          mttTooltip.SetToolTip(lvStatistics, string.Empty);
      }
      mpLastPos = e.Location;
    }

    private void fStatistics_Activated(object sender, EventArgs e)
    {
      // The form runs its first sort, positioning and search only once, when it is first shown
      // or activated, not each time it regains focus. The list has a handle by then: before it,
      // Mono's Sort() does nothing, and the positions would follow the order rows were added.
      if (!mbStartup)
        return;
      mbStartup = false;

      lvStatistics.Sort();
      SetPosition();
      // The search button is visible only in the player views. There the name stored in the
      // statistic filter settings is looked up and its row selected.
      if (bSearch.Visible)
        SearchNameAndSetRow(mcSettings.cStatisticFilters.sPlayerLastName, mcSettings.cStatisticFilters.sPlayerName);
    }

    private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Rebuilds the whole current view with the new circuit, unless a Show method changed the
      // selection from code.
      if (mbLoading)
        return;
      ShowStatistics();
    }

    private void nudPresences_ValueChanged(object sender, EventArgs e)
    {
      // Rebuilds with the new presence threshold; the same guard applies.
      if (mbLoading)
        return;
      ShowStatistics();
    }

    private void bSearch_Click(object sender, EventArgs e)
    {
      // A "Giocatore 1" header means the current view shows pairs, and the search dialog is opened
      // in pair mode.
      bool bPair = false;
      for (int i = 0; i < lvStatistics.Columns.Count; i++)
      {
        if (lvStatistics.Columns[i].Text == "Giocatore 1")
        {
          bPair = true;
          break;
        }
      }
      fSearchPlayer fsSearch = new fSearchPlayer(bPair);
      if (fsSearch.ShowDialog(this) == DialogResult.OK)
        SearchNameAndSetRow(fsSearch.GetLastName().Trim(), fsSearch.GetName().Trim());
      else
        lvStatistics.Select();
      fsSearch.Dispose();
    }

    /// <summary>
    /// Selects the first row, in the current sort order, whose names contain the given text,
    /// ignoring case. Nothing happens when both strings are empty.
    /// </summary>
    private void SearchNameAndSetRow(string sLastName, string sName)
    {
      if (string.IsNullOrEmpty(sLastName) && string.IsNullOrEmpty(sName))
        return;

      bool bPair = false;
      int i = 0;
      //Se c'è la seconda colonna è una coppia
      for (i = 0; i < lvStatistics.Columns.Count; i++)
      {
        // The loop leaves i on the first name column: 1 in the players-generals view, after the
        // position column, and 0 in the other player views.
        if (lvStatistics.Columns[i].Text == "Giocatore 1")
        {
          bPair = true;
          break;
        }
        if (lvStatistics.Columns[i].Text == "Cognome")
          break;
      }

      // Both search strings and the cell texts are upper-cased, so "ros" matches a surname
      // containing "ROS".
      sLastName = sLastName.ToUpper();
      sName = sName.ToUpper();

      int iIndex = -1;
      ListViewItem lvi = null;
      for (int iRow = 0; iRow < lvStatistics.Items.Count && iIndex == -1; iRow++)
      {
        lvi = lvStatistics.Items[iRow];

        // With only a first name, a pair view searches both player columns, because each holds a
        // full name; an individual view searches only the name column.
        if (string.IsNullOrEmpty(sLastName))
        {
          if (!string.IsNullOrEmpty(sName))
          {
            if (bPair)
            {
              if (lvi.SubItems[i].Text.ToUpper().Contains(sName) || lvi.SubItems[i + 1].Text.ToUpper().Contains(sName))
                iIndex = iRow;
            }
            else
            {
              if (lvi.SubItems[i + 1].Text.ToUpper().Contains(sName))
                iIndex = iRow;
            }
          }
        }
        else if (string.IsNullOrEmpty(sName))
        {
          // With only a surname, a pair view again searches both player columns; an individual
          // view searches only the surname column.
          if (bPair)
          {
            if (lvi.SubItems[i].Text.ToUpper().Contains(sLastName) || lvi.SubItems[i + 1].Text.ToUpper().Contains(sLastName))
              iIndex = iRow;
          }
          else
          {
            if (lvi.SubItems[i].Text.ToUpper().Contains(sLastName))
              iIndex = iRow;
          }
        }
        else
        {
          // With both strings, the surname must be in the first name column and the first name in
          // the next one. In a pair view those are player 1 and player 2.
          if (lvi.SubItems[i].Text.ToUpper().Contains(sLastName) && lvi.SubItems[i + 1].Text.ToUpper().Contains(sName))
            iIndex = iRow;
        }
      }
      // A row is selected and scrolled into view only when a match was found; focus returns to the
      // list either way.
      if (iIndex != -1)
      {
        lvStatistics.Items[iIndex].Selected = true;
        lvStatistics.EnsureVisible(iIndex);
      }
      lvStatistics.Select();
    }

    private void fStatistics_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Sort column, order and filters are saved separately for each view type. The general view
      // saves nothing, nor does a view that showed no rows and so has no sorter yet.
      if (!mcSettings.bSaveStatisticFiltersValue || lvSorter == null)
        return;

      if (mstStatisticType == StatisticType.CircuitsGenerals)
      {
        mcSettings.cStatisticFilters.iCircuitsGeneralsColumn = lvSorter.SortColumn1;
        mcSettings.cStatisticFilters.soCircuitsGeneralsOrder = lvSorter.Order1;
      }
      else if (mstStatisticType == StatisticType.CircuitsPresences)
      {
        mcSettings.cStatisticFilters.iCircuitsPresencesColumn = lvSorter.SortColumn1;
        mcSettings.cStatisticFilters.soCircuitsPresencesOrder = lvSorter.Order1;
      }
      else if (mstStatisticType == StatisticType.PlayersGenerals)
      {
        // The players-generals view saves its combo box index, where 0 means "all circuits", and
        // its presence threshold as well as the sort.
        mcSettings.cStatisticFilters.iPlayersGeneralsFilter = cbFilter.SelectedIndex;
        mcSettings.cStatisticFilters.iPlayersGeneralsPresences = Convert.ToInt16(nudPresences.Value);
        mcSettings.cStatisticFilters.iPlayersGeneralsColumn = lvSorter.SortColumn1;
        mcSettings.cStatisticFilters.soPlayersGeneralsOrder = lvSorter.Order1;
      }
      else if (mstStatisticType == StatisticType.PlayersResults)
      {
        mcSettings.cStatisticFilters.iPlayersResultsFilter = cbFilter.SelectedIndex;
        mcSettings.cStatisticFilters.iPlayersResultsColumn = lvSorter.SortColumn1;
        mcSettings.cStatisticFilters.soPlayersResultsOrder = lvSorter.Order1;
      }
      else if (mstStatisticType == StatisticType.PlayersPresences)
      {
        mcSettings.cStatisticFilters.iPlayersPresencesColumn = lvSorter.SortColumn1;
        mcSettings.cStatisticFilters.soPlayersPresencesOrder = lvSorter.Order1;
      }
    }
    #endregion

    private void bExpand_Click(object sender, EventArgs e)
    {
      // Switches between the "..." marker and the full comma-separated list in every multi-value
      // cell, then resizes the columns to the new text.
      mbExpanded = !mbExpanded;
      //Imposta il nuovo testo del pulsante
      bExpand.Text = mbExpanded ? Sarah.Properties.Resources.Close : Sarah.Properties.Resources.Open;

      Cursor = Cursors.WaitCursor;

      lvStatistics.SuspendLayout();
      lvStatistics.BeginUpdate();

      ListViewItem lvi = null;
      ListViewItem.ListViewSubItem lvsi = null;

      for (int i = 0; i < lvStatistics.Items.Count; i++)
      {
        lvi = lvStatistics.Items[i];

        // The scan starts at subitem 2; every multi-value cell these views create sits at index 2
        // or later.
        for (int j = 2; j < lvi.SubItems.Count; j++)
        {
          lvsi = lvi.SubItems[j];

          // Only subitems whose tag records "..." as their collapsed text take part. A cell is
          // expanded when it shows "..." and collapsed back otherwise.
          if (lvsi.Tag != null && ((CircuitSaveStatisticsData)lvsi.Tag).sText == "...")
          {
            if (lvsi.Text == "...")
            {
              if (mstStatisticType == StatisticType.General || 
                  mstStatisticType == StatisticType.CircuitsGenerals ||
                  mstStatisticType == StatisticType.PlayersGenerals )
                lvsi.Text = GetText(lvi, j);
            }
            else
              lvsi.Text = "...";
          }
        }
      }

      for (int i = 0; i < lvStatistics.Columns.Count; i++)
        lvStatistics.Columns[i].Width = -2;

      lvStatistics.EndUpdate();
      lvStatistics.ResumeLayout();
      Cursor = Cursors.Default;
    }

    #region DESIGNER
    /// <summary>
    /// Standard designer disposal of the component container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every control starts hidden except the list; ShowStatistics reveals the ones each view
    /// needs. Shown and Activated both go to fStatistics_Activated, which mbStartup limits to a
    /// single run.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fStatistics));
      lvStatistics = new ListView();
      cbFilter = new ComboBox();
      lPresences = new Label();
      nudPresences = new NumericUpDown();
      bSearch = new Button();
      bExpand = new Button();
      ((System.ComponentModel.ISupportInitialize)nudPresences).BeginInit();
      SuspendLayout();
      // 
      // lvStatistics
      // 
      lvStatistics.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      lvStatistics.BackColor = Color.White;
      lvStatistics.FullRowSelect = true;
      lvStatistics.GridLines = true;
      lvStatistics.Location = new Point(3, 33);
      lvStatistics.MultiSelect = false;
      lvStatistics.Name = "lvStatistics";
      lvStatistics.ShowGroups = false;
      lvStatistics.Size = new Size(938, 405);
      lvStatistics.Sorting = SortOrder.Ascending;
      lvStatistics.TabIndex = 6;
      lvStatistics.UseCompatibleStateImageBehavior = false;
      lvStatistics.View = View.Details;
      lvStatistics.ColumnClick += new ColumnClickEventHandler(lvStatistics_ColumnClick);
      lvStatistics.MouseMove += new MouseEventHandler(lvStatistics_MouseMove);
      // 
      // cbFilter
      // 
      cbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
      cbFilter.FormattingEnabled = true;
      cbFilter.Location = new Point(3, 6);
      cbFilter.Name = "cbFilter";
      cbFilter.Size = new Size(200, 21);
      cbFilter.TabIndex = 0;
      cbFilter.Visible = false;
      cbFilter.SelectedIndexChanged += new EventHandler(cbFilter_SelectedIndexChanged);
      // 
      // lPresences
      // 
      lPresences.AutoSize = true;
      lPresences.Location = new Point(208, 10);
      lPresences.Name = "lPresences";
      lPresences.Size = new Size(119, 13);
      lPresences.TabIndex = 1;
      lPresences.Text = "Partecipazioni minime";
      lPresences.Visible = false;
      // 
      // nudPresences
      // 
      nudPresences.Location = new Point(333, 6);
      nudPresences.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      nudPresences.Name = "nudPresences";
      nudPresences.Size = new Size(68, 22);
      nudPresences.TabIndex = 2;
      nudPresences.TextAlign = HorizontalAlignment.Center;
      nudPresences.Visible = false;
      nudPresences.ValueChanged += new EventHandler(nudPresences_ValueChanged);
      // 
      // bSearch
      // 
      bSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      bSearch.Location = new Point(866, 6);
      bSearch.Name = "bSearch";
      bSearch.Size = new Size(75, 23);
      bSearch.TabIndex = 5;
      bSearch.Text = "Cerca";
      bSearch.UseVisualStyleBackColor = true;
      bSearch.Visible = false;
      bSearch.Click += new EventHandler(bSearch_Click);
      // 
      // bExpand
      // 
      bExpand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      bExpand.Location = new Point(785, 6);
      bExpand.Name = "bExpand";
      bExpand.Size = new Size(75, 23);
      bExpand.TabIndex = 4;
      bExpand.Text = "Apri ...";
      bExpand.UseVisualStyleBackColor = true;
      bExpand.Visible = false;
      bExpand.Click += new EventHandler(bExpand_Click);
      // 
      // fStatistics
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(944, 441);
      Controls.Add(bExpand);
      Controls.Add(bSearch);
      Controls.Add(nudPresences);
      Controls.Add(lPresences);
      Controls.Add(cbFilter);
      Controls.Add(lvStatistics);
      Font = new Font("Segoe UI", 8.25F);
      Icon = (Icon)resources.GetObject("$this.Icon");
      Name = "fStatistics";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Statistiche";
      Activated += new EventHandler(fStatistics_Activated);
      Shown += new EventHandler(fStatistics_Activated);
      FormClosing += new FormClosingEventHandler(fStatistics_FormClosing);
      ((System.ComponentModel.ISupportInitialize)nudPresences).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
