using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Sarah
{
    /// <summary>
    /// The renames made in the players register, carried into the score rows of the circuits.
    /// </summary>
    public class ModifiedPlayers
    {
        private readonly string msCircuitsPath;
        private readonly List<string[]> mlRenames = new List<string[]>();

        public ModifiedPlayers(string sCircuitsPath)
        {
            msCircuitsPath = sCircuitsPath;
        }

        public void Add(string sOldLastName, string sOldName, string sLastName, string sName)
        {
            mlRenames.Add(new[] { sOldLastName, sOldName, sLastName, sName });
        }

        /// <summary>
        /// Renames the players in the given circuit in memory and in every circuit file of the
        /// folder, saving the files that changed.
        /// </summary>
        public void Update(Circuit cCircuit)
        {
            if (mlRenames.Count == 0)
            {
                return;
            }
            Rename(cCircuit);
            ReadCircuits(msCircuitsPath, Rename);
        }

        /// <summary>
        /// Reads every circuit file of the folder and hands it to fnCircuit; the files for which
        /// it answers true are saved again.
        /// </summary>
        internal static void ReadCircuits(string sPath, Func<Circuit, bool> fnCircuit)
        {
            XmlSerializer xsSerializer = new XmlSerializer(typeof(Circuit));
            foreach (string sFilename in Directory.GetFiles(sPath, CircuitData.GetPattern()))
            {
                Circuit cFileCircuit;
                using (TextReader trReader = new StreamReader(sFilename))
                {
                    cFileCircuit = (Circuit)xsSerializer.Deserialize(trReader);
                }
                if (fnCircuit(cFileCircuit))
                {
                    using (TextWriter twWriter = new StreamWriter(sFilename))
                    {
                        xsSerializer.Serialize(twWriter, cFileCircuit);
                    }
                }
            }
        }

        internal bool Rename(Circuit cCircuit)
        {
            bool bChanged = false;
            foreach (CircuitGame cGame in cCircuit.lCircuitGames)
            {
                foreach (CircuitGameScore cScore in cGame.lCircuitGameScore)
                {
                    bChanged |= Rename(ref cScore.sLastName1, ref cScore.sName1);
                    bChanged |= Rename(ref cScore.sLastName2, ref cScore.sName2);
                    bChanged |= Rename(ref cScore.sOpponentLastName1, ref cScore.sOpponentName1);
                    bChanged |= Rename(ref cScore.sOpponentLastName2, ref cScore.sOpponentName2);
                }
            }
            return bChanged;
        }

        /// <summary>The renames are applied in the order they were made, so chains follow.</summary>
        private bool Rename(ref string sLastName, ref string sName)
        {
            bool bChanged = false;
            foreach (string[] asRename in mlRenames)
            {
                if (sLastName == asRename[0] && sName == asRename[1])
                {
                    sLastName = asRename[2];
                    sName = asRename[3];
                    bChanged = true;
                }
            }
            return bChanged;
        }
    }
}
