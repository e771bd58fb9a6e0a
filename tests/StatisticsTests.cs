/*
 * Builds circuit and player statistics from circuits made in memory, passing them through Feed the
 * way fStatistics does, and checks the resulting counts, presences, wins and best and worst
 * rankings. Both Hashtables are shared by every Feed call within a test. Circuits and players with
 * the same name therefore accumulate across files. xUnit creates a new instance for each test, so
 * the tables start empty every time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sarah;
using Xunit;

namespace Tests
{
    public class StatisticsTests
    {
        /// <summary>
        /// Circuit statistics are keyed by CircuitData.GetName, which the test expects to give
        /// "King" for both King.A files.
        /// </summary>
        private readonly Hashtable mhCircuits = new Hashtable();
        /// <summary>
        /// Player statistics are keyed by Pair1Player1(false) and pair statistics by Pair1(false),
        /// such as "Rossi N" and "Rossi N &amp; Verdi N".
        /// </summary>
        private readonly Hashtable mhPlayers = new Hashtable();

        private static CircuitGame Round(params string[] asRows)
        {
            var cGame = new CircuitGame();
            foreach (string sRow in asRows)
            {
                string[] asParts = sRow.Split(' ');
                // The score is always the last field; three fields mean a partner's last name sits
                // in the middle.
                var cgs = new CircuitGameScore { sLastName1 = asParts[0], sName1 = "N", sScore = asParts[asParts.Length - 1] };
                if (asParts.Length == 3)
                {
                    cgs.sLastName2 = asParts[1];
                    cgs.sName2 = "N";
                }
                cGame.lCircuitGameScore.Add(cgs);
            }
            return cGame;
        }

        // Feeds one circuit file as fStatistics reads it: every score row, then the ranking.
        private void Feed(string sFilename, Circuit cCircuit)
        {
            var cdData = new CircuitData(sFilename);
            // The first file of a circuit creates its entry, and later files with the same name
            // add to it.
            var ccsData = (CircuitCircuitStatistics)mhCircuits[cdData.GetName()];
            if (ccsData == null)
            {
                ccsData = new CircuitCircuitStatistics(cCircuit.bAtPairs, cCircuit.bMultipleGames) { cdCircuit = cdData };
                mhCircuits.Add(cdData.GetName(), ccsData);
            }
            // iPlayed counts files (editions), while iMatches below counts rounds.
            ccsData.iPlayed++;
            foreach (CircuitGame cgGame in cCircuit.lCircuitGames)
            {
                ccsData.iMatches++;
                // Records pairs already counted in this round, so a pair entry gets one match and
                // one score per round even though both partners have a row.
                var hPairs = new Hashtable();
                foreach (CircuitGameScore cgs in cgGame.lCircuitGameScore)
                {
                    var pData = new Pairs { sPair1LastName1 = cgs.sLastName1, sPair1Name1 = cgs.sName1, sPair1LastName2 = cgs.sLastName2, sPair1Name2 = cgs.sName2 };
                    ccsData.AddPlayers(pData);
                    var cpsPlayer = (CircuitPlayerStatistics)mhPlayers[pData.Pair1Player1(false)];
                    if (cpsPlayer == null)
                    {
                        cpsPlayer = new CircuitPlayerStatistics { pPair = pData };
                        mhPlayers.Add(pData.Pair1Player1(false), cpsPlayer);
                    }
                    cpsPlayer.AddMatches(cdData);
                    cpsPlayer.AddYear(cdData, cCircuit.iYear);
                    cpsPlayer.AddScore(cdData, cgs.sScore);
                    ccsData.AddYear(pData, cCircuit.iYear);
                    if (cCircuit.bAtPairs && !hPairs.Contains(pData.Pair1(false)))
                    {
                        hPairs.Add(pData.Pair1(false), string.Empty);
                        var cpsPair = (CircuitPlayerStatistics)mhPlayers[pData.Pair1(false)];
                        if (cpsPair == null)
                        {
                            cpsPair = new CircuitPlayerStatistics { pPair = pData, bPair = true };
                            mhPlayers.Add(pData.Pair1(false), cpsPair);
                        }
                        cpsPair.AddMatches(cdData);
                        cpsPair.AddYear(cdData, cCircuit.iYear);
                        cpsPair.AddScore(cdData, cgs.sScore);
                    }
                }
            }
            // The ranking is computed once per file. Every player and pair entry gathered so far,
            // from any circuit, is then looked up in it by full name.
            List<CircuitRankingPlayer> lrpScores = new CalculateCircuitRanking(new Players(), cCircuit).CalculateScore(false);
            foreach (CircuitPlayerStatistics cps in mhPlayers.Values)
            {
                // A player matches when named as either partner; a pair entry also needs its
                // second partner in the same row. Entries absent from this ranking get neither a
                // ranking nor a presence.
                CircuitRankingPlayer crp = lrpScores.FirstOrDefault(r => (r.sPlayer1 == cps.pPair.Pair1Player1(false) || r.sPlayer2 == cps.pPair.Pair1Player1(false))
                    && (!cps.bPair || r.sPlayer1 == cps.pPair.Pair1Player2(false) || r.sPlayer2 == cps.pPair.Pair1Player2(false)));
                if (crp != null)
                {
                    cps.AddRanking(cdData, crp.iRanking, crp.dScore, cCircuit.iYear);
                    cps.AddPresences(cdData);
                }
            }
            // Only the first ranking row is recorded as winner, so in a shared first place the row
            // listed first takes the win.
            ccsData.AddWinner(new Pairs { sPair1LastName1 = lrpScores[0].sLastName1, sPair1Name1 = lrpScores[0].sName1, sPair1LastName2 = lrpScores[0].sLastName2, sPair1Name2 = lrpScores[0].sName2 });
        }

        [Fact]
        public void TwoSinglesEditionsAndAPairsCircuit()
        {
            var c2023 = new Circuit { iYear = 2023 };
            c2023.lCircuitGames.Add(Round("Rossi 5", "Verdi 3", "Bianchi 1"));
            c2023.lCircuitGames.Add(Round("Rossi 2", "Verdi 4"));
            var c2024 = new Circuit { iYear = 2024 };
            c2024.lCircuitGames.Add(Round("Verdi 9", "Rossi 1"));
            var cPairs = new Circuit { iYear = 2024, bAtPairs = true };
            cPairs.lCircuitGames.Add(Round("Rossi Verdi 4", "Verdi Rossi 4", "Neri Gialli 2", "Gialli Neri 2"));

            Feed("King.A.2023.xml", c2023);
            Feed("King.A.2024.xml", c2024);
            Feed("Coppie.2024.xml", cPairs);

            var ccsKing = (CircuitCircuitStatistics)mhCircuits["King"];
            Assert.Equal(2, ccsKing.iPlayed);
            Assert.Equal(3, ccsKing.iMatches);
            // The two King files have 7 rows: 3+2 in 2023 and 2 in 2024.
            Assert.Equal(7, ccsKing.iTotalPlayers);
            Assert.Equal(3, ccsKing.iDistinctPlayers);
            Assert.Equal(3, ccsKing.GetPresences(2023));
            Assert.Equal(2, ccsKing.GetPresences(2024));
            Assert.Equal(0, ccsKing.GetPresences(2022));
            // Rossi won 2023 (7 to 7, shared), Verdi won 2024: one win each.
            Assert.Equal(1, ccsKing.GetMaxWins());
            Assert.Equal(new[] { "Rossi N", "Verdi N" }, ccsKing.GetMaxWinsPlayers(1));
            Assert.Equal(new[] { "Rossi N", "Verdi N" }, ccsKing.GetWinners().OrderBy(s => s));
            var ccsPairs = (CircuitCircuitStatistics)mhCircuits["Coppie"];
            Assert.Equal(new[] { "Rossi N & Verdi N" }, ccsPairs.GetMaxWinsPlayers(1));

            var cpsRossi = (CircuitPlayerStatistics)mhPlayers["Rossi N"];
            // Rossi has two rows in King 2023, one in King 2024 and one in the pairs circuit,
            // giving 4 matches over 3 presences.
            Assert.Equal(4, cpsRossi.iMatches);
            Assert.Equal(3, cpsRossi.iPresences);
            // Rossi is first in King 2023 (shared) and, with Verdi, in Coppie 2024, and second in
            // King 2024.
            Assert.Equal(2, cpsRossi.iFirstPlaces);
            Assert.Equal(1, cpsRossi.iSecondPlaces);
            Assert.Equal(1, cpsRossi.iBestRanking);
            Assert.Equal(new List<int> { 2023, 2024 }, cpsRossi.hBestRankingYear[1]);
            // The labels keep the edition part of the file name, "King A", while the circuit key
            // is only "King".
            Assert.Equal(new List<string> { "King A", "Coppie" }, cpsRossi.hBestRankingCircuit[1]);
            Assert.Equal(2, cpsRossi.iWorstRanking);
            Assert.Equal(new List<int> { 2024 }, cpsRossi.hWorstRankingYear[2]);
            Assert.Equal(new List<string> { "King A" }, cpsRossi.hWorstRankingCircuit[2]);

            CircuitPlayerCircuitStatistics cplKing = cpsRossi.Circuit("King");
            Assert.Equal(3, cplKing.iMatches);
            // The score is 5+2 in 2023 plus 1 in 2024, and the valid score equals the total here.
            Assert.Equal(8, cplKing.dScore);
            Assert.Equal(8, cplKing.dValidScore);
            Assert.Equal(2023, cplKing.iFirstTime);
            Assert.Equal(2024, cplKing.iLastTime);
            // Rankings for each edition are keyed by edition label and year.
            Assert.Equal(1, cplKing.hRanking["A 2023"]);
            Assert.Equal(2, cplKing.hRanking["A 2024"]);
            Assert.Equal(new List<int> { 2023 }, cplKing.hBestRanking[1]);
            Assert.Equal(new List<int> { 2024 }, cplKing.hWorstRanking[2]);
            Assert.Null(cpsRossi.Circuit("Altro"));

            var cpsPair = (CircuitPlayerStatistics)mhPlayers["Rossi N & Verdi N"];
            Assert.Equal(1, cpsPair.iMatches);
            // The file without an edition part gives a key made of two spaces and the year.
            Assert.Equal(1, cpsPair.Circuit("Coppie").hRanking["  2024"]);
            // The round's score of 4 is taken once.
            Assert.Equal(4, cpsPair.Circuit("Coppie").dScore);
        }
    }
}
