using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sarah;
using Xunit;

namespace Tests
{
    public class BuboTests
    {
        private static CircuitGameScore Row(string sPlayer, string sPartner, string sOpponent1, string sOpponent2, string sScore)
        {
            Func<string, string[]> fnNames = s => string.IsNullOrEmpty(s) ? new[] { string.Empty, string.Empty } : s.Split(' ');
            return new CircuitGameScore
            {
                sLastName1 = fnNames(sPlayer)[0], sName1 = fnNames(sPlayer)[1], sLastName2 = fnNames(sPartner)[0], sName2 = fnNames(sPartner)[1],
                sOpponentLastName1 = fnNames(sOpponent1)[0], sOpponentName1 = fnNames(sOpponent1)[1], sOpponentLastName2 = fnNames(sOpponent2)[0], sOpponentName2 = fnNames(sOpponent2)[1],
                sScore = sScore, sSubScore = "0"
            };
        }

        /// <summary>A pairs circuit of the season: one round played, one to play.</summary>
        private static void WritePairsCircuit()
        {
            var cCircuit = new Circuit { iYear = BuboRun.Season, iStartYear = BuboRun.Season - 1, sStatus = "In corso", bAtPairs = true, bHeadtoHeadMatches = true, iHeadtoHeadMatchesPriority = 1, iCircuitTotalRounds = 2 };
            var cRound = new CircuitGame { sName = "Scala 40" };
            cRound.lCircuitGameScore.Add(Row("Rossi Anna", "Bianchi Luca", "Verdi Marco", "Neri Sara", "3"));
            cRound.lCircuitGameScore.Add(Row("Bianchi Luca", "Rossi Anna", "Neri Sara", "Verdi Marco", "3"));
            cRound.lCircuitGameScore.Add(Row("Verdi Marco", "Neri Sara", "Rossi Anna", "Bianchi Luca", "1"));
            cRound.lCircuitGameScore.Add(Row("Neri Sara", "Verdi Marco", "Bianchi Luca", "Rossi Anna", "1"));
            cCircuit.lCircuitGames.Add(cRound);
            cCircuit.lCircuitGames.Add(new CircuitGame { sName = "Scala 40" });
            BuboRun.Write(BuboRun.Files("Circuits", "Coppie." + BuboRun.Season + ".xml"), cCircuit);
        }

        private static string[] Texts(ListView lvList, int iColumn)
        {
            string[] asTexts = null;
            lvList.Invoke((Action)(() => asTexts = lvList.Items.Cast<ListViewItem>().Select(lvi => lvi.SubItems[iColumn].Text.Trim()).ToArray()));
            return asTexts;
        }

