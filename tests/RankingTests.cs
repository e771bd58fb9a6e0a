/*
 * Checks CalculateCircuitRanking on circuits built in memory from short text rows. It covers
 * singles totals over the best valid rounds with shared positions, pairs merged from both
 * partners' rows, sub-scores as a tie-break, and three configurable tie-breaks with their
 * priorities and notes. Rankings are compared as one string of position plus last names, so a
 * shared position shows as a repeated number. A new CalculateCircuitRanking is built after every
 * change to the circuit's settings.
 */
using System.Collections.Generic;
using System.Linq;
using Sarah;
using Xunit;

namespace Tests
{
    public class RankingTests
    {
        // A round from rows "LastName Score [SubScore]" (singles) or pairs rows
        // "Player Partner Opponent1 Opponent2 Score [SubScore]"; names here are last names only.
        private static CircuitGame Round(params string[] asRows)
        {
            var cGame = new CircuitGame { sName = "Burraco" };
            foreach (string sRow in asRows)
            {
                // Splitting on single spaces keeps empty fields. "Neri  " gives "Neri", "" and "",
                // so that row has an empty score and an empty sub-score.
                string[] asParts = sRow.Split(' ');
                var cgsScore = new CircuitGameScore { sLastName1 = asParts[0], sName1 = "N" };
                int iScore = 1;
                // Five or more fields mark a pairs row and move the score from field 1 to field 4.
                // A singles row with a sub-score has only three fields.
                if (asParts.Length >= 5)
                {
                    cgsScore.sLastName2 = asParts[1];
                    cgsScore.sName2 = "N";
                    cgsScore.sOpponentLastName1 = asParts[2];
                    cgsScore.sOpponentName1 = "N";
                    cgsScore.sOpponentLastName2 = asParts[3];
                    cgsScore.sOpponentName2 = "N";
                    iScore = 4;
                }
                cgsScore.sScore = asParts[iScore];
                // A missing sub-score becomes a single space, not null or empty.
                cgsScore.sSubScore = asParts.Length > iScore + 1 ? asParts[iScore + 1] : " ";
                cGame.lCircuitGameScore.Add(cgsScore);
            }
            return cGame;
        }

        // Both partners' rows of a match between pair A-B and pair C-D.
        private static string[] Match(string sA, string sB, string sC, string sD, int iScoreAB, int iScoreCD)
        {
            // Each partner gets a row with partner and opponent order swapped, and both rows carry
            // the pair's score, so one match yields four rows.
            return new[]
            {
                sA + " " + sB + " " + sC + " " + sD + " " + iScoreAB, sB + " " + sA + " " + sD + " " + sC + " " + iScoreAB,
                sC + " " + sD + " " + sA + " " + sB + " " + iScoreCD, sD + " " + sC + " " + sB + " " + sA + " " + iScoreCD
            };
        }

        private static string Order(List<CircuitRankingPlayer> lRanking)
        {
            // Singles entries have no second last name, so they read as position plus one name,
            // e.g. "1Rossi"; pairs read like "2AB".
            return string.Join(",", lRanking.Select(crp => crp.iRanking + crp.sLastName1 + crp.sLastName2));
        }

        private static Players Register()
        {
            // Only Bianchi is registered, as a woman, and the assertions expect unregistered
            // players to come out male.
            var cPlayers = new Players();
            cPlayers.lPlayers.Add(new Player { sLastName = "Bianchi", sName = "N", bMan = false });
            return cPlayers;
        }

        [Fact]
        public void SinglesCountTheBestValidRoundsAndShareAPosition()
        {
            var cCircuit = new Circuit { iCircuitValidRounds = 2 };
            cCircuit.lCircuitGames.Add(Round("Rossi 10", "Bianchi 8", "Verdi 2"));
            cCircuit.lCircuitGames.Add(Round("Rossi 1", "Bianchi 3", "Verdi 9"));
            cCircuit.lCircuitGames.Add(Round("Rossi 2", "Bianchi 0", "Verdi 3", "Neri  "));
            var cRanking = new CalculateCircuitRanking(Register(), cCircuit);

            List<CircuitRankingPlayer> lRanking = cRanking.CalculateScore(false);
            // With two valid rounds, Rossi has 10+2=12, Verdi 9+3=12 and Bianchi 8+3=11. The tie
            // shares first place, so Bianchi is third rather than second. Neri, whose score is
            // empty, gets no entry.
            Assert.Equal("1Rossi,1Verdi,3Bianchi", Order(lRanking));
            Assert.Equal(12, lRanking[0].dScore);
            // dTotalScore counts all three rounds (10+1+2=13), and dAverage divides that total by
            // 3.
            Assert.Equal(13, lRanking[0].dTotalScore);
            Assert.Equal(13.0 / 3, lRanking[0].dAverage, 6);
            Assert.False(lRanking[2].bMale);
            Assert.True(lRanking[0].bMale);
            Assert.Equal("Rossi N", lRanking[0].sPlayer1);
            Assert.Equal(string.Empty, lRanking[0].sPlayer2);

            // GetScores gives one entry per round, in round order, with iPlayed 1 even for the
            // round scored 0.
            Assert.Equal(new[] { 8.0, 3, 0 }, cRanking.GetScores("Bianchi", "N").Select(cs => cs.dScore));
            Assert.Equal(new[] { 1, 1, 1 }, cRanking.GetScores("Bianchi", "N").Select(cs => cs.iPlayed));

            // With true the shared place is gone: Verdi, with a total of 14 against Rossi's 13,
            // comes first.
            Assert.Equal("1Verdi,2Rossi,3Bianchi", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(true)));
        }

