/*
 * Builds a circuit's ranking from the scores entered for each round's games. GetEntries makes one
 * entry per player or pair, with one slot per round. CalculateScore sums the played rounds and
 * keeps only the best valid ones for the score. It then orders the entries by splitting tied
 * groups with one criterion after another: score, sub-score when enabled, and for pairs the
 * enabled tie-breaks by ascending priority. The result is kept in mlRanking, which GetScores
 * searches, so GetScores finds entries only after CalculateScore has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sarah
{
    /// <summary>The title of a circuit's ranking.</summary>
    public static class Ranking
    {
        public static string GetRanking(bool bFinal)
        {
            return bFinal ? "Classifica finale" : "Classifica provvisoria";
        }
    }

    /// <summary>One round of a ranking entry: its score, and 1 when it was played.</summary>
    public class CircuitScore
    {
        public double dScore = 0;
        public double dSubScore = 0;
        /// <summary>
        /// Used as a 0 or 1 flag; GetEntries writes a round only while this is still 0.
        /// </summary>
        public int iPlayed = 0;
        // The key of the pair met in the round (pairs circuits).
        internal string sOpponent = string.Empty;
    }

    /// <summary>A player, or a pair in a pairs circuit, in a circuit's ranking.</summary>
    public class CircuitRankingPlayer
    {
        /// <summary>
        /// Tied entries share a rank and the next rank skips past them.
        /// </summary>
        public int iRanking = 0;
        public string sLastName1 = string.Empty;
        public string sName1 = string.Empty;
        public string sLastName2 = string.Empty;
        public string sName2 = string.Empty;
        public string sPlayer1 = string.Empty;
        public string sPlayer2 = string.Empty;
        public bool bMale = true;
        public bool bMixed = false;
        /// <summary>
        /// dScore and dSubScore add up only the counted valid rounds, while dTotalScore and
        /// dAverage cover every played round.
        /// </summary>
        public double dScore = 0;
        public double dSubScore = 0;
        public double dTotalScore = 0;
        public double dAverage = 0;
        /// <summary>
        /// Holds the name of a tie-break that split the entry's group, when one did.
        /// </summary>
        public string sNotes = string.Empty;
        /// <summary>
        /// Built by GetEntries from the names, and matched against CircuitScore.sOpponent by the
        /// tie-breaks.
        /// </summary>
        internal string sKey = string.Empty;
        /// <summary>
        /// One item per round of the circuit, by round index, including rounds not played.
        /// </summary>
        internal List<CircuitScore> lScores = new List<CircuitScore>();
    }

    /// <summary>
    /// Ranks the players (or pairs) of a circuit: the best valid rounds, then the sub-scores and,
    /// in a pairs circuit, the tie-breaks that are on, by their priority.
    /// </summary>
    public class CalculateCircuitRanking
    {
        private readonly Players mcPlayers;
        private readonly Circuit mcCircuit;
        /// <summary>
        /// Filled by CalculateScore and read by GetScores and Buchholz.
        /// </summary>
        private List<CircuitRankingPlayer> mlRanking = new List<CircuitRankingPlayer>();

        public CalculateCircuitRanking(Players cPlayers, Circuit cCircuit)
        {
            mcPlayers = cPlayers;
            mcCircuit = cCircuit;
        }

        public List<CircuitRankingPlayer> CalculateScore(bool bIgnoreValidRounds)
        {
            // Each call rebuilds the entries from the circuit's games, so nothing from an earlier
            // call is reused.
            mlRanking = GetEntries();
            foreach (CircuitRankingPlayer crpEntry in mlRanking)
            {
                List<CircuitScore> lPlayed = crpEntry.lScores.Where(cs => cs.iPlayed == 1).ToList();
                crpEntry.dTotalScore = lPlayed.Sum(cs => cs.dScore);
                crpEntry.dAverage = lPlayed.Count > 0 ? crpEntry.dTotalScore / lPlayed.Count : 0;
                int iValid = mcCircuit.iCircuitValidRounds;
                // A cut happens only with a positive valid-round count smaller than the rounds
                // played. For example, played scores 5, 3, 8 and 6 with 3 valid rounds give dScore
                // 19 (8+6+5), while dTotalScore stays 22 and dAverage 5.5. Equal scores are cut by
                // the higher sub-score.
                if (!bIgnoreValidRounds && iValid > 0 && iValid < lPlayed.Count)
                {
                    lPlayed = lPlayed.OrderByDescending(cs => cs.dScore).ThenByDescending(cs => cs.dSubScore).Take(iValid).ToList();
                }
                crpEntry.dScore = lPlayed.Sum(cs => cs.dScore);
                crpEntry.dSubScore = lPlayed.Sum(cs => cs.dSubScore);
            }

            // Each criterion orders the entries that all the previous ones left equal.
            var lCriteria = new List<KeyValuePair<string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>>();
            // Score and sub-score carry no note text, so only a tie-break ever writes sNotes.
            lCriteria.Add(Criterion(null, (crp, lTied) => crp.dScore));
            if (mcCircuit.bAlsoSubScores)
            {
                lCriteria.Add(Criterion(null, (crp, lTied) => crp.dSubScore));
            }
            if (mcCircuit.bAtPairs)
            {
                var lTieBreaks = new List<Tuple<int, string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>>();
                if (mcCircuit.bHeadtoHeadMatches)
                {
                    lTieBreaks.Add(Tuple.Create<int, string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>(mcCircuit.iHeadtoHeadMatchesPriority, "Scontri diretti", HeadToHead));
                }
                if (mcCircuit.bUseBuchholz)
                {
                    lTieBreaks.Add(Tuple.Create<int, string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>(mcCircuit.iUseBuchholzPriority, "Buchholz", Buchholz));
                }
                if (mcCircuit.bCommonOpponentsScore)
                {
                    lTieBreaks.Add(Tuple.Create<int, string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>(mcCircuit.iCommonOpponentsScorePriority, "Punti contro avversari comuni", CommonOpponents));
                }
                // OrderBy is stable, so tie-breaks with equal priority keep the order
                // head-to-head, Buchholz, common opponents.
                foreach (var tTieBreak in lTieBreaks.OrderBy(t => t.Item1))
                {
                    lCriteria.Add(Criterion(tTieBreak.Item2, tTieBreak.Item3));
                }
            }

            // Starts from one group holding every entry. Each criterion splits every group into
            // sub-groups by descending value and keeps the groups in their order.
            List<List<CircuitRankingPlayer>> llGroups = new List<List<CircuitRankingPlayer>> { mlRanking };
            foreach (var kvCriterion in lCriteria)
            {
                var llSplit = new List<List<CircuitRankingPlayer>>();
                foreach (List<CircuitRankingPlayer> lGroup in llGroups)
                {
                    // The value function receives the whole current group, so head-to-head and
                    // common opponents are measured only among the entries still tied. Values are
                    // grouped by exact double equality.
                    List<IGrouping<double, CircuitRankingPlayer>> lValues = lGroup.GroupBy(crp => kvCriterion.Value(crp, lGroup)).OrderByDescending(g => g.Key).ToList();
                    // When a tie-break splits a group, every member gets its name, including
                    // members it left together. A later tie-break that splits again overwrites the
                    // note.
                    if (lValues.Count > 1 && kvCriterion.Key != null)
                    {
                        lGroup.ForEach(crp => crp.sNotes = kvCriterion.Key);
                    }
                    llSplit.AddRange(lValues.Select(g => g.ToList()));
                }
                llGroups = llSplit;
            }

            mlRanking = new List<CircuitRankingPlayer>();
            foreach (List<CircuitRankingPlayer> lGroup in llGroups)
            {
                // The rank is one plus the number of entries already placed; groups of 1, 2 and 1
                // entries get ranks 1, 2, 2 and 4.
                int iRanking = mlRanking.Count + 1;
                lGroup.ForEach(crp => crp.iRanking = iRanking);
                mlRanking.AddRange(lGroup);
            }
            return mlRanking;
        }

        /// <summary>
        /// The rounds of an entry: for a pair its two players ("LastName Name") in either order,
        /// for a single player the last name and the name.
        /// </summary>
        public List<CircuitScore> GetScores(string sPlayer1, string sPlayer2)
        {
            // Finds nothing until CalculateScore has filled mlRanking; the first match wins.
            foreach (CircuitRankingPlayer crpEntry in mlRanking)
            {
                bool bFound = mcCircuit.bAtPairs
                    ? (crpEntry.sPlayer1 == sPlayer1 && crpEntry.sPlayer2 == sPlayer2) || (crpEntry.sPlayer1 == sPlayer2 && crpEntry.sPlayer2 == sPlayer1)
                    : crpEntry.sLastName1 == sPlayer1 && crpEntry.sName1 == sPlayer2;
                if (bFound)
                {
                    return crpEntry.lScores;
                }
            }
            // When nothing matches, a new empty list is returned that belongs to no entry.
            return new List<CircuitScore>();
        }

        /// <summary>
        /// A null notes text marks a criterion whose splits leave sNotes unchanged.
        /// </summary>
        private static KeyValuePair<string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>> Criterion(string sNotes, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double> fnValue)
        {
            return new KeyValuePair<string, Func<CircuitRankingPlayer, List<CircuitRankingPlayer>, double>>(sNotes, fnValue);
        }

        // The score made in the rounds against the other entries of the tie.
        private static double HeadToHead(CircuitRankingPlayer crpEntry, List<CircuitRankingPlayer> lTied)
        {
            // Only played rounds count, and an opponent met twice adds both rounds.
            return crpEntry.lScores.Where(cs => cs.iPlayed == 1 && lTied.Any(crp => crp != crpEntry && crp.sKey == cs.sOpponent)).Sum(cs => cs.dScore);
        }

        // The final scores of every opponent met.
        private double Buchholz(CircuitRankingPlayer crpEntry, List<CircuitRankingPlayer> lTied)
        {
            // Adds the opponents' dScore, which covers only their counted valid rounds, from
            // mlRanking as rebuilt by the current CalculateScore call. An opponent met twice
            // counts twice, and a key with no entry adds 0. The tied group is not used.
            return crpEntry.lScores.Where(cs => cs.iPlayed == 1).Sum(cs => mlRanking.Where(crp => crp.sKey == cs.sOpponent).Sum(crp => crp.dScore));
        }

        // The score made against the opponents that all the tied entries met.
        private static double CommonOpponents(CircuitRankingPlayer crpEntry, List<CircuitRankingPlayer> lTied)
        {
            // Intersect yields each common opponent once. GroupBy makes no empty groups, so
            // Aggregate always has a first list; for a group of one, every opponent the entry met
            // is common.
            IEnumerable<string> lCommon = lTied.Select(crp => crp.lScores.Where(cs => cs.iPlayed == 1).Select(cs => cs.sOpponent)).Aggregate((l1, l2) => l1.Intersect(l2)).ToList();
            // A common opponent that this entry met twice adds both rounds.
            return crpEntry.lScores.Where(cs => cs.iPlayed == 1 && lCommon.Contains(cs.sOpponent)).Sum(cs => cs.dScore);
        }

        /// <summary>One entry per player (per pair in a pairs circuit) with a score in any round.</summary>
        private List<CircuitRankingPlayer> GetEntries()
        {
            var lEntries = new List<CircuitRankingPlayer>();
            // Every entry gets iRounds slots, so lScores[iRound] lines up with
            // lCircuitGames[iRound].
            int iRounds = mcCircuit.lCircuitGames.Count;
            for (int iRound = 0; iRound < iRounds; iRound++)
            {
                foreach (CircuitGameScore cgsScore in mcCircuit.lCircuitGames[iRound].lCircuitGameScore)
                {
                    // A row with a blank score counts as not played and creates no entry.
                    if (string.IsNullOrWhiteSpace(cgsScore.sScore))
                    {
                        continue;
                    }
                    // The entry's second player joins only in a pairs circuit, while the opponent
                    // always takes both names from the row.
                    Pairs pPairs = new Pairs { sPair1LastName1 = cgsScore.sLastName1, sPair1Name1 = cgsScore.sName1 };
                    Pairs pOpponents = new Pairs { sPair1LastName1 = cgsScore.sOpponentLastName1, sPair1Name1 = cgsScore.sOpponentName1, sPair1LastName2 = cgsScore.sOpponentLastName2, sPair1Name2 = cgsScore.sOpponentName2 };
                    if (mcCircuit.bAtPairs)
                    {
                        pPairs.sPair1LastName2 = cgsScore.sLastName2;
                        pPairs.sPair1Name2 = cgsScore.sName2;
                    }
                    // Rows whose names give the same key share one entry across all rounds.
                    string sKey = pPairs.Pair1(false);
                    CircuitRankingPlayer crpEntry = lEntries.Find(crp => crp.sKey == sKey);
                    if (crpEntry == null)
                    {
                        crpEntry = NewEntry(pPairs, sKey, iRounds);
                        lEntries.Add(crpEntry);
                    }
                    CircuitScore csRound = crpEntry.lScores[iRound];
                    // Both partners' rows hold the pair's score: the round counts once.
                    if (csRound.iPlayed == 0)
                    {
                        csRound.iPlayed = 1;
                        csRound.dScore = Convert.ToDouble(cgsScore.sScore);
                        csRound.dSubScore = string.IsNullOrWhiteSpace(cgsScore.sSubScore) ? 0 : Convert.ToDouble(cgsScore.sSubScore);
                        // Built by the same Pair1(false) call as the entries' keys, so the
                        // tie-breaks can match it against sKey.
                        csRound.sOpponent = pOpponents.Pair1(false);
                    }
                }
            }
            return lEntries;
        }

        private CircuitRankingPlayer NewEntry(Pairs pPairs, string sKey, int iRounds)
        {
            var crpEntry = new CircuitRankingPlayer
            {
                sKey = sKey,
                sLastName1 = pPairs.sPair1LastName1,
                sName1 = pPairs.sPair1Name1,
                sLastName2 = pPairs.sPair1LastName2,
                sName2 = pPairs.sPair1Name2,
                sPlayer1 = pPairs.Pair1Player1(false),
                sPlayer2 = pPairs.Pair1Player2(false)
            };
            // In singles bMale is the player's own value and bMixed stays false.
            bool bMale1 = IsMan(crpEntry.sLastName1, crpEntry.sName1);
            crpEntry.bMale = bMale1;
            if (mcCircuit.bAtPairs)
            {
                bool bMale2 = IsMan(crpEntry.sLastName2, crpEntry.sName2);
                // A pair is male only when both players are men, and mixed when they differ; two
                // women give false for both.
                crpEntry.bMale = bMale1 && bMale2;
                crpEntry.bMixed = bMale1 != bMale2;
            }
            for (int i = 0; i < iRounds; i++)
            {
                crpEntry.lScores.Add(new CircuitScore());
            }
            return crpEntry;
        }

        // A player missing from the register counts as a man.
        private bool IsMan(string sLastName, string sName)
        {
            // With no register every player counts as a man; otherwise the first player with the
            // same last name and name decides.
            Player pPlayer = mcPlayers == null ? null : mcPlayers.lPlayers.Find(p => p.sLastName == sLastName && p.sName == sName);
            return pPlayer == null || pPlayer.bMan;
        }
    }
}