        /// <summary>Picks the circuit of that name in the circuits list (selection only).</summary>
        private static void ChooseCircuit(BuboRun brBubo, string sName)
        {
            brBubo.ClickLater("tsbCircuits");
            var fList = BuboRun.Dialog<Bubo.fCircuits>();
            var lvCircuits = Host.Get<ListView>(fList, "lvCircuits");
            brBubo.OnUi(fList, () => lvCircuits.Items.Cast<ListViewItem>().First(lvi => ((CircuitData)lvi.Tag).GetName() == sName).Selected = true);
            BuboRun.Call(fList, "lvCircuits_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            BuboRun.WaitFor(() => brBubo.fMain.Text.Contains("Circuito " + sName), "the circuit was not loaded");
        }

        [Fact]
        public void B1_StartMakesTheFoldersTakesTheDataAndShowsTheCircuit()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (var siServer = new StandIn())
                {
                    siServer.MoveCircuitToSeason();
                    var brBubo = new BuboRun().Start();

                    Assert.True(Directory.Exists(BuboRun.Files("Circuits")));
                    Assert.True(Directory.Exists(Path.Combine(Host.Folder, "Temp")));
                    Settings cSettings = BuboRun.Read<Settings>(BuboRun.Files("Sarah.Settings.xml"));
                    Assert.True(cSettings.bShowNews);
                    Assert.Equal(4, cSettings.iNewsUpdatingTime);
                    Assert.Equal(8, BuboRun.Read<Players>(BuboRun.Files("Sarah.Players.xml")).lPlayers.Count);
                    Assert.Equal("Bubo 1.0.0 - Circuito King " + (BuboRun.Season - 1) + "-" + BuboRun.Season + " (Circuito del club) - In corso", brBubo.fMain.Text);
                    var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                    Assert.Equal(new[] { "1° Tappa Burraco", "2° Tappa Burraco", "3° Tappa Burraco" }, tsddbResults.DropDownItems.Cast<ToolStripItem>().Select(tsi => tsi.Text));
                    Assert.True(tsddbResults.Enabled);
                    Assert.True(brBubo.Get<ToolStripButton>("tsddbRanking").Enabled);
                    Assert.False(brBubo.Get<ToolStripButton>("tsddbMail").Visible);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B2_ChoosingACircuitLoadsIt()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                WritePairsCircuit();
                var brBubo = new BuboRun().Start();
                ChooseCircuit(brBubo, "Coppie");
                var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                Assert.Equal(2, tsddbResults.DropDownItems.Count);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B4_ReadOnlyResultsAreSortedWithPositionsAndSearched()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                var brBubo = new BuboRun().Start();
                var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                brBubo.fMain.BeginInvoke((Action)(() => tsddbResults.DropDownItems[1].PerformClick()));
                var fResults = BuboRun.Dialog<Bubo.fReadOnlyResults>();
                var lvResults = Host.Get<ListView>(fResults, "lvReadOnlyResults");
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Texts(lvResults, 0));
                Assert.Equal(new[] { "Verdi", "Rossi", "Neri", "Bianchi", "Russo" }, Texts(lvResults, 1));

                brBubo.ClickLater(fResults, "bSearch");
                var fSearch = BuboRun.Dialog<fSearchPlayer>();
                brBubo.OnUi(fSearch, () => Host.Get<TextBox>(fSearch, "tbLastName").Text = "neri");
                brBubo.OnUi(fSearch, () => Host.Click(fSearch, "bOk"));
                BuboRun.WaitFor(() => !fSearch.Visible, "the search did not close");
                BuboRun.WaitFor(() => (bool)fResults.Invoke((Func<bool>)(() => lvResults.Items[2].Selected)), "the player was not found");
                BuboRun.Close(fResults, DialogResult.Cancel);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B6_RankingListsTheCircuitInOrder()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                var brBubo = new BuboRun().Start();
                brBubo.ClickLater("tsddbRanking");
                var fRanking = BuboRun.Dialog<Bubo.fCircuitRanking>();
                var lvRanking = Host.Get<ListView>(fRanking, "lvCircuitRanking");
                Assert.Equal(new[] { "01", "02", "03", "04", "05", "05", "07" }, Texts(lvRanking, 0));
                Assert.Equal(new[] { "Rossi", "Verdi", "Bianchi", "Neri" }, Texts(lvRanking, 1).Take(4));
                Assert.Equal("22", Texts(lvRanking, 6)[0]);
                Assert.StartsWith("Classifica provvisoria Circuito King", fRanking.Text);
                BuboRun.Close(fRanking, DialogResult.Cancel);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B10_SettingsAreEditedAndSaved()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                var brBubo = new BuboRun().Start();
                brBubo.ClickLater("tsddbSettings");
                var fOptions = BuboRun.Dialog<fSettings>();
                Assert.False(Host.Get<GroupBox>(fOptions, "gbMail").Visible);
                brBubo.OnUi(fOptions, () => Host.Get<CheckBox>(fOptions, "cbResultsShowAsDetails").Checked = true);
                brBubo.OnUi(fOptions, () => Host.Click(fOptions, "bOk"));
                BuboRun.WaitFor(() => BuboRun.Read<Settings>(BuboRun.Files("Sarah.Settings.xml")).bResultsShowAsDetails, "the settings were not saved");
                brBubo.Quit();
            });
        }
    }
}