        [Fact]
        public void PairsAreOneEntryFromBothPartnersRows()
        {
            var cCircuit = new Circuit { bAtPairs = true };
            // In round one, Rossi-Bianchi beat Verdi-Neri 3 to 1. Round two has a single row whose
            // opponents have no rows of their own, and the count of two expects no entry for them.
            cCircuit.lCircuitGames.Add(Round(Match("Rossi", "Bianchi", "Verdi", "Neri", 3, 1)));
            cCircuit.lCircuitGames.Add(Round("Verdi Neri Gialli Blu 2"));
            var cRanking = new CalculateCircuitRanking(Register(), cCircuit);

            List<CircuitRankingPlayer> lRanking = cRanking.CalculateScore(false);
            Assert.Equal(2, lRanking.Count);
            Assert.Equal(3, lRanking[0].dScore);
            // Bianchi is registered as a woman and Rossi is not, so the pair counts as mixed and
            // not male.
            Assert.True(lRanking[0].bMixed);
            Assert.False(lRanking[0].bMale);
            Assert.True(lRanking[1].bMale);
            // The names are passed in the reverse of the row order (Verdi comes first in the
            // rows), and both rounds still count as played.
            Assert.Equal(new[] { 1, 1 }, cRanking.GetScores("Neri N", "Verdi N").Select(cs => cs.iPlayed));
            // The partners are again swapped; Rossi-Bianchi played round one only.
            Assert.Equal(new[] { 1, 0 }, cRanking.GetScores(lRanking[0].sPlayer2, lRanking[0].sPlayer1).Select(cs => cs.iPlayed));
        }

        [Fact]
        public void SubScoresBreakATieOnlyWhenTheCircuitUsesThem()
        {
            var cCircuit = new Circuit { bAlsoSubScores = true };
            // Both score 5; with sub-scores on, 40 beats -20.
            cCircuit.lCircuitGames.Add(Round("Rossi 5 -20", "Verdi 5 40"));
            Assert.Equal("1Verdi,2Rossi", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false)));

            cCircuit.bAlsoSubScores = false;
            // Without sub-scores the 5-to-5 tie stands and first place is shared.
            Assert.Equal("1Rossi,1Verdi", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false)));
        }

        // Pairs AB and CD end level on 4; AB beat CD head to head, while CD met the stronger
        // opponents (Buchholz: 13 against 6) and scored more against their one common opponent EF.
        private static Circuit TiedPairs()
        {
            var cCircuit = new Circuit { bAtPairs = true };
            // Totals over the three rounds: GH 1+6=7, AB 3+1+0=4, CD 0+1+3=4, EF 2+0+0=2, IJ 0.
            cCircuit.lCircuitGames.Add(Round(Match("A", "B", "C", "D", 3, 0).Concat(Match("E", "F", "G", "H", 2, 1)).ToArray()));
            cCircuit.lCircuitGames.Add(Round(Match("A", "B", "E", "F", 1, 0).Concat(Match("C", "D", "G", "H", 1, 6)).ToArray()));
            cCircuit.lCircuitGames.Add(Round(Match("C", "D", "E", "F", 3, 0).Concat(Match("A", "B", "I", "J", 0, 0)).ToArray()));
            return cCircuit;
        }

        [Fact]
        public void EachTieBreakSetsTheTiedPairsApartAndSaysWhy()
        {
            Circuit cCircuit = TiedPairs();
            // With no tie-break enabled, AB and CD share second place and EF is fourth.
            Assert.Equal("1GH,2AB,2CD,4EF,5IJ", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false)));

            cCircuit.bHeadtoHeadMatches = true;
            cCircuit.iHeadtoHeadMatchesPriority = 1;
            List<CircuitRankingPlayer> lRanking = new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false);
            Assert.Equal("1GH,2AB,3CD,4EF,5IJ", Order(lRanking));
            // The note on the pair placed by the tie-break names the rule. GH, ahead on points
            // alone, has an empty note.
            Assert.Equal("Scontri diretti", lRanking[1].sNotes);
            Assert.Equal(string.Empty, lRanking[0].sNotes);

            cCircuit.bHeadtoHeadMatches = false;
            cCircuit.bUseBuchholz = true;
            cCircuit.iUseBuchholzPriority = 1;
            lRanking = new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false);
            // A Buchholz of 13 against 6 puts CD ahead despite losing to AB head to head.
            Assert.Equal("1GH,2CD,3AB,4EF,5IJ", Order(lRanking));
            Assert.Equal("Buchholz", lRanking[1].sNotes);

            cCircuit.bUseBuchholz = false;
            cCircuit.bCommonOpponentsScore = true;
            cCircuit.iCommonOpponentsScorePriority = 1;
            lRanking = new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false);
            // CD scored 3 against their common opponent EF, AB only 1.
            Assert.Equal("1GH,2CD,3AB,4EF,5IJ", Order(lRanking));
            Assert.Equal("Punti contro avversari comuni", lRanking[1].sNotes);

            // Head to head first, then Buchholz: head to head decides.
            cCircuit.bCommonOpponentsScore = false;
            cCircuit.bHeadtoHeadMatches = true;
            cCircuit.iHeadtoHeadMatchesPriority = 1;
            cCircuit.bUseBuchholz = true;
            cCircuit.iUseBuchholzPriority = 2;
            Assert.Equal("1GH,2AB,3CD,4EF,5IJ", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false)));
            // With the priorities swapped Buchholz decides, so the rule with the lower number is
            // applied first.
            cCircuit.iHeadtoHeadMatchesPriority = 2;
            cCircuit.iUseBuchholzPriority = 1;
            Assert.Equal("1GH,2CD,3AB,4EF,5IJ", Order(new CalculateCircuitRanking(Register(), cCircuit).CalculateScore(false)));
        }
    }
}
