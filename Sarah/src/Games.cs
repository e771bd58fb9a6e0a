using System.Collections.Generic;

namespace Sarah
{
    /// <summary>The games register (Sarah.Games.xml).</summary>
    public class Games
    {
        public List<Game> lGames = new List<Game>();
    }

    /// <summary>A game and its branch, one of the resources KoH, KoD, KoC and KoS.</summary>
    public class Game
    {
        public string sName = string.Empty;
        public string sBranch = string.Empty;
    }

    /// <summary>The games renamed in the games register, so circuits can follow the new names.</summary>
    public class ModifiedGames
    {
        public List<ModifiedGame> lModifiedGames = new List<ModifiedGame>();
    }

    public class ModifiedGame
    {
        public string sOldName = string.Empty;
        public string sName = string.Empty;
    }
}
