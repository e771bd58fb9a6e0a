using System.Collections.Generic;

namespace Sarah
{
    /// <summary>A circuit of one season: its options and its rounds with their scores.</summary>
    public class Circuit
    {
        public int iYear = 0;
        public int iStartYear = 0;
        public string sDescription = string.Empty;
        public string sStatus = string.Empty;
        public int iCircuitTotalRounds = 0;
        public int iCircuitValidRounds = 0;
        public bool bMultipleGames = false;
        public bool bAtPairs = false;
        public bool bAlsoSubScores = false;
        public bool bTwoParts = false;
        public bool bTwoPartsWinner = false;
        public bool bHeadtoHeadMatches = false;
        public bool bUseBuchholz = false;
        public bool bCommonOpponentsScore = false;
        public int iHeadtoHeadMatchesPriority = 0;
        public int iUseBuchholzPriority = 0;
        public int iCommonOpponentsScorePriority = 0;
        public List<CircuitGame> lCircuitGames = new List<CircuitGame>();

        /// <summary>Makes this a new empty circuit.</summary>
        public void Clear()
        {
            Circuit cEmpty = new Circuit();
            foreach (System.Reflection.FieldInfo fi in typeof(Circuit).GetFields())
            {
                fi.SetValue(this, fi.GetValue(cEmpty));
            }
        }
    }

    /// <summary>A round: the game played and one score row per player.</summary>
    public class CircuitGame
    {
        public string sName = string.Empty;
        public List<CircuitGameScore> lCircuitGameScore = new List<CircuitGameScore>();
    }

    /// <summary>
    /// One player's score in a round; in a pairs circuit also the partner and the two opponents.
    /// A blank score is the text " ".
    /// </summary>
    public class CircuitGameScore
    {
        public string sLastName1 = string.Empty;
        public string sName1 = string.Empty;
        public string sLastName2 = string.Empty;
        public string sName2 = string.Empty;
        public string sOpponentLastName1 = string.Empty;
        public string sOpponentName1 = string.Empty;
        public string sOpponentLastName2 = string.Empty;
        public string sOpponentName2 = string.Empty;
        public string sScore = " ";
        public string sSubScore = " ";
        public bool bNorthSouth = true;
    }
}
