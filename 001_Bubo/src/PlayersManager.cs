using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using Sarah;

namespace Bubo
{
	/// <summary>
	/// Opens the player roster dialog for one circuit season, and saves and loads that roster as
	/// XML at a single file path fixed at construction.
	/// </summary>
	public class PlayersManager
	{
		private string msCircuitFilesPath = string.Empty;
		private string msPlayersFilename = string.Empty;
        private string msName = string.Empty;
        private string msSuffix = string.Empty;

		public PlayersManager(string sCircuitFilesPath, string sPlayersFilename)
		{
			msCircuitFilesPath = sCircuitFilesPath;
			msPlayersFilename = sPlayersFilename;
		}

		/// <summary>
		/// The modified-players record is updated only when the dialog returns OK and the players
		/// are saved. On cancel, cPlayers keeps its old value and nothing is saved.
		/// </summary>
		public bool OpenPlayers(Form fForm, ref Sarah.Players cPlayers, Sarah.Circuit cCircuit,
            string sName, string sSuffix,
            ImageList ilImages, int iWidth, int iHeight)
		{
            bool bOK = false;
            ModifiedPlayers cModifiedPlayers = null;
            fPlayers fPlayersForm = null;

            // These are kept on the instance but not read here.
            msName = sName;
            msSuffix = sSuffix;

            // create the modified players object
            cModifiedPlayers = new ModifiedPlayers(msCircuitFilesPath);

            // create the form
            fPlayersForm = new fPlayers(ilImages, cPlayers, cModifiedPlayers, msCircuitFilesPath, cCircuit.iYear, iWidth, iHeight);

            // show the form
            if (fPlayersForm.ShowDialog(fForm) == DialogResult.OK)
            {
                // retrieve the players
                cPlayers = fPlayersForm.GetPlayers();

                // save the players; success only when they were written
                bOK = SavePlayers(ref cPlayers);
            }
            fPlayersForm.Dispose();

            // check for success
            if (bOK)
            {
                // update the modified players
                cModifiedPlayers.Update(cCircuit);
            }

            // return value
            return bOK;
		}

		/// <summary>
		/// A missing file leaves cPlayers as passed in. A read or parse error shows a message and
		/// also leaves cPlayers unchanged, because it is assigned only after a successful
		/// deserialize.
		/// </summary>
		public void LoadPlayers(ref Sarah.Players cPlayers)
		{
			// check if there is a players file
			if (!File.Exists(msPlayersFilename))
			{
				// no players file found, use defaults which are already there
				return;
			}

			try
			{
				// if we got here, we have players to load
				XmlSerializer cSerializer = null;

				// create the serializer
				cSerializer = new XmlSerializer(typeof(Sarah.Players));

				// load the entries
				using (TextReader cReader = new StreamReader(msPlayersFilename))
				{
					cPlayers = (Sarah.Players)cSerializer.Deserialize(cReader);

					cReader.Close();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}

		/// <summary>
		/// The file is overwritten in full. If writing fails, the error is shown and false is
		/// returned.
		/// </summary>
		public bool SavePlayers(ref Sarah.Players cPlayers)
		{
			try
			{
				XmlSerializer cSerializer = null;

				// create the xml serializer object
				cSerializer = new XmlSerializer(typeof(Sarah.Players));

				// open the new file
				using (TextWriter cWriter = new StreamWriter(msPlayersFilename))
				{
					cSerializer.Serialize(cWriter, cPlayers);

					cWriter.Close();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
				return false;
			}

			return true;
		}
	}
}
