//------------------------------------------------------------------------------
// Strongly typed access to the strings of Resources.resx, in the form Visual Studio generates.
//------------------------------------------------------------------------------

namespace Bubo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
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
                    resourceMan = new global::System.Resources.ResourceManager("Bubo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AboutText
        {
            get { return ResourceManager.GetString("AboutText", resourceCulture); }
        }

        internal static string AllCircuits
        {
            get { return ResourceManager.GetString("AllCircuits", resourceCulture); }
        }

        internal static string Circuit
        {
            get { return ResourceManager.GetString("Circuit", resourceCulture); }
        }

        internal static string Circuits
        {
            get { return ResourceManager.GetString("Circuits", resourceCulture); }
        }

        internal static string King
        {
            get { return ResourceManager.GetString("King", resourceCulture); }
        }

        internal static string MsgCircuitAlreadyPresent
        {
            get { return ResourceManager.GetString("MsgCircuitAlreadyPresent", resourceCulture); }
        }

        internal static string MsgDeleteCircuit
        {
            get { return ResourceManager.GetString("MsgDeleteCircuit", resourceCulture); }
        }

        internal static string MsgDeleteCircuitGames
        {
            get { return ResourceManager.GetString("MsgDeleteCircuitGames", resourceCulture); }
        }

        internal static string Player1
        {
            get { return ResourceManager.GetString("Player1", resourceCulture); }
        }

        internal static string Player2
        {
            get { return ResourceManager.GetString("Player2", resourceCulture); }
        }

        internal static string Round
        {
            get { return ResourceManager.GetString("Round", resourceCulture); }
        }

        internal static string Sarah
        {
            get { return ResourceManager.GetString("Sarah", resourceCulture); }
        }

        internal static string SarahDescription
        {
            get { return ResourceManager.GetString("SarahDescription", resourceCulture); }
        }

        internal static string Score
        {
            get { return ResourceManager.GetString("Score", resourceCulture); }
        }

        internal static string ScoreDetail
        {
            get { return ResourceManager.GetString("ScoreDetail", resourceCulture); }
        }

        internal static string WrittenBy
        {
            get { return ResourceManager.GetString("WrittenBy", resourceCulture); }
        }
    }
}
