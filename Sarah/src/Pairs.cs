using System;

namespace Sarah
{
    /// <summary>The four places of a pairs match.</summary>
    public enum PlayerType
    {
        Pair1Player1,
        Pair1Player2,
        Pair2Player1,
        Pair2Player2
    }

    /// <summary>
    /// The players of a match: pair 1 (the row's player and partner) against pair 2. A player's
    /// text is "LastName Name", the key Bubo's lists match on, or "Name LastName" for display.
    /// </summary>
    public class Pairs
    {
        public string sPair1LastName1 = string.Empty;
        public string sPair1Name1 = string.Empty;
        public string sPair1LastName2 = string.Empty;
        public string sPair1Name2 = string.Empty;
        public string sPair2LastName1 = string.Empty;
        public string sPair2Name1 = string.Empty;
        public string sPair2LastName2 = string.Empty;
        public string sPair2Name2 = string.Empty;
        public bool bPair1NorthSouth = true;
        public bool bPair2NorthSouth = false;

        public string Pair1Player1(bool bNameFirst = true)
        {
            return Player(sPair1LastName1, sPair1Name1, bNameFirst);
        }

        public string Pair1Player2(bool bNameFirst = true)
        {
            return Player(sPair1LastName2, sPair1Name2, bNameFirst);
        }

        public string Pair2Player1(bool bNameFirst = true)
        {
            return Player(sPair2LastName1, sPair2Name1, bNameFirst);
        }

        public string Pair2Player2(bool bNameFirst = true)
        {
            return Player(sPair2LastName2, sPair2Name2, bNameFirst);
        }

        /// <summary>
        /// Both players of pair 1 in order, so that the rows of either partner give the same
        /// text.
        /// </summary>
        public string Pair1(bool bNameFirst = true)
        {
            string[] asPlayers = { Pair1Player1(bNameFirst), Pair1Player2(bNameFirst) };
            Array.Sort(asPlayers, StringComparer.Ordinal);
            return (asPlayers[0] + " & " + asPlayers[1]).Trim(' ', '&');
        }

        private static string Player(string sLastName, string sName, bool bNameFirst)
        {
            return (bNameFirst ? (sName ?? string.Empty) + " " + sLastName : (sLastName ?? string.Empty) + " " + sName).Trim();
        }
    }
}
