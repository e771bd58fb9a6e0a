/*
 * Drives the Bubo Windows Forms program end to end, one scenario per test, each run inside
 * Host.InProgram for Bubo.exe. A test first lays down data, either with BuboRun.Seed and
 * hand-written circuit files or through a StandIn web service, and then starts the main window. It
 * opens dialogs with clicks, fetches each one with BuboRun.Dialog, and checks list texts, window
 * titles and the XML files Bubo writes back. Controls are read and changed only through Invoke or
 * OnUi, since they belong to Bubo's UI thread. Written files are polled with WaitFor rather than
 * read once, and every test ends with Quit or with Bubo closing itself.
 */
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
        /// <summary>
        /// Builds one circuit score row from names given as last name, a space and first name:
        /// "Rossi Anna" gives sLastName1 Rossi and sName1 Anna. A null or empty name gives two
        /// empty strings, so a missing partner or opponent leaves both of its fields empty. Every
        /// name given must hold that space, and words past the second are dropped. The sub-score is
        /// always 0.
        /// </summary>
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
            // The circuit has two rounds in all, is played in pairs with head-to-head matches, and
            // is dated this season, having started in the one before. In the played round every
            // player has a row of their own naming partner and both opponents, so the pair Rossi
            // and Bianchi scores 3 twice and Verdi and Neri score 1 twice.
            var cCircuit = new Circuit { iYear = BuboRun.Season, iStartYear = BuboRun.Season - 1, sStatus = "In corso", bAtPairs = true, bHeadtoHeadMatches = true, iHeadtoHeadMatchesPriority = 1, iCircuitTotalRounds = 2 };
            var cRound = new CircuitGame { sName = "Scala 40" };
            cRound.lCircuitGameScore.Add(Row("Rossi Anna", "Bianchi Luca", "Verdi Marco", "Neri Sara", "3"));
            cRound.lCircuitGameScore.Add(Row("Bianchi Luca", "Rossi Anna", "Neri Sara", "Verdi Marco", "3"));
            cRound.lCircuitGameScore.Add(Row("Verdi Marco", "Neri Sara", "Rossi Anna", "Bianchi Luca", "1"));
            cRound.lCircuitGameScore.Add(Row("Neri Sara", "Verdi Marco", "Bianchi Luca", "Rossi Anna", "1"));
            // Verdi and Neri sat east/west.
            cRound.lCircuitGameScore[2].bNorthSouth = cRound.lCircuitGameScore[3].bNorthSouth = false;
            cCircuit.lCircuitGames.Add(cRound);
            // The second round has its game but no scores, so it is the round still to play.
            cCircuit.lCircuitGames.Add(new CircuitGame { sName = "Scala 40" });
            // The file name joins the circuit's name and year as Coppie.<season>.xml.
            // ChooseCircuit("Coppie") and BuboRun.Circuit("Coppie") in the tests below rely on
            // that name.
            BuboRun.Write(BuboRun.Files("Circuits", "Coppie." + BuboRun.Season + ".xml"), cCircuit);
        }

        /// <summary>
        /// Reads one column of every row, in the list's item order, on the thread that owns the
        /// list. Invoke runs the lambda there and returns only after it has finished, so asTexts is
        /// set before the return. Texts are trimmed, so padded cells compare as plain strings.
        /// </summary>
        private static string[] Texts(ListView lvList, int iColumn)
        {
            string[] asTexts = null;
            lvList.Invoke((Action)(() => asTexts = lvList.Items.Cast<ListViewItem>().Select(lvi => lvi.SubItems[iColumn].Text.Trim()).ToArray()));
            return asTexts;
        }

        /// <summary>Picks the circuit of that name in the circuits list (selection only).</summary>
        private static void ChooseCircuit(BuboRun brBubo, string sName)
        {
            // The circuits list is opened from the toolbar and then fetched as the Bubo.fCircuits
            // dialog.
            brBubo.ClickLater("tsbCircuits");
            var fList = BuboRun.Dialog<Bubo.fCircuits>();
            var lvCircuits = Host.Get<ListView>(fList, "lvCircuits");
            // Rows are matched on the CircuitData in their Tag, not on the shown text; First
            // throws if no circuit has that name.
            brBubo.OnUi(fList, () => lvCircuits.Items.Cast<ListViewItem>().First(lvi => ((CircuitData)lvi.Tag).GetName() == sName).Selected = true);
            // Selecting a row does not load it. The list's mouse-click handler is called by name
            // with one left click at (5,5), and that handler loads the selected circuit.
            BuboRun.Call(fList, "lvCircuits_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // Loading counts as done once the main title names the circuit, as in "Circuito
            // Coppie".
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
                    // The settings file is written with its defaults: news shown and
                    // iNewsUpdatingTime set to 4.
                    Settings cSettings = BuboRun.Read<Settings>(BuboRun.Files("Sarah.Settings.xml"));
                    Assert.True(cSettings.bShowNews);
                    Assert.Equal(4, cSettings.iNewsUpdatingTime);
                    Assert.Equal(8, BuboRun.Read<Players>(BuboRun.Files("Sarah.Players.xml")).lPlayers.Count);
                    // The title joins program and version, the circuit name, its start and end
                    // years, a bracketed label and the status. For a season S the years read S-1
                    // and S.
                    Assert.Equal("Bubo 1.0.0 - Circuito King " + (BuboRun.Season - 1) + "-" + BuboRun.Season + " (Circuito del club) - In corso", brBubo.fMain.Text);
                    var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                    // There is one menu entry per round, numbered from 1 and followed by the
                    // round's game.
                    Assert.Equal(new[] { "1° Tappa Burraco", "2° Tappa Burraco", "3° Tappa Burraco" }, tsddbResults.DropDownItems.Cast<ToolStripItem>().Select(tsi => tsi.Text));
                    Assert.True(tsddbResults.Enabled);
                    Assert.True(brBubo.Get<ToolStripButton>("tsddbRanking").Enabled);
                    // Without administrator settings the mail button stays hidden.
                    Assert.False(brBubo.Get<ToolStripButton>("tsddbMail").Visible);

                    // A click on the toolbar while the window is not the active one.
                    brBubo.OnUi(brBubo.fMain, () =>
                    {
                        // The cursor is placed at client point (5,5) of the main window, converted
                        // to screen coordinates, so the form's handling of the message below finds
                        // it over the toolbar.
                        Cursor.Position = brBubo.fMain.PointToScreen(new System.Drawing.Point(5, 5));
                        // The message is built for the main window and passed straight to Form's
                        // protected WndProc through reflection. No assertion follows, so the test
                        // needs only that this handling runs through and that Bubo can still quit.
                        object[] aoClick = { Message.Create(brBubo.fMain.Handle, 0x0210, (IntPtr)0x0201, IntPtr.Zero) };
                        typeof(Form).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(brBubo.fMain, aoClick);
                    });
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
                // The pairs circuit has iCircuitTotalRounds 2, so once it is loaded the results
                // menu lists two entries, one per round.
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
                // BeginInvoke posts the click to the UI thread and returns at once. The test
                // thread therefore goes on to fetch the read-only results window while Bubo opens
                // it.
                brBubo.fMain.BeginInvoke((Action)(() => tsddbResults.DropDownItems[1].PerformClick()));
                var fResults = BuboRun.Dialog<Bubo.fReadOnlyResults>();
                var lvResults = Host.Get<ListView>(fResults, "lvReadOnlyResults");
                // Positions run from 1 to 5 down the rows, and the second round's rows come sorted
                // with Verdi first.
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Texts(lvResults, 0));
                Assert.Equal(new[] { "Verdi", "Rossi", "Neri", "Bianchi", "Russo" }, Texts(lvResults, 1));

                brBubo.ClickLater(fResults, "bSearch");
                var fSearch = BuboRun.Dialog<fSearchPlayer>();
                // The search is typed in lower case and still finds Neri, the third row at index
                // 2.
                brBubo.OnUi(fSearch, () => Host.Get<TextBox>(fSearch, "tbLastName").Text = "neri");
                brBubo.OnUi(fSearch, () => Host.Click(fSearch, "bOk"));
                BuboRun.WaitFor(() => !fSearch.Visible, "the search did not close");
                // The selection is read on the UI thread and polled until the search has selected
                // the row.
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
                // Positions have two digits and tied players share one: two rows on 05 make the
                // next one 07, not 06.
                Assert.Equal(new[] { "01", "02", "03", "04", "05", "05", "07" }, Texts(lvRanking, 0));
                Assert.Equal(new[] { "Rossi", "Verdi", "Bianchi", "Neri" }, Texts(lvRanking, 1).Take(4));
                // Column 6 of the first row, Rossi's, holds 22, the same total the mail test below
                // expects.
                Assert.Equal("22", Texts(lvRanking, 6)[0]);
                // The title marks the ranking as provisional while the circuit is still In corso.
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
                // With the seeded settings the mail group is hidden.
                Assert.False(Host.Get<GroupBox>(fOptions, "gbMail").Visible);
                brBubo.OnUi(fOptions, () => Host.Get<CheckBox>(fOptions, "cbResultsShowAsDetails").Checked = true);
                brBubo.OnUi(fOptions, () => Host.Click(fOptions, "bOk"));
                // The file is polled instead of read once, so the test does not depend on when
                // Bubo finishes writing it.
                BuboRun.WaitFor(() => BuboRun.Read<Settings>(BuboRun.Files("Sarah.Settings.xml")).bResultsShowAsDetails, "the settings were not saved");
                brBubo.Quit();
            });
        }

        /// <summary>The stand-in serves the season's circuit and the user is its administrator.</summary>
        private static StandIn AdminStandIn(Settings cSettings)
        {
            var siServer = new StandIn();
            siServer.MoveCircuitToSeason();
            BuboRun.WriteSettings(cSettings);
            return siServer;
        }

        /// <summary>
        /// Selects, on the form's UI thread, the first row whose trimmed text in the given column
        /// equals sText, and returns that row. First throws InvalidOperationException when no row
        /// matches, which fails the test at that point; with duplicate texts the top row wins.
        /// </summary>
        private static ListViewItem Item(Form fForm, ListView lvList, int iColumn, string sText)
        {
            ListViewItem lvFound = null;
            fForm.Invoke((Action)(() =>
            {
                lvFound = lvList.Items.Cast<ListViewItem>().First(lvi => lvi.SubItems[iColumn].Text.Trim() == sText);
                lvFound.Selected = true;
            }));
            return lvFound;
        }

        /// <summary>Clicks a results row and enters a score in the score window it opens.</summary>
        private static void EnterScore(Form fResults, ListView lvResults, string sPlayer, decimal dScore, bool bAbsent = false)
        {
            // The row is found by the player's name in column 1. The list's click handler is then
            // called by name with one left click, which opens the score window.
            Item(fResults, lvResults, 1, sPlayer);
            BuboRun.Call(fResults, "lvResults_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0), false);
            var fScore = BuboRun.Dialog<Bubo.fScore>();
            // The score is set through Invoke on the score window's thread. NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its Minimum and Maximum.
            fScore.Invoke((Action)(() => Host.Get<NumericUpDown>(fScore, "nudScore").Value = dScore));
            // lAbsentee marks the player absent instead of saving the score. Either way the window
            // must close before the next row is clicked.
            fScore.Invoke((Action)(() => Host.Click(fScore, bAbsent ? "lAbsentee" : "lOK")));
            BuboRun.WaitFor(() => !fScore.Visible, "the score window did not close");
        }

        [Fact]
        public void B3_AdministratorAddsAndDeletesACircuit()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    // Opened from the settings menu, the circuits list offers add and delete to
                    // the administrator.
                    brBubo.ClickLater("tsmiSettingsCircuits");
                    var fList = BuboRun.Dialog<Bubo.fCircuits>();
                    brBubo.ClickLater(fList, "bAdd");
                    var fNew = BuboRun.Dialog<Bubo.fCircuit>();
                    brBubo.OnUi(fNew, () =>
                    {
                        Host.Get<TextBox>(fNew, "tbName").Text = "Estate";
                        Host.Get<NumericUpDown>(fNew, "nudTotalRounds").Value = 2;
                        Host.Get<CheckBox>(fNew, "cbSubScore").Checked = true;
                        // This sets two rounds, turns sub-scores on and selects the second tab,
                        // which holds the games list and the round tree.
                        Host.Get<TabControl>(fNew, "tcTabber").SelectedIndex = 1;
                    });
                    var lvGames = Host.Get<ListView>(fNew, "lvCircuitGames");
                    var cbMultipleGames = Host.Get<CheckBox>(fNew, "cbMultipleGames");
                    // Selects Scopa in the games list and double-clicks it into the circuit.
                    Action aAddScopa = () =>
                    {
                        Item(fNew, lvGames, 0, "Scopa");
                        BuboRun.Call(fNew, "lvCircuitGames_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    };
                    aAddScopa();
                    // In a single-game circuit one double click fills every round: two rounds give
                    // two Scopa nodes under the root.
                    Assert.Equal(2, Host.Get<TreeView>(fNew, "tvCircuit").Nodes[0].Nodes.Count);

                    // Switching the mode empties the tree as it was filled: each game stays in the list once.
                    brBubo.OnUi(fNew, () => cbMultipleGames.Checked = true);
                    // This overload of Assert.Single checks that Scopa appears exactly once in the
                    // list after the tree was emptied.
                    Assert.Single(Texts(lvGames, 0), "Scopa");
                    aAddScopa();
                    // In multiple-games mode a game used in a round leaves the list, so each game
                    // can be taken only once.
                    Assert.DoesNotContain("Scopa", Texts(lvGames, 0));
                    brBubo.OnUi(fNew, () => cbMultipleGames.Checked = false);
                    Assert.Single(Texts(lvGames, 0), "Scopa");
                    // The rounds are set to 2 again before the last add, so the saved circuit
                    // holds two Scopa rounds.
                    brBubo.OnUi(fNew, () => Host.Get<NumericUpDown>(fNew, "nudTotalRounds").Value = 2);
                    aAddScopa();

                    brBubo.OnUi(fNew, () => Host.Click(fNew, "bOk"));

                    // The new circuit is expected under the year after BuboRun.Season, as
                    // Estate.<season+1>.xml.
                    string sFile = BuboRun.Files("Circuits", "Estate." + (BuboRun.Season + 1) + ".xml");
                    BuboRun.WaitFor(() => File.Exists(sFile), "the circuit was not saved");
                    Circuit cEstate = BuboRun.Read<Circuit>(sFile);
                    Assert.Equal(new[] { "Scopa", "Scopa" }, cEstate.lCircuitGames.Select(cg => cg.sName));
                    // cbSubScore is stored as bAlsoSubScores, and a new circuit starts as In
                    // corso.
                    Assert.True(cEstate.bAlsoSubScores);
                    Assert.Equal("In corso", cEstate.sStatus);

                    var lvCircuits = Host.Get<ListView>(fList, "lvCircuits");
                    brBubo.OnUi(fList, () => lvCircuits.Items.Cast<ListViewItem>().First(lvi => ((CircuitData)lvi.Tag).GetName() == "Estate").Selected = true);
                    brBubo.ClickLater(fList, "bDelete");
                    // Deleting asks two questions and both are answered Yes. The file disappears,
                    // but a .bak copy stays beside it.
                    BuboRun.Answer(DialogResult.Yes);
                    BuboRun.Answer(DialogResult.Yes);
                    BuboRun.WaitFor(() => !File.Exists(sFile), "the circuit was not deleted");
                    Assert.True(File.Exists(sFile + ".bak"));
                    BuboRun.Close(fList, DialogResult.Cancel);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B3_AdministratorEditsCircuitsInTheDetailsView()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                Settings cSettings = BuboRun.Admin();
                // bGGAShowAsDetails switches the lists to the details view this test is named for.
                cSettings.bGGAShowAsDetails = true;
                using (AdminStandIn(cSettings))
                {
                    // Misto mixes games, one per round: Burraco, then Scopa.
                    var cMixed = new Circuit { iYear = BuboRun.Season, sStatus = "In corso", bMultipleGames = true, iCircuitTotalRounds = 2 };
                    cMixed.lCircuitGames.Add(new CircuitGame { sName = "Burraco" });
                    cMixed.lCircuitGames.Add(new CircuitGame { sName = "Scopa" });
                    BuboRun.Write(BuboRun.Files("Circuits", "Misto." + BuboRun.Season + ".xml"), cMixed);
                    var brBubo = new BuboRun().Start();
                    brBubo.ClickLater("tsmiSettingsCircuits");
                    var fList = BuboRun.Dialog<Bubo.fCircuits>();
                    var lvCircuits = Host.Get<ListView>(fList, "lvCircuits");
                    // Selects the named circuit and opens its edit window; each call fetches a new
                    // Bubo.fCircuit dialog.
                    Func<string, Bubo.fCircuit> fnEdit = sName =>
                    {
                        brBubo.OnUi(fList, () => lvCircuits.Items.Cast<ListViewItem>().First(lvi => ((CircuitData)lvi.Tag).GetName() == sName).Selected = true);
                        brBubo.ClickLater(fList, "bEdit");
                        return BuboRun.Dialog<Bubo.fCircuit>();
                    };

                    // A circuit of multiple games offers only the games it does not use yet.
                    var fMixed = fnEdit("Misto");
                    // The texts are sorted before comparing because only the set of offered games
                    // is checked, not its order.
                    Assert.Equal(new[] { "Briscola", "Pinnacola", "Scala 40" }, Texts(Host.Get<ListView>(fMixed, "lvCircuitGames"), 0).OrderBy(s => s));
                    BuboRun.Close(fMixed, DialogResult.Cancel);

                    // King: more rounds at once, the tree emptied, another game for every round.
                    var fKing = fnEdit("King");
                    TreeNode tnRoot = Host.Get<TreeView>(fKing, "tvCircuit").Nodes[0];
                    brBubo.OnUi(fKing, () =>
                    {
                        // Raising King to 5 rounds rebuilds the tree with five round nodes.
                        Host.Get<NumericUpDown>(fKing, "nudTotalRounds").Value = 5;
                        Host.Get<TabControl>(fKing, "tcTabber").SelectedIndex = 1;
                    });
                    Assert.Equal(5, tnRoot.Nodes.Count);
                    // In a single-game circuit, double-clicking one round node takes the game out
                    // of every round, which empties the tree.
                    brBubo.OnUi(fKing, () => Host.Get<TreeView>(fKing, "tvCircuit").SelectedNode = tnRoot.Nodes[4]);
                    BuboRun.Call(fKing, "tvCircuit_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    Assert.Empty(tnRoot.Nodes);
                    Item(fKing, Host.Get<ListView>(fKing, "lvCircuitGames"), 0, "Scopa");
                    // Adding Scopa afterwards fills all five rounds again.
                    BuboRun.Call(fKing, "lvCircuitGames_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    brBubo.OnUi(fKing, () => Host.Click(fKing, "bOk"));
                    // The King file is polled until it holds five rounds; every saved round is
                    // Scopa and carries no scores.
                    BuboRun.WaitFor(() => BuboRun.Circuit("King").lCircuitGames.Count == 5, "the circuit was not saved");
                    Assert.All(BuboRun.Circuit("King").lCircuitGames, cg =>
                    {
                        Assert.Equal("Scopa", cg.sName);
                        Assert.Empty(cg.lCircuitGameScore);
                    });

                    // After a change, Annulla answered No keeps the list open.
                    BuboRun.WaitFor(() => fKing.IsDisposed, "the list did not take the edited circuit");
                    brBubo.ClickLater(fList, "bCancel");
                    BuboRun.Answer(DialogResult.No);
                    // A list that stays open raises no event to wait for, so a fixed half second
                    // gives a wrong close time to happen before Visible is checked.
                    Thread.Sleep(500);
                    Assert.True(fList.Visible, "the list closed though the user chose to stay");
                    BuboRun.Close(fList, DialogResult.Cancel);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B5_AdministratorEntersScoresAbsencesAndSavesTheRound()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                    // DropDownItems[2] opens the third round in the editable results window that
                    // the administrator gets.
                    brBubo.fMain.BeginInvoke((Action)(() => tsddbResults.DropDownItems[2].PerformClick()));
                    var fResults = BuboRun.Dialog<Bubo.fResults>();
                    var lvResults = Host.Get<ListView>(fResults, "lvResults");
                    // Every registered player has a row, eight in all.
                    Assert.Equal(8, Texts(lvResults, 1).Length);

                    EnterScore(fResults, lvResults, "Blu Elena", 7);
                    EnterScore(fResults, lvResults, "Rossi Anna", 9);
                    // Rows re-sort by score after each entry, so Rossi's 9 comes above Blu's 7.
                    Assert.Equal(new[] { "9", "7" }, Texts(lvResults, 0).Take(2));
                    EnterScore(fResults, lvResults, "Blu Elena", 7, true);
                    // An absent player keeps her row, but its position cell holds a single space.
                    // Item does not trim that cell, whereas Texts would.
                    Assert.Equal(" ", Item(fResults, lvResults, 1, "Blu Elena").SubItems[0].Text);

                    brBubo.ClickLater(fResults, "bSearch");
                    var fSearch = BuboRun.Dialog<fSearchPlayer>();
                    // This search goes by first name, typed in lower case, and must leave Russo
                    // Giorgio's row as the only one selected.
                    brBubo.OnUi(fSearch, () => Host.Get<TextBox>(fSearch, "tbName").Text = "giorgio");
                    brBubo.OnUi(fSearch, () => Host.Click(fSearch, "bOk"));
                    BuboRun.WaitFor(() => (bool)fResults.Invoke((Func<bool>)(() => lvResults.SelectedItems.Count == 1 && lvResults.SelectedItems[0].SubItems[1].Text == "Russo Giorgio")), "the player was not found");

                    brBubo.ClickLater(fResults, "bOk");
                    // Only Rossi keeps a score, so the saved round holds one row. The absentee and
                    // the players without a score are not written.
                    BuboRun.WaitFor(() => BuboRun.Circuit("King").lCircuitGames[2].lCircuitGameScore.Count == 1, "the round was not saved");
                    CircuitGameScore cgsSaved = BuboRun.Circuit("King").lCircuitGames[2].lCircuitGameScore[0];
                    Assert.Equal("Rossi", cgsSaved.sLastName1);
                    Assert.Equal("9", cgsSaved.sScore);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B5_AdministratorEntersAPairsMatch()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                Settings cSettings = BuboRun.Admin();
                // The last circuit in the settings is Coppie, so Bubo starts on the pairs circuit
                // written below.
                cSettings.cCircuitsSettings.sLastCircuitName = "Coppie";
                using (AdminStandIn(cSettings))
                {
                    WritePairsCircuit();
                    var brBubo = new BuboRun().Start();
                    var tsddbResults = brBubo.Get<ToolStripDropDownButton>("tsddbResults");
                    // DropDownItems[1] is the second round, the one still to play.
                    brBubo.fMain.BeginInvoke((Action)(() => tsddbResults.DropDownItems[1].PerformClick()));
                    var fResults = BuboRun.Dialog<Bubo.fResults>();
                    var lvResults = Host.Get<ListView>(fResults, "lvResults");

                    Item(fResults, lvResults, 1, "Gialli Paolo");
                    // In a pairs circuit the row click opens fScoreAtPairs instead of fScore.
                    BuboRun.Call(fResults, "lvResults_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0), false);
                    var fPairs = BuboRun.Dialog<fScoreAtPairs>();
                    brBubo.OnUi(fPairs, () =>
                    {
                        Host.Get<ComboBox>(fPairs, "cbPartner").Text = "Blu Elena";
                        Host.Get<ComboBox>(fPairs, "cbOpponent1").Text = "Russo Giorgio";
                        Host.Get<ComboBox>(fPairs, "cbOpponent2").Text = "Esposito Chiara";
                        // Gialli and Blu score 2 and Russo and Esposito score 1; the one window
                        // fills the rows of all four players.
                        Host.Get<NumericUpDown>(fPairs, "nudScore").Value = 2;
                        Host.Get<NumericUpDown>(fPairs, "nudScore2").Value = 1;
                        Host.Click(fPairs, "lOK");
                    });
                    // The opponents' rows show their score once the window is done, polled through
                    // Item.
                    BuboRun.WaitFor(() => Item(fResults, lvResults, 1, "Esposito Chiara").SubItems[0].Text == "1", "the opponents were not scored");
                    Assert.Equal("2", Item(fResults, lvResults, 1, "Blu Elena").SubItems[0].Text);

                    // Players are registered from inside the results window: Viola Dario is added
                    // and Verdi is hidden.
                    brBubo.ClickLater(fResults, "bPlayers");
                    var fRegister = BuboRun.Dialog<fPlayers>();
                    brBubo.OnUi(fRegister, () =>
                    {
                        Host.Get<TextBox>(fRegister, "tbLastName").Text = "Viola";
                        Host.Get<TextBox>(fRegister, "tbName").Text = "Dario";
                        Host.Click(fRegister, "bAdd");
                    });
                    // Verdi, hidden, has no row of his own in the results of the first round.
                    Item(fRegister, Host.Get<ListView>(fRegister, "lvPlayers"), 0, "Verdi");
                    brBubo.OnUi(fRegister, () =>
                    {
                        Host.Get<CheckBox>(fRegister, "cbHidden").Checked = true;
                        Host.Click(fRegister, "bEdit");
                        Host.Click(fRegister, "bOk");
                    });
                    ClosedWindowIsDisposed(fRegister);
                    brBubo.ClickLater(fResults, "bOk");
                    // The saved second round has one row for each of the four players in the
                    // match. Gialli's row names the partner, both opponents and the score 2.
                    BuboRun.WaitFor(() => BuboRun.Circuit("Coppie").lCircuitGames[1].lCircuitGameScore.Count == 4, "the round was not saved");
                    CircuitGameScore cgsGialli = BuboRun.Circuit("Coppie").lCircuitGames[1].lCircuitGameScore.Single(cgs => cgs.sLastName1 == "Gialli");
                    Assert.Equal(new[] { "Blu", "Russo", "Esposito", "2" }, new[] { cgsGialli.sLastName2, cgsGialli.sOpponentLastName1, cgsGialli.sOpponentLastName2, cgsGialli.sScore });

                    // A later save of the results, which writes the players, keeps the new player.
                    BuboRun.WaitFor(() => !fResults.Visible, "the results did not close");
                    // Saving the first round's results writes the players file again. The new
                    // player must still be in it, and Verdi's east/west seat, set in
                    // WritePairsCircuit, must survive the rewrite.
                    brBubo.fMain.BeginInvoke((Action)(() => tsddbResults.DropDownItems[0].PerformClick()));
                    var fLater = BuboRun.Dialog<Bubo.fResults>();
                    brBubo.ClickLater(fLater, "bOk");
                    BuboRun.WaitFor(() => fLater.DialogResult == DialogResult.OK, "the results were not saved");
                    Assert.Contains(BuboRun.Read<Players>(BuboRun.Files("Sarah.Players.xml")).lPlayers, p => p.sLastName == "Viola" && p.sName == "Dario");
                    Assert.False(BuboRun.Circuit("Coppie").lCircuitGames[0].lCircuitGameScore.Single(cgs => cgs.sLastName1 == "Verdi").bNorthSouth, "Verdi's side was not kept");
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B7_RankingIsMailedAndPostedToTelegram()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                // The SMTP sink's port goes into the administrator settings, so the mail Bubo
                // sends lands in the sink.
                using (var ssSink = new SmtpSink())
                using (StandIn siServer = AdminStandIn(BuboRun.Admin(ssSink.Port)))
                {
                    var brBubo = new BuboRun().Start();
                    brBubo.ClickLater("tsddbMail");
                    var fMessage = BuboRun.Dialog<Bubo.fMail>();
                    RichTextBox rtbMessage = Host.Get<RichTextBox>(fMessage, "rtbMessage");
                    // The message lists the ranking, one line per player with position, name and
                    // points, and Rossi Anna comes first with 22.
                    Assert.Contains("1) Rossi Anna P. 22", (string)fMessage.Invoke((Func<string>)(() => rtbMessage.Text)));

                    brBubo.ClickLater(fMessage, "bTelegram");
                    BuboRun.Answer(DialogResult.Yes);
                    BuboRun.WaitFor(() => siServer.Output.Contains("1) Rossi Anna P. 22"), "nothing was posted to Telegram");
                    Assert.Contains("telegram chat @example_channel: Classifica provvisoria", siServer.Output);

                    // A post that does not reach Telegram is told, and the window stays.
                    typeof(Bubo.fMail).GetField("msTelegramUrl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(fMessage, "http://127.0.0.1:1/bot{0}/sendMessage?chat_id={1}&text={2}");
                    brBubo.ClickLater(fMessage, "bTelegram");
                    BuboRun.Answer(DialogResult.Yes);
                    // The failure is reported in a message box, answered OK, whose text must not
                    // be empty.
                    Assert.NotEmpty(BuboRun.Answer(DialogResult.OK));

                    brBubo.ClickLater(fMessage, "bOk");
                    // The OK button sends the mail. The subject carries the ranking title, and the
                    // first part holds the ranking as UTF-8 bytes.
                    Assert.Contains("Subject: Classifica provvisoria Circuito King", ssSink.Mail());
                    Assert.Contains("1) Rossi Anna P. 22", System.Text.Encoding.UTF8.GetString(ssSink.Parts()[0].Value));
                    ClosedWindowIsDisposed(fMessage);
                    brBubo.Quit();
                }
            });
        }

        /// <summary>
        /// A closed window left to the finalizer ends the program under Mono: it must be disposed
        /// once closed, and a garbage collection then leaves Bubo running.
        /// </summary>
        private static void ClosedWindowIsDisposed(Form fWindow)
        {
            BuboRun.WaitFor(() => fWindow.IsDisposed, "the closed " + fWindow.GetType().Name + " was not disposed");
            // Pending finalizers are run now, inside the test, instead of at some later
            // collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>Last season's King, ended, beside this season's.</summary>
        private static void WriteEndedCircuit()
        {
            // The season's King is read and written again one year earlier, as Terminato, under
            // King.<season-1>.xml. Both years drop by one, so a King of S-1 to S becomes S-2 to
            // S-1.
            Circuit cLast = BuboRun.Circuit("King");
            cLast.iYear--;
            cLast.iStartYear--;
            cLast.sStatus = "Terminato";
            BuboRun.Write(BuboRun.Files("Circuits", "King." + cLast.iYear + ".xml"), cLast);
        }

        [Fact]
        public void B8_HallOfFameListsTheWinners()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                WriteEndedCircuit();
                var brBubo = new BuboRun().Start();
                brBubo.ClickLater("tsbHallOfFame");
                var fHall = BuboRun.Dialog<Bubo.fHallOfFame>();
                // Nodes[0] is the first group and its first child is the King circuit. Below it,
                // each ended edition reads start year, end year and winner.
                TreeNode tnKing = Host.Get<TreeView>(fHall, "tvHallOfFame").Nodes[0].Nodes[0];
                Assert.Equal("King", tnKing.Text);
                Assert.Equal((BuboRun.Season - 2) + "-" + (BuboRun.Season - 1) + " Rossi Anna", tnKing.Nodes[0].Text);
                BuboRun.Close(fHall, DialogResult.Cancel);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B9_TheSixStatisticsAreFilled()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                WriteEndedCircuit();
                // The settings are replaced by defaults with only bSaveStatisticFiltersValue on,
                // so chosen filters are kept between openings.
                BuboRun.Write(BuboRun.Files("Sarah.Settings.xml"), new Settings { bSaveStatisticFiltersValue = true });
                var brBubo = new BuboRun().Start();
                // Each of the six statistics opens the same Bubo.fStatistics window and must show
                // at least one row.
                foreach (string sItem in new[] { "tsmiStatisticsGeneral", "tsmiStatisticsCircuitsGeneral", "tsmiStatisticsCircuitsPresences", "tsmiStatisticsPlayersGenerals", "tsmiStatisticsPlayersResults", "tsmiStatisticsPlayersPresences" })
                {
                    brBubo.ClickLater(sItem);
                    var fFigures = BuboRun.Dialog<Bubo.fStatistics>();
                    var lvStatistics = Host.Get<ListView>(fFigures, "lvStatistics");
                    Assert.True(Texts(lvStatistics, 0).Length > 0, sItem + " is empty");
                    // Expected positions are the first index of each win count plus one, so wins
                    // 5, 3, 3, 1 give positions 1, 2, 2, 4. The last column is then sorted by
                    // calling ListView's protected OnColumnClick through reflection, as a header
                    // click would.
                    if (sItem == "tsmiStatisticsPlayersGenerals")
                    {
                        // The sort kept in the settings starts as the wins, most first.
                        int[] aiWins = Texts(lvStatistics, 3).Select(int.Parse).ToArray();
                        Assert.Equal(aiWins.OrderByDescending(i => i), aiWins);
                        // The positions follow the rows as shown, and tied rows share the first one's.
                        BuboRun.WaitFor(() => Texts(lvStatistics, 0).SequenceEqual(aiWins.Select(i => (Array.IndexOf(aiWins, i) + 1).ToString())), "the positions do not follow the rows as shown");
                        // The last column, the notes, sorts too.
                        brBubo.OnUi(fFigures, () => typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(lvStatistics, new object[] { new ColumnClickEventArgs(lvStatistics.Columns.Count - 1) }));
                    }
                    BuboRun.Close(fFigures, DialogResult.Cancel);
                }

                // The results by year open on the kept filter, now a circuit with no ended edition yet.
                WritePairsCircuit();
                // The pairs circuit is written while Bubo is running, and the results statistic
                // still opens with Coppie in its filter.
                brBubo.ClickLater("tsmiStatisticsPlayersResults");
                var fResults = BuboRun.Dialog<Bubo.fStatistics>();
                Assert.Equal("Coppie", Host.Get<ComboBox>(fResults, "cbFilter").Text);
                BuboRun.Close(fResults, DialogResult.Cancel);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B11_PlayerRenamesReachTheCircuitFilesAndPlayersWithScoresStay()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    brBubo.ClickLater("tsmiSettingsPlayers");
                    var fRegister = BuboRun.Dialog<fPlayers>();
                    // Anna Rossi is renamed to Rossini in the register, while her circuit rows
                    // still read Rossi until the register is saved.
                    Item(fRegister, Host.Get<ListView>(fRegister, "lvPlayers"), 0, "Rossi");
                    brBubo.OnUi(fRegister, () =>
                    {
                        Host.Get<TextBox>(fRegister, "tbLastName").Text = "Rossini";
                        Host.Click(fRegister, "bEdit");
                    });
                    // Her scores, still under her old name in the file, keep her from being deleted.
                    brBubo.ClickLater(fRegister, "bDelete");
                    // Answer returns the text of the message box, which gives her new name even
                    // though her scores stand under the old one.
                    Assert.Contains("Rossini Anna ha dei risultati", BuboRun.Answer(DialogResult.OK));
                    // A player with no scores is deleted.
                    Item(fRegister, Host.Get<ListView>(fRegister, "lvPlayers"), 0, "Esposito");
                    brBubo.ClickLater(fRegister, "bDelete");
                    BuboRun.Answer(DialogResult.Yes);
                    brBubo.ClickLater(fRegister, "bOk");
                    // Saving the register renames her in the King file too, so the first score row
                    // of the first round reads Rossini.
                    BuboRun.WaitFor(() => BuboRun.Circuit("King").lCircuitGames[0].lCircuitGameScore[0].sLastName1 == "Rossini", "the circuit file was not renamed");
                    List<Player> lPlayers = BuboRun.Read<Players>(BuboRun.Files("Sarah.Players.xml")).lPlayers;
                    Assert.Contains(lPlayers, p => p.sLastName == "Rossini" && p.sName == "Anna");
                    Assert.DoesNotContain(lPlayers, p => p.sLastName == "Esposito");
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B12_GameRenamesReachTheCircuit()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    // Renames Burraco in the games register and closes the register with the given
                    // button, bCancel or bOk.
                    Action<string> aRenameBurraco = sButton =>
                    {
                        brBubo.ClickLater("tsmiSettingsGames");
                        var fRegister = BuboRun.Dialog<fGames>();
                        Item(fRegister, Host.Get<ListView>(fRegister, "lvGames"), 0, "Burraco");
                        brBubo.OnUi(fRegister, () =>
                        {
                            Host.Get<TextBox>(fRegister, "tbName").Text = "Burraco reale";
                            Host.Click(fRegister, "bEdit");
                            Host.Click(fRegister, sButton);
                        });
                        BuboRun.WaitFor(() => !fRegister.Visible, "the games register did not close");
                        // The main window has dealt with the register's answer once it takes the next call.
                        brBubo.OnUi(brBubo.fMain, () => { });
                    };
                    aRenameBurraco("bCancel");
                    // After Cancel every round of King still reads Burraco.
                    Assert.All(BuboRun.Circuit("King").lCircuitGames, cg => Assert.Equal("Burraco", cg.sName));
                    aRenameBurraco("bOk");
                    BuboRun.WaitFor(() => BuboRun.Circuit("King").lCircuitGames.All(cg => cg.sName == "Burraco reale"), "the circuit was not renamed");
                    // The games file keeps the game's branch, KoH, under its new name.
                    Assert.Contains(BuboRun.Read<Games>(BuboRun.Files("Sarah.Games.xml")).lGames, g => g.sName == "Burraco reale" && g.sBranch == "KoH");
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B13_AboutBoxMailsTheDataFiles()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (var ssSink = new SmtpSink())
                using (AdminStandIn(BuboRun.Admin(ssSink.Port)))
                {
                    var brBubo = new BuboRun().Start();
                    brBubo.ClickLater("tsbAbout");
                    var fInfo = BuboRun.Dialog<fAbout>();
                    // The about box shows the program name and version.
                    Assert.Equal("Bubo 1.0.0", Host.Get<Label>(fInfo, "lProgram").Text);
                    brBubo.ClickLater(fInfo, "bMail");
                    var fMessage = BuboRun.Dialog<Bubo.fMail>();
                    brBubo.ClickLater(fMessage, "bOk");
                    Assert.Contains("Subject: Bubo: file dei dati", ssSink.Mail());
                    // Each data file, this season's King included, must arrive as a part whose
                    // name contains the file name and whose bytes are not empty.
                    string[] asFiles = { "Sarah.Players.xml", "Sarah.Games.xml", "Sarah.Settings.xml", "King." + BuboRun.Season + ".xml" };
                    Assert.All(asFiles, sFile => Assert.Contains(ssSink.Parts(), kv => kv.Key.Contains(sFile) && kv.Value.Length > 0));
                    ClosedWindowIsDisposed(fMessage);
                    BuboRun.Close(fInfo, DialogResult.OK);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B14_HelpIsOfferedWhenItsFileIsThere()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                // The help file is copied from the repository into Bubo's files folder before the
                // start, and with it present the help button shows.
                File.Copy(StandIn.RepositoryPath("001_Bubo", "Files", "Bubo Help.pdf"), BuboRun.Files("Bubo Help.pdf"));
                var brBubo = new BuboRun().Start();
                Assert.True(brBubo.Get<ToolStripButton>("tsbHelp").Visible);
                brBubo.Quit();
            });
        }

        [Fact]
        public void B15_ManualUpdateTakesBackTheServersData()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (StandIn siServer = AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    // The copy here is older than the server's: the update takes the server's.
                    File.WriteAllText(BuboRun.Files("Sarah.Players.xml"), "<Players />");
                    File.SetLastWriteTime(BuboRun.Files("Sarah.Players.xml"), new DateTime(2020, 1, 1));
                    brBubo.ClickLater("tsbUpdates");
                    var fUpdate = BuboRun.Dialog<fUpdates>();
                    var lvFiles = Host.Get<ListView>(fUpdate, "lvFiles");
                    BuboRun.WaitFor(() => Texts(lvFiles, 2).Contains("Scaricato"), "nothing was downloaded");
                    // Three files are listed: two are up to date and only the players file is
                    // downloaded.
                    Assert.Equal(new[] { "Aggiornato", "Aggiornato", "Scaricato" }, Texts(lvFiles, 2));
                    brBubo.OnUi(fUpdate, () => Host.Click(fUpdate, "bOk"));
                    Assert.Equal(File.ReadAllText(Path.Combine(siServer.sData, "files", "Sarah.Players.xml")), File.ReadAllText(BuboRun.Files("Sarah.Players.xml")));

                    BuboRun.WaitFor(() => !fUpdate.Visible, "the updates did not close");
                    // An empty call on the main window returns only once the main window has
                    // handled the close of the updates window.
                    brBubo.OnUi(brBubo.fMain, () => { });

                    // A circuit older than the server's that the automatic update can't take
                    // leaves the data marked as out of date.
                    File.Delete(Path.Combine(siServer.sData, "files", "King." + BuboRun.Season + ".xml"));
                    File.SetLastWriteTime(BuboRun.Files("Circuits", "King." + BuboRun.Season + ".xml"), new DateTime(2020, 1, 1));
                    brBubo.ClickLater("tsmiSettingsGeneral");
                    var fOptions = BuboRun.Dialog<fSettings>();
                    // Confirming the general settings is what starts the check in this step.
                    brBubo.OnUi(fOptions, () => Host.Click(fOptions, "bOk"));
                    BuboRun.WaitFor(() => brBubo.fMain.Text.EndsWith("*** I DATI NON SONO AGGIORNATI ***"), "the data are not marked as out of date");
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B16_NewerVersionIsOfferedAndTheUpdaterStarted()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                Settings cSettings = BuboRun.Admin();
                cSettings.bCheckProgramUpdates = true;
                using (StandIn siServer = AdminStandIn(cSettings))
                {
                    File.WriteAllText(Path.Combine(siServer.sData, "version.txt"), "1.0.1");
                    // Gogol.exe is a compiled marker program; once started it leaves a file named
                    // started holding its own file name, which the assertions below read.
                    Host.CompileMarkerProgram(Path.Combine(Host.Folder, "Gogol.exe"));
                    // The main window runs on its own STA thread, the apartment Windows Forms
                    // expects. The thread is a background one, so it cannot keep the process
                    // alive.
                    var tLoop = new Thread(() => Application.Run(new Bubo.fMain()));
                    tLoop.SetApartmentState(ApartmentState.STA);
                    tLoop.IsBackground = true;
                    tLoop.Start();
                    // The question that offers the update names the new version and is answered
                    // Yes.
                    Assert.Contains("1.0.1", BuboRun.Answer(DialogResult.Yes));
                    // Bubo must close by itself within 20 seconds so the updater can run.
                    Assert.True(tLoop.Join(20000), "Bubo did not close for the update");
                    BuboRun.WaitFor(() => File.Exists(Path.Combine(Host.Folder, "started")), "the updater did not start");
                    Assert.Equal("Gogol.exe", File.ReadAllText(Path.Combine(Host.Folder, "started")));
                }
            });
        }

        [Fact]
        public void B17_TheWebServiceSaysWhoIsAnAdministrator()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                using (AdminStandIn(BuboRun.Admin()))
                {
                    var brBubo = new BuboRun().Start();
                    Assert.EndsWith("[Admin]", brBubo.fMain.Text);
                    Assert.True(brBubo.Get<ToolStripButton>("tsddbMail").Enabled);
                    // The test checks Available, not Visible, because a menu item inside a closed
                    // drop-down reports Visible as false while Available gives its own setting.
                    Assert.True(brBubo.Get<ToolStripMenuItem>("tsmiSettingsPlayers").Available);
                    brBubo.Quit();
                }
            });
            Host.InProgram("Bubo.exe", () =>
            {
                Settings cSettings = BuboRun.Admin();
                // A wrong password makes IsAdmin answer false.
                cSettings.sWebsitePassword = "wrong";
                using (AdminStandIn(cSettings))
                {
                    var brBubo = new BuboRun().Start();
                    Assert.DoesNotContain("[Admin]", brBubo.fMain.Text);
                    Assert.False(brBubo.Get<ToolStripMenuItem>("tsmiSettingsPlayers").Available);
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B18_NewsTickerTurnsThroughTheNews()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                Settings cSettings = BuboRun.Admin();
                cSettings.bShowNews = true;
                using (AdminStandIn(cSettings))
                {
                    var brBubo = new BuboRun().Start();
                    var bNews = brBubo.Get<Button>("bNews");
                    Assert.True(bNews.Visible);
                    Assert.EndsWith("Prima tappa del circuito King [Sede del club]", bNews.Text);
                    // The ticker moves on to the next item by itself, so the text is polled until
                    // it changes.
                    BuboRun.WaitFor(() => bNews.Text.EndsWith("Seconda tappa del circuito King"), "the news did not turn");
                    brBubo.Quit();
                }
            });
        }

        [Fact]
        public void B19_SarahButtonSwitchesToSarah()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                Host.CompileMarkerProgram(Path.Combine(Host.Folder, "Sarah.exe"));
                var brBubo = new BuboRun().Start();
                // With a Sarah.exe marker in the folder the button shows. Clicking it must end
                // Bubo within 10 seconds and start the marker.
                Assert.True(brBubo.Get<ToolStripButton>("tsbSarah").Visible);
                brBubo.ClickLater("tsbSarah");
                Assert.True(brBubo.Ended(10000), "Bubo did not close");
                BuboRun.WaitFor(() => File.Exists(Path.Combine(Host.Folder, "started")), "Sarah did not start");
                Assert.Equal("Sarah.exe", File.ReadAllText(Path.Combine(Host.Folder, "started")));
            });
        }

        [Fact]
        public void B20_ClosingKeepsTheSettingsAndTheCircuitForTheNextStart()
        {
            Host.InProgram("Bubo.exe", () =>
            {
                BuboRun.Seed();
                WritePairsCircuit();
                var brBubo = new BuboRun().Start();
                ChooseCircuit(brBubo, "Coppie");
                brBubo.Quit();
                // Quitting saves the chosen circuit's name and season in the settings, and the
                // second start below opens on that circuit.
                Settings cSaved = BuboRun.Read<Settings>(BuboRun.Files("Sarah.Settings.xml"));
                Assert.Equal("Coppie", cSaved.cCircuitsSettings.sLastCircuitName);
                Assert.Equal(BuboRun.Season, cSaved.cCircuitsSettings.iLastCircuitYear);

                brBubo = new BuboRun().Start();
                Assert.Contains("Circuito Coppie", brBubo.fMain.Text);
                brBubo.Quit();
            });
        }
    }
}
