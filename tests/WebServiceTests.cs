/*
 * Checks a Labyrinth.WSSarah client and the fUpdates dialog while a StandIn instance is kept alive
 * by a using block. The client's admin checks, version lists, news and file bytes must match the
 * files under the instance's sData folder. Given a table of server timestamps, fUpdates must
 * rewrite only local files older than the server's copy. Each test disposes its own StandIn, so
 * the tests share no server state.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using Sarah;
using Xunit;

namespace Tests
{
    public class WebServiceTests
    {
        [Fact]
        public void ClientTalksToTheStandIn()
        {
            using (var siServer = new StandIn())
            {
                var cWSSarah = new Labyrinth.WSSarah();
                // The same call flips from true to false when only the last argument changes, so
                // the check depends on that argument.
                Assert.True(cWSSarah.IsAdmin("u", "m", "Bubo", "1.0.0", "admin", "labyrinth"));
                Assert.False(cWSSarah.IsAdmin("u", "m", "Bubo", "1.0.0", "admin", "wrong"));

                XmlNode xnVersion = cWSSarah.GetVersion("u", "m", "Bubo", "1.0.0");
                Assert.Equal("1.0.0", xnVersion.SelectSingleNode("Bubo/file[text()='Bubo.exe']").Attributes["version"].Value);
                string sPlayers = Path.Combine(siServer.sData, "files", "Sarah.Players.xml");
                // Changing the write time and asking again shows that GetVersion reports each
                // file's timestamp at the time of the call. The date attribute must round-trip
                // through Convert.ToDateTime.
                File.SetLastWriteTime(sPlayers, new DateTime(2026, 10, 1, 20, 30, 0));
                xnVersion = cWSSarah.GetVersion("u", "m", "Bubo", "1.0.0");
                XmlNode xnPlayers = xnVersion.SelectSingleNode("Bubo/file[text()='Sarah.Players.xml']");
                Assert.Equal(new DateTime(2026, 10, 1, 20, 30, 0), Convert.ToDateTime(xnPlayers.Attributes["date"].Value));
                Assert.Equal(4, xnVersion.SelectNodes("Bubo/file").Count);

                XmlNode xnNews = cWSSarah.GetNews("u", "m", "Bubo", "1.0.0");
                Assert.Equal("Prima tappa del circuito King", xnNews.SelectNodes("Appointment")[0].InnerText);
                Assert.Equal("Sede del club", xnNews.SelectNodes("Appointment")[0].Attributes["desc"].Value);

                // GetFile must return the exact bytes on disk. A name outside the served set must
                // surface as a SoapException rather than as empty bytes.
                Assert.Equal(File.ReadAllBytes(sPlayers), cWSSarah.GetFile("u", "m", "Bubo", "1.0.0", "Sarah.Players.xml"));
                Assert.ThrowsAny<SoapException>(() => cWSSarah.GetFile("u", "m", "Bubo", "1.0.0", "account.txt"));
            }
        }

        [Fact]
        public void UpdatesDownloadWhatIsOlderKeepWhatIsCurrentAndMarkFailures()
        {
            using (var siServer = new StandIn())
            {
                // A fresh GUID folder for each run keeps files left from earlier runs from
                // counting as already current.
                string sFiles = Path.Combine(Path.GetTempPath(), "labyrinth-tests", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(sFiles, "Circuits"));
                string sPlayers = Path.Combine(sFiles, "Sarah.Players.xml");
                string sGames = Path.Combine(sFiles, "Sarah.Games.xml");
                File.WriteAllText(sPlayers, "old");
                // Players is older than the server time, while Games keeps its newer write time,
                // so only Players should be replaced.
                File.SetLastWriteTime(sPlayers, new DateTime(2020, 1, 1));
                File.WriteAllText(sGames, "mine");
                DateTime dtServer = new DateTime(2026, 11, 2, 18, 0, 0);
                // Every entry carries the same server time in the sortable "s" format.
                var htFilesVersion = new Hashtable
                {
                    { "Sarah.Players.xml", dtServer.ToString("s") },
                    { "Sarah.Games.xml", dtServer.ToString("s") },
                    { "King.2027.xml", dtServer.ToString("s") },
                    { "Lost.2020.xml", dtServer.ToString("s") },
                    { "Bubo Help.pdf", dtServer.ToString("s") }
                };

                var fUpdate = new fUpdates("Bubo", true, htFilesVersion, new ImageList(), new Settings(), new Players(), sGames, sPlayers, 2027, 800, 600, true);
                // The hidden dialog still runs its update and must close with OK.
                fUpdate.SetVisible(false);
                Assert.Equal(DialogResult.OK, fUpdate.ShowDialog());

                Assert.Equal(File.ReadAllText(Path.Combine(siServer.sData, "files", "Sarah.Players.xml")), File.ReadAllText(sPlayers));
                // The downloaded file takes the server's timestamp, so a later comparison sees it
                // as current.
                Assert.Equal(dtServer, File.GetLastWriteTime(sPlayers));
                Assert.Equal("mine", File.ReadAllText(sGames));
                // King.2027.xml is expected under Circuits, not beside the two XML files.
                Assert.True(File.Exists(Path.Combine(sFiles, "Circuits", "King.2027.xml")));
                var lvFiles = Host.Get<ListView>(fUpdate, "lvFiles");
                // Each listed file is checked together with its image index, and Bubo Help.pdf
                // must not appear in the list.
                Assert.Equal("King.2027.xml:23 Lost.2020.xml:26 Sarah.Games.xml:24 Sarah.Players.xml:23",
                    string.Join(" ", lvFiles.Items.Cast<ListViewItem>().Select(lvi => lvi.Text + ":" + lvi.ImageIndex)));
            }
        }
    }
}
