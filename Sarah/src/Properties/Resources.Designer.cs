//------------------------------------------------------------------------------
// Strongly typed access to the strings of Resources.resx, in the form Visual Studio generates.
//------------------------------------------------------------------------------

namespace Sarah.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Sarah.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Absentees
        {
            get { return ResourceManager.GetString("Absentees", resourceCulture); }
        }

        public static string Attendees
        {
            get { return ResourceManager.GetString("Attendees", resourceCulture); }
        }

        public static string Average
        {
            get { return ResourceManager.GetString("Average", resourceCulture); }
        }

        public static string Close
        {
            get { return ResourceManager.GetString("Close", resourceCulture); }
        }

        public static string HallOfFame
        {
            get { return ResourceManager.GetString("HallOfFame", resourceCulture); }
        }

        public static string KingOfClubs
        {
            get { return ResourceManager.GetString("KingOfClubs", resourceCulture); }
        }

        public static string KingOfDiamonds
        {
            get { return ResourceManager.GetString("KingOfDiamonds", resourceCulture); }
        }

        public static string KingOfHearts
        {
            get { return ResourceManager.GetString("KingOfHearts", resourceCulture); }
        }

        public static string KingOfSpades
        {
            get { return ResourceManager.GetString("KingOfSpades", resourceCulture); }
        }

        public static string KoC
        {
            get { return ResourceManager.GetString("KoC", resourceCulture); }
        }

        public static string KoD
        {
            get { return ResourceManager.GetString("KoD", resourceCulture); }
        }

        public static string KoH
        {
            get { return ResourceManager.GetString("KoH", resourceCulture); }
        }

        public static string KoS
        {
            get { return ResourceManager.GetString("KoS", resourceCulture); }
        }

        public static string Mail
        {
            get { return ResourceManager.GetString("Mail", resourceCulture); }
        }

        public static string MsgDeleteGame
        {
            get { return ResourceManager.GetString("MsgDeleteGame", resourceCulture); }
        }

        public static string MsgError
        {
            get { return ResourceManager.GetString("MsgError", resourceCulture); }
        }

        public static string MsgInformation
        {
            get { return ResourceManager.GetString("MsgInformation", resourceCulture); }
        }

        public static string MsgQuitEditing
        {
            get { return ResourceManager.GetString("MsgQuitEditing", resourceCulture); }
        }

        public static string MsgUpdateFound
        {
            get { return ResourceManager.GetString("MsgUpdateFound", resourceCulture); }
        }

        public static string MsgWarning
        {
            get { return ResourceManager.GetString("MsgWarning", resourceCulture); }
        }

        public static string NotAssigned
        {
            get { return ResourceManager.GetString("NotAssigned", resourceCulture); }
        }

        public static string Notes
        {
            get { return ResourceManager.GetString("Notes", resourceCulture); }
        }

        public static string Open
        {
            get { return ResourceManager.GetString("Open", resourceCulture); }
        }

        public static string PlayersFollowing
        {
            get { return ResourceManager.GetString("PlayersFollowing", resourceCulture); }
        }

        public static string PlayersMail
        {
            get { return ResourceManager.GetString("PlayersMail", resourceCulture); }
        }

        public static string Rankings
        {
            get { return ResourceManager.GetString("Rankings", resourceCulture); }
        }

        public static string Results
        {
            get { return ResourceManager.GetString("Results", resourceCulture); }
        }

        public static string ScoreOf
        {
            get { return ResourceManager.GetString("ScoreOf", resourceCulture); }
        }

        public static string Statistics
        {
            get { return ResourceManager.GetString("Statistics", resourceCulture); }
        }

        public static string StatusEnded
        {
            get { return ResourceManager.GetString("StatusEnded", resourceCulture); }
        }

        public static string StatusToPlay
        {
            get { return ResourceManager.GetString("StatusToPlay", resourceCulture); }
        }

        public static string Telegram
        {
            get { return ResourceManager.GetString("Telegram", resourceCulture); }
        }

        public static string TotalScore
        {
            get { return ResourceManager.GetString("TotalScore", resourceCulture); }
        }

        public static string YearError
        {
            get { return ResourceManager.GetString("YearError", resourceCulture); }
        }
    }
}
