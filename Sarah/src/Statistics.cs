using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Sarah
{
    /// <summary>The six statistics that Bubo shows.</summary>
    public enum StatisticType
    {
        General,
        CircuitsGenerals,
        CircuitsPresences,
        PlayersGenerals,
        PlayersResults,
        PlayersPresences
    }

    /// <summary>The full list behind a statistics cell that shows "...".</summary>
    public class CircuitSaveStatisticsData
    {
        public string sText = string.Empty;
        public List<string> lsList = new List<string>();
        public List<int> liList = new List<int>();
    }

    /// <summary>The figures of one circuit name over all its editions.</summary>
    public class CircuitCircuitStatistics
    {
        public bool bAtPairs;
        public bool bMultipleGames;
        public CircuitData cdCircuit;
        public int iPlayed = 0;
        public int iFirstTime = 10000;
        public int iLastTime = 0;
        public int iMatches = 0;
        public int iMinMatchPlayers = 10000;
        public int iMaxMatchPlayers = 0;
        public int iTotalPlayers = 0;
        public int iDistinctPlayers = 0;

        private readonly HashSet<string> mhsPlayers = new HashSet<string>();
        private readonly Dictionary<int, HashSet<string>> mdYearPlayers = new Dictionary<int, HashSet<string>>();
        private readonly Dictionary<string, int> mdWins = new Dictionary<string, int>();

        public CircuitCircuitStatistics(bool bAtPairs, bool bMultipleGames)
        {
            this.bAtPairs = bAtPairs;
            this.bMultipleGames = bMultipleGames;
        }

        /// <summary>One score row: counts once in the total and once per different player.</summary>
        public void AddPlayers(Pairs pPlayer)
        {
            iTotalPlayers++;
            mhsPlayers.Add(pPlayer.Pair1Player1(false));
            iDistinctPlayers = mhsPlayers.Count;
        }

        public void AddYear(Pairs pPlayer, int iYear)
        {
            if (!mdYearPlayers.ContainsKey(iYear))
            {
                mdYearPlayers.Add(iYear, new HashSet<string>());
            }
            mdYearPlayers[iYear].Add(pPlayer.Pair1Player1(false));
        }

        /// <summary>The different players of that year's edition.</summary>
        public int GetPresences(int iYear)
        {
            return mdYearPlayers.ContainsKey(iYear) ? mdYearPlayers[iYear].Count : 0;
        }

        public void AddWinner(Pairs pWinner)
        {
            string sWinner = pWinner.Pair1(false);
            mdWins[sWinner] = mdWins.ContainsKey(sWinner) ? mdWins[sWinner] + 1 : 1;
        }

        public int GetMaxWins()
        {
            return mdWins.Count == 0 ? 0 : mdWins.Values.Max();
        }

        /// <summary>
        /// The winners with that many wins, sorted; one empty name when there is none, so that
        /// the cell stays blank.
        /// </summary>
        public List<string> GetMaxWinsPlayers(int iMax)
        {
            List<string> lsPlayers = mdWins.Where(kv => kv.Value == iMax).Select(kv => kv.Key).OrderBy(s => s).ToList();
            if (lsPlayers.Count == 0)
            {
                lsPlayers.Add(string.Empty);
            }
            return lsPlayers;
        }

        /// <summary>Every different winner of the circuit's editions.</summary>
        public IEnumerable<string> GetWinners()
        {
            return mdWins.Keys;
        }
    }

    /// <summary>The figures of a player, or of a pair, in the editions of one circuit name.</summary>
    public class CircuitPlayerCircuitStatistics
    {
        public int iMatches = 0;
        public int iPresences = 0;
        public int iFirstPlaces = 0;
        public int iSecondPlaces = 0;
        public int iThirdPlaces = 0;
        public int iFirstTime = 10000;
        public int iLastTime = 0;
        public double dScore = 0;
        public double dValidScore = 0;
        public int iBestRanking = 0;
        public int iWorstRanking = 0;
        // Ranking to the List<int> of the years it was reached in.
        public Hashtable hBestRanking = new Hashtable();
        public Hashtable hWorstRanking = new Hashtable();
        // Suffix (two characters) and year, "A 2021", to the ranking of that edition.
        public Hashtable hRanking = new Hashtable();

        internal void AddYear(int iYear)
        {
            iFirstTime = Math.Min(iFirstTime, iYear);
            iLastTime = Math.Max(iLastTime, iYear);
        }

        internal void AddRanking(CircuitData cdCircuit, int iRanking, double dScore, int iYear)
        {
            AddPlace(iRanking, ref iFirstPlaces, ref iSecondPlaces, ref iThirdPlaces);
            dValidScore += dScore;
            hRanking[(cdCircuit.GetSuffix() + "  ").Substring(0, 2) + iYear] = iRanking;
            AddBestAndWorst(iRanking, iYear, ref iBestRanking, hBestRanking, ref iWorstRanking, hWorstRanking);
        }

        internal static void AddPlace(int iRanking, ref int iFirst, ref int iSecond, ref int iThird)
        {
            iFirst += iRanking == 1 ? 1 : 0;
            iSecond += iRanking == 2 ? 1 : 0;
            iThird += iRanking == 3 ? 1 : 0;
        }

        /// <summary>
        /// Keeps the best (lowest) and worst ranking reached, each with the list of what it was
        /// reached in; 0 is no ranking yet.
        /// </summary>
        internal static void AddBestAndWorst<T>(int iRanking, T tWhere, ref int iBest, Hashtable hBest, ref int iWorst, Hashtable hWorst)
        {
            if (iBest == 0 || iRanking < iBest)
            {
                iBest = iRanking;
                hBest.Clear();
            }
            if (iRanking == iBest)
            {
                AddTo(hBest, iRanking, tWhere);
            }
            if (iRanking > iWorst)
            {
                iWorst = iRanking;
                hWorst.Clear();
            }
            if (iRanking == iWorst)
            {
                AddTo(hWorst, iRanking, tWhere);
            }
        }

        private static void AddTo<T>(Hashtable ht, int iRanking, T tWhere)
        {
            if (!ht.Contains(iRanking))
            {
                ht.Add(iRanking, new List<T>());
            }
            ((List<T>)ht[iRanking]).Add(tWhere);
        }
    }

    /// <summary>
    /// The figures of a player, or of a pair, over every circuit, and per circuit name.
    /// </summary>
    public class CircuitPlayerStatistics
    {
        public Pairs pPair;
        public bool bPair = false;
        public bool bMale = true;
        public bool bMixed = false;
        public string sSuffix = string.Empty;
        public int iMatches = 0;
        public int iPresences = 0;
        public int iFirstPlaces = 0;
        public int iSecondPlaces = 0;
        public int iThirdPlaces = 0;
        public int iFirstTime = 10000;
        public int iLastTime = 0;
        public int iBestRanking = 0;
        public int iWorstRanking = 0;
        // Ranking to the List<int> of years and to the List<string> of circuits it was reached in.
        public Hashtable hBestRankingYear = new Hashtable();
        public Hashtable hBestRankingCircuit = new Hashtable();
        public Hashtable hWorstRankingYear = new Hashtable();
        public Hashtable hWorstRankingCircuit = new Hashtable();

        private readonly Hashtable mhCircuits = new Hashtable();

        /// <summary>The figures for that circuit name, or null when it never played it.</summary>
        public CircuitPlayerCircuitStatistics Circuit(string sName)
        {
            return (CircuitPlayerCircuitStatistics)mhCircuits[sName];
        }

        private CircuitPlayerCircuitStatistics GetCircuit(CircuitData cdCircuit)
        {
            if (!mhCircuits.Contains(cdCircuit.GetName()))
            {
                mhCircuits.Add(cdCircuit.GetName(), new CircuitPlayerCircuitStatistics());
            }
            return Circuit(cdCircuit.GetName());
        }

        /// <summary>One round played.</summary>
        public void AddMatches(CircuitData cdCircuit)
        {
            iMatches++;
            GetCircuit(cdCircuit).iMatches++;
        }

        public void AddYear(CircuitData cdCircuit, int iYear)
        {
            iFirstTime = Math.Min(iFirstTime, iYear);
            iLastTime = Math.Max(iLastTime, iYear);
            GetCircuit(cdCircuit).AddYear(iYear);
        }

        /// <summary>A round's score; a blank one adds nothing.</summary>
        public void AddScore(CircuitData cdCircuit, string sScore)
        {
            if (!string.IsNullOrWhiteSpace(sScore))
            {
                GetCircuit(cdCircuit).dScore += Convert.ToDouble(sScore);
            }
        }

        /// <summary>The ranking reached in an edition, with the score it was ranked on.</summary>
        public void AddRanking(CircuitData cdCircuit, int iRanking, double dScore, int iYear)
        {
            CircuitPlayerCircuitStatistics.AddPlace(iRanking, ref iFirstPlaces, ref iSecondPlaces, ref iThirdPlaces);
            // The years and the circuits follow the same best and worst.
            int iBest = iBestRanking;
            int iWorst = iWorstRanking;
            CircuitPlayerCircuitStatistics.AddBestAndWorst(iRanking, iYear, ref iBestRanking, hBestRankingYear, ref iWorstRanking, hWorstRankingYear);
            CircuitPlayerCircuitStatistics.AddBestAndWorst(iRanking, cdCircuit.GetDetailedName(), ref iBest, hBestRankingCircuit, ref iWorst, hWorstRankingCircuit);
            GetCircuit(cdCircuit).AddRanking(cdCircuit, iRanking, dScore, iYear);
        }

        /// <summary>An edition in which it is ranked.</summary>
        public void AddPresences(CircuitData cdCircuit)
        {
            iPresences++;
            GetCircuit(cdCircuit).iPresences++;
        }
    }
}
