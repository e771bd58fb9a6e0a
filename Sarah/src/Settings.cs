using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// The program's settings, kept as XML in the Files folder. The website account is stored
    /// encrypted (ProtectionManager) and is plain text in memory.
    /// </summary>
    public class Settings
    {
        // Mail
        public string sMailSMTPHost = string.Empty;
        public int iMailSMTPPort = 0;
        public string sMailSMTPAccount = string.Empty;
        public string sMailSMTPPassword = string.Empty;
        public string sMailFromSMTPAddress = string.Empty;
        public string sMailToSMTPAddress = string.Empty;
        public string sMailSignature = string.Empty;
        public bool bMailHTML = false;
        public bool bShowGenericMail = false;

        // Website account
        public string sWebsiteUsername = string.Empty;
        public string sWebsitePassword = string.Empty;

        // Program updates and news
        public bool bCheckProgramUpdates = false;
        public bool bShowNews = false;
        public int iNewsUpdatingTime = 0;

        // Display
        public bool bGGAShowAsDetails = false;
        public bool bResultsShowAsDetails = false;
        public bool bQuickResult = false;
        public bool bHighlightPlayersSameBranch = false;

        // Statistics
        public bool bSumBranchInGameStatistics = false;
        public bool bAlsoNoteEndedGGAInGameStatistics = false;
        public bool bSaveStatisticFiltersValue = false;

        public CircuitsSettings cCircuitsSettings = new CircuitsSettings();
        public StatisticFilters cStatisticFilters = new StatisticFilters();
    }

    /// <summary>The circuit shown when the program last closed.</summary>
    public class CircuitsSettings
    {
        public int iLastCircuitYear = 0;
        public string sLastCircuitName = string.Empty;
        public string sLastCircuitSuffix = string.Empty;
    }

    /// <summary>
    /// The sort columns, orders and filters of the statistics, kept between runs. They start as
    /// the sorts that fStatistics uses when the sort is not kept.
    /// </summary>
    public class StatisticFilters
    {
        public int iCircuitsGeneralsColumn = 0;
        public SortOrder soCircuitsGeneralsOrder = SortOrder.Ascending;
        public int iCircuitsPresencesColumn = 0;
        public SortOrder soCircuitsPresencesOrder = SortOrder.Ascending;
        public int iPlayersGeneralsColumn = 3;
        public SortOrder soPlayersGeneralsOrder = SortOrder.Descending;
        public int iPlayersGeneralsFilter = 0;
        public int iPlayersGeneralsPresences = 0;
        public int iPlayersResultsColumn = 0;
        public SortOrder soPlayersResultsOrder = SortOrder.Ascending;
        public int iPlayersResultsFilter = 0;
        public int iPlayersPresencesColumn = 0;
        public SortOrder soPlayersPresencesOrder = SortOrder.Ascending;
        public string sPlayerLastName = string.Empty;
        public string sPlayerName = string.Empty;
    }
}
