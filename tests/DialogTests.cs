/*
 * Drives the WinForms dialogs through their named controls, as a user would, and checks what each
 * dialog hands back. The players dialog writes its edits into the caller's own register only on
 * Ok, and it records renames in ModifiedPlayers. The games dialog returns its edits through
 * GetGames, leaves the register it was given unchanged, and records renames in ModifiedGames. The
 * settings dialog returns an edited copy and shows the mail group only when its first argument is
 * true. The search dialog returns two texts. The pairs score dialog returns a new Pairs when names
 * change and the one it received when they do not.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Sarah;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Verdi is added before Rossi, so the sorted listing differs from register order; Rossi's
        /// bMan is set to false while Verdi's is left as constructed, which is why their image
        /// indexes differ.
        /// </summary>
        private static Players Register()
        {
            var cPlayers = new Players();
            cPlayers.lPlayers.Add(new Player { sLastName = "Verdi", sName = "Marco" });
            cPlayers.lPlayers.Add(new Player { sLastName = "Rossi", sName = "Anna", bMan = false });
            return cPlayers;
        }

        [Fact]
        public void PlayersRegisterHandsItsEditsBackAndRecordsRenames()
        {
            Players cPlayers = Register();
            string sCircuits = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "labyrinth-tests", System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(sCircuits);
            var cModified = new ModifiedPlayers(sCircuits);
            var fDialog = new fPlayers(new ImageList(), cPlayers, cModified, string.Empty, 2027, 800, 600);
            fDialog.Show();
            var lvPlayers = Host.Get<ListView>(fDialog, "lvPlayers");
            // Rows are listed by last name, not in register order.
            Assert.Equal(new[] { "Rossi", "Verdi" }, lvPlayers.Items.Cast<ListViewItem>().Select(lvi => lvi.Text));
            Assert.Equal(new[] { 7, 6 }, lvPlayers.Items.Cast<ListViewItem>().Select(lvi => lvi.ImageIndex));

            // Selecting row 1 (Verdi) fills the text boxes. bEdit stores the changed last name and
            // the disabled flag for that player, and bAdd appends Bianchi Luca from the new texts.
            lvPlayers.Items[1].Selected = true;
            Assert.Equal("Marco", Host.Get<TextBox>(fDialog, "tbName").Text);
            Host.Get<TextBox>(fDialog, "tbLastName").Text = "Verde";
            Host.Get<CheckBox>(fDialog, "cbDisabled").Checked = true;
            Host.Click(fDialog, "bEdit");
            Host.Get<TextBox>(fDialog, "tbLastName").Text = "Bianchi";
            Host.Get<TextBox>(fDialog, "tbName").Text = "Luca";
            Host.Click(fDialog, "bAdd");
            // Until Ok the caller's register is untouched, so Annulla leaves it as it was.
            Assert.Equal(new[] { "Verdi", "Rossi" }, cPlayers.lPlayers.Select(p => p.sLastName));
            // Index 0 is still Verdi, who has been marked disabled only inside the dialog so far.
            Assert.False(cPlayers.lPlayers[0].bDisabled);
            Host.Click(fDialog, "bOk");
            fDialog.Close();

            // Ok puts the edits back into the caller's own register.
            Assert.Same(cPlayers, fDialog.GetPlayers());
            // After Ok the register is sorted by last name, Verde Marco ends up at index 2, and
            // the disabled player's row takes image 8.
            Assert.Equal(new[] { "Bianchi Luca", "Rossi Anna", "Verde Marco" }, cPlayers.lPlayers.Select(p => p.sLastName + " " + p.sName));
            Assert.True(cPlayers.lPlayers[2].bDisabled);
            Assert.Equal(8, lvPlayers.Items[2].ImageIndex);

            // The Verdi to Verde edit was recorded as a rename, so Update rewrites the matching
            // second player of a score row.
            var cCircuit = new Circuit();
            cCircuit.lCircuitGames.Add(new CircuitGame());
            cCircuit.lCircuitGames[0].lCircuitGameScore.Add(new CircuitGameScore { sLastName1 = "Rossi", sName1 = "Anna", sLastName2 = "Verdi", sName2 = "Marco" });
            cModified.Update(cCircuit);
            Assert.Equal("Verde", cCircuit.lCircuitGames[0].lCircuitGameScore[0].sLastName2);
        }

        [Fact]
        public void GamesRegisterGroupsByBranchAndRecordsRenames()
        {
            // Scopa is added first and Burraco second; the last assertion relies on Burraco
            // staying at index 1.
            var cGames = new Games();
            cGames.lGames.Add(new Game { sName = "Scopa", sBranch = "KoS" });
            cGames.lGames.Add(new Game { sName = "Burraco", sBranch = "KoH" });
            var cModified = new ModifiedGames();
            var fDialog = new fGames(new ImageList(), cGames, cModified, 800, 600);
            fDialog.Show();
            var lvGames = Host.Get<ListView>(fDialog, "lvGames");
            // Items are placed in a ListView group for their branch; the header text and the image
            // index are pinned as the dialog sets them.
            Assert.Equal("Re di Cuori", lvGames.Items[0].Group.Header);
            Assert.Equal(13, lvGames.Items[1].ImageIndex);

            // Row 0 is Burraco, as the recorded old name confirms; it gets a new name, and the
            // second branch entry, which comes back as KoD.
            lvGames.Items[0].Selected = true;
            Host.Get<TextBox>(fDialog, "tbName").Text = "Burraco a coppie";
            Host.Get<ComboBox>(fDialog, "cbBranch").SelectedIndex = 1;
            Host.Click(fDialog, "bEdit");
            Host.Click(fDialog, "bOk");
            fDialog.Close();

            // The edited game is found by its new name, while the register passed in still has
            // Burraco at index 1. The rename is recorded once, with both the old and the new name.
            Game gEdited = fDialog.GetGames().lGames.Single(g => g.sName == "Burraco a coppie");
            Assert.Equal("KoD", gEdited.sBranch);
            ModifiedGame cRename = Assert.Single(cModified.lModifiedGames);
            Assert.Equal("Burraco", cRename.sOldName);
            Assert.Equal("Burraco a coppie", cRename.sName);
            Assert.Equal("Burraco", cGames.lGames[1].sName);
        }

        [Fact]
        public void SettingsEditACopyAndShowMailOnlyToAnAdministrator()
        {
            var cSettings = new Settings { sWebsiteUsername = "admin", iNewsUpdatingTime = 4 };
            cSettings.cCircuitsSettings.sLastCircuitName = "King";
            // true gives the administrator view; the checkbox text below must contain the last
            // string in lower case.
            var fDialog = new fSettings(true, cSettings, 900, 700, "Circuito", "Circuiti");
            fDialog.Show();
            Assert.True(Host.Get<GroupBox>(fDialog, "gbMail").Visible);
            Assert.Contains("circuiti", Host.Get<CheckBox>(fDialog, "cbGGAShowAsDetails").Text);
            // The website password box masks its input.
            Assert.Equal('*', Host.Get<TextBox>(fDialog, "tbWebsitePassword").PasswordChar);
            Host.Get<TextBox>(fDialog, "tbMailSMTPHost").Text = "127.0.0.1";
            Host.Get<NumericUpDown>(fDialog, "nudMailSMTPPort").Value = 2525;
            Host.Get<CheckBox>(fDialog, "cbMailHTML").Checked = true;
            Host.Get<TextBox>(fDialog, "tbWebsitePassword").Text = "labyrinth";
            Host.Get<NumericUpDown>(fDialog, "nudNewsUpdatingTime").Value = 9;
            Host.Click(fDialog, "bOk");

            // The untouched sLastCircuitName must also be carried into the returned copy.
            Settings cEdited = fDialog.GetSettings();
            Assert.Equal("127.0.0.1", cEdited.sMailSMTPHost);
            Assert.Equal(2525, cEdited.iMailSMTPPort);
            Assert.True(cEdited.bMailHTML);
            Assert.Equal("labyrinth", cEdited.sWebsitePassword);
            Assert.Equal(9, cEdited.iNewsUpdatingTime);
            Assert.Equal("King", cEdited.cCircuitsSettings.sLastCircuitName);
            // The object passed in keeps its empty host and a news time of 4, so Ok does not write
            // into it.
            Assert.Equal(string.Empty, cSettings.sMailSMTPHost);
            Assert.Equal(4, cSettings.iNewsUpdatingTime);

            fDialog.Close();
            // Built with false, the dialog hides the mail group.
            var fUser = new fSettings(false, cSettings, 900, 700, "Circuito", "Circuiti");
            fUser.Show();
            Assert.False(Host.Get<GroupBox>(fUser, "gbMail").Visible);
            fUser.Close();
        }

        [Fact]
        public void SearchPlayerGivesTheTwoTexts()
        {
            // The flag sets the last-name label: true gives Giocatore 1, and false gives Cognome.
            var fDialog = new fSearchPlayer(true);
            Assert.Equal("Giocatore 1", Host.Get<Label>(fDialog, "lLastName").Text);
            Host.Get<TextBox>(fDialog, "tbLastName").Text = "Rossi";
            Host.Get<TextBox>(fDialog, "tbName").Text = "Anna";
            Host.Click(fDialog, "bOk");
            // bOk sets the result to OK, and both texts come back as typed.
            Assert.Equal(DialogResult.OK, fDialog.DialogResult);
            Assert.Equal("Rossi", fDialog.GetLastName());
            Assert.Equal("Anna", fDialog.GetName());
            Assert.Equal("Cognome", Host.Get<Label>(new fSearchPlayer(false), "lLastName").Text);
        }

        /// <summary>
        /// Builds the results list that the score dialog reads. Each row has a blank first column,
        /// the player text in the second, and a Pairs tag. The tag splits the text on spaces, so
        /// each entry must be exactly a last name and then a name.
        /// </summary>
        private static ListView Results(params string[] asPlayers)
        {
            var lvResults = new ListView();
            foreach (string sPlayer in asPlayers)
            {
                string[] asNames = sPlayer.Split(' ');
                ListViewItem lvItem = lvResults.Items.Add(" ");
                lvItem.SubItems.Add(sPlayer);
                lvItem.Tag = new Pairs { sPair1LastName1 = asNames[0], sPair1Name1 = asNames[1] };
            }
            return lvResults;
        }

        [Fact]
        public void PairsScoreKeepsThePairsUntilANameChanges()
        {
            ListView lvResults = Results("Rossi Anna", "Verdi Marco", "Neri Sara", "Blu Elena", "Gialli Paolo");
            var pRow = new Pairs { sPair1LastName1 = "Rossi", sPair1Name1 = "Anna" };
            // Keyed by player, the table supplies the partner that cbPartner shows for Rossi Anna.
            var htPartners = new Hashtable { { "Rossi Anna", new Player { sLastName = "Verdi", sName = "Marco" } } };

            // A score of -1 is shown as 0 in nudScore, as asserted below.
            var fDialog = new fScoreAtPairs(pRow, lvResults, htPartners, 10, 10, -1, 0, -1, 0, true, true, true);
            Assert.Equal("Verdi Marco", Host.Get<ComboBox>(fDialog, "cbPartner").Text);
            Assert.Equal(0, Host.Get<NumericUpDown>(fDialog, "nudScore").Value);
            Host.Get<ComboBox>(fDialog, "cbOpponent1").Text = "Neri Sara";
            Host.Get<ComboBox>(fDialog, "cbOpponent2").Text = "Blu Elena";
            Host.Get<NumericUpDown>(fDialog, "nudScore").Value = 3;
            Host.Get<NumericUpDown>(fDialog, "nudSubScore").Value = 120;
            Host.Get<NumericUpDown>(fDialog, "nudScore2").Value = 1;
            // The partner and opponents differ from pRow, so lOK builds a new Pairs, and the
            // scores are returned as strings.
            Host.Click(fDialog, "lOK");

            Pairs pNew = fDialog.GetPairs();
            Assert.NotSame(pRow, pNew);
            Assert.Equal("Verdi", pNew.sPair1LastName2);
            Assert.Equal("Sara", pNew.sPair2Name1);
            Assert.Equal("Elena", pNew.sPair2Name2);
            Assert.Equal("3", fDialog.GetScore1());
            Assert.Equal("120", fDialog.GetSubScore1());
            Assert.Equal("1", fDialog.GetScore2());
            Assert.True(fDialog.GetNorthSouth());

            // Reopened on the pairs just returned, with the names unchanged; lAbsentee returns
            // that same instance, and each score becomes a single space.
            var fSame = new fScoreAtPairs(pNew, lvResults, htPartners, 10, 10, 3, 120, 1, 0, true, false, true);
            Host.Click(fSame, "lAbsentee");
            Assert.Same(pNew, fSame.GetPairs());
            Assert.Equal(" ", fSame.GetScore1());
            Assert.Equal(" ", fSame.GetScore2());
            Assert.False(fSame.GetNorthSouth());
        }
    }
}
