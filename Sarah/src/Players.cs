/*
 * Holds the players register as a list of players, each found by last name and name, with flags
 * where bMan defaults to true.
 */
using System.Collections.Generic;

namespace Sarah
{
    /// <summary>The players register (Sarah.Players.xml).</summary>
    public class Players
    {
        public List<Player> lPlayers = new List<Player>();
    }

    public class Player
    {
        public string sLastName = string.Empty;
        public string sName = string.Empty;
        public bool bMan = true;
        public bool bHidden = false;
        public bool bDisabled = false;
    }
}
