/*
 * Checks the data model without any dialog. Circuits and settings must survive an XML write and
 * read. Circuit file names must encode and decode name, suffix and year. A pair key must not
 * depend on which partner comes first. The list view sorter must order numbers, blanks and text.
 * Crypt and DeCrypt must undo each other. A recorded rename must rewrite both a circuit in memory
 * and the circuit files in a folder. PairsCircuit builds the fixture that both the round-trip test
 * and the rename test check against.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sarah;
using Xunit;

namespace Tests
{
    public class DataModelTests
    {
        /// <summary>
        /// Serializes with XmlSerializer into a string and parses that string back, so a field only
        /// comes back if XmlSerializer can both write and read it; equality here proves the values
        /// survive, not that the same instance returns.
        /// </summary>
        private static T RoundTrip<T>(T oValue)
        {
            var xsSerializer = new XmlSerializer(typeof(T));
            var swWriter = new StringWriter();
            xsSerializer.Serialize(swWriter, oValue);
            return (T)xsSerializer.Deserialize(new StringReader(swWriter.ToString()));
        }

        /// <summary>
        /// All four players in the one score row are distinct, so every name field can be told
        /// apart after a round trip or a rename; Neri Sara, the second opponent, is the player the
        /// rename test changes.
        /// </summary>
        public static Circuit PairsCircuit()
        {
            var cCircuit = new Circuit { iYear = 2024, iStartYear = 2023, bAtPairs = true, bHeadtoHeadMatches = true, iHeadtoHeadMatchesPriority = 1, sStatus = "In corso" };
            var cGame = new CircuitGame { sName = "Burraco" };
            cGame.lCircuitGameScore.Add(new CircuitGameScore { sLastName1 = "Rossi", sName1 = "Anna", sLastName2 = "Bianchi", sName2 = "Luca", sOpponentLastName1 = "Verdi", sOpponentName1 = "Marco", sOpponentLastName2 = "Neri", sOpponentName2 = "Sara", sScore = "3", sSubScore = "120", bNorthSouth = false });
            cCircuit.lCircuitGames.Add(cGame);
            return cCircuit;
        }

        [Fact]
        public void CircuitAndSettingsReadBackAsSaved()
        {
            Circuit cRead = RoundTrip(PairsCircuit());
            Assert.True(cRead.bAtPairs);
            Assert.Equal(2023, cRead.iStartYear);
            // The nested Assert.Single proves there is exactly one game with exactly one score
            // row, and returns that row.
            CircuitGameScore cScore = Assert.Single(Assert.Single(cRead.lCircuitGames).lCircuitGameScore);
            Assert.Equal("Neri", cScore.sOpponentLastName2);
            Assert.Equal("Sara", cScore.sOpponentName2);
            Assert.Equal("120", cScore.sSubScore);
            Assert.False(cScore.bNorthSouth);

            // The nested cCircuitsSettings and cStatisticFilters objects are written to directly,
            // so a new Settings must already hold them; the SortOrder enum must come back as the
            // same member.
            var cSettings = new Settings { sMailSMTPHost = "127.0.0.1", iMailSMTPPort = 2525, bMailHTML = true };
            cSettings.cCircuitsSettings.sLastCircuitSuffix = "A";
            cSettings.cStatisticFilters.soPlayersResultsOrder = SortOrder.Descending;
            Settings sRead = RoundTrip(cSettings);
            Assert.Equal(2525, sRead.iMailSMTPPort);
            Assert.True(sRead.bMailHTML);
            Assert.Equal("A", sRead.cCircuitsSettings.sLastCircuitSuffix);
            Assert.Equal(SortOrder.Descending, sRead.cStatisticFilters.soPlayersResultsOrder);

            // Clear must empty the games and reset bAtPairs, which were both set before.
            cRead.Clear();
            Assert.Empty(cRead.lCircuitGames);
            Assert.False(cRead.bAtPairs);
        }

        [Fact]
        public void CircuitFileNamesBothWays()
        {
            string sPath = Path.Combine("data", "Circuits");
            // The pattern is name.suffix.year.xml under the given folder: King, A and 2024 give
            // King.A.2024.xml, and CircuitData parses the three parts back out of that path.
            string sWithSuffix = CircuitData.Filename(sPath, "King", "A", 2024);
            Assert.Equal(Path.Combine(sPath, "King.A.2024.xml"), sWithSuffix);
            var cData = new CircuitData(sWithSuffix);
            Assert.Equal("King", cData.GetName());
            Assert.Equal("A", cData.GetSuffix());
            Assert.Equal(2024, cData.GetYear());
            Assert.Equal("King A", cData.GetDetailedName());
            Assert.Equal(sWithSuffix, cData.Filename());
            // Filename with a folder keeps the file name and replaces only the directory.
            Assert.Equal(Path.Combine("other", "King.A.2024.xml"), cData.Filename("other"));

            // With an empty suffix, the detailed name is the bare name with no trailing space. As
            // pinned below, GetSeason(0) spans the year before to the file year (2023-2024), while
            // 2022 is used as the start (2022-2024).
            var cPlain = new CircuitData(CircuitData.Filename(sPath, "King", string.Empty, 2024));
            Assert.Equal("King", cPlain.GetName());
            Assert.Equal(string.Empty, cPlain.GetSuffix());
            Assert.Equal("King", cPlain.GetDetailedName());
            Assert.Equal("2023-2024", cPlain.GetSeason(0));
            Assert.Equal("2022-2024", cPlain.GetSeason(2022));
        }

        [Fact]
        public void PairKeysAreTheSameFromEitherPartner()
        {
            var pAnna = new Pairs { sPair1LastName1 = "Rossi", sPair1Name1 = "Anna", sPair1LastName2 = "Bianchi", sPair1Name2 = "Luca" };
            // These are the same two players, entered in the opposite order.
            var pLuca = new Pairs { sPair1LastName1 = "Bianchi", sPair1Name1 = "Luca", sPair1LastName2 = "Rossi", sPair1Name2 = "Anna" };
            // The flag sets the word order: false gives last name then name, and the default gives
            // name then last name. An unset pair 2 gives an empty string.
            Assert.Equal("Rossi Anna", pAnna.Pair1Player1(false));
            Assert.Equal("Anna Rossi", pAnna.Pair1Player1());
            Assert.Equal(pAnna.Pair1(false), pLuca.Pair1(false));
            Assert.Equal(string.Empty, pAnna.Pair2Player1());
        }

        /// <summary>
        /// Each string becomes one column, with the first as the item text.
        /// </summary>
        private static ListViewItem Row(params string[] asTexts)
        {
            return new ListViewItem(asTexts);
        }

        [Fact]
        public void SorterComparesNumbersBlanksAndTextThenTheNextColumn()
        {
            // Compares on column 0, then on column 1. Numbers compare by value (9 before 10), and
            // a blank sorts before 0. Text puts abc before ABD, which a plain character-code order
            // would reverse. A tie falls through to column 1 (Rossi after Bianchi), and a row
            // without that column sorts first.
            var lvSorter = new ListViewColumnSorter { SortColumn1 = 0, Order1 = SortOrder.Ascending, SortColumn2 = 1, Order2 = SortOrder.Ascending };
            Assert.True(lvSorter.Compare(Row("9"), Row("10")) < 0);
            Assert.True(lvSorter.Compare(Row(" "), Row("0")) < 0);
            Assert.True(lvSorter.Compare(Row("abc"), Row("ABD")) < 0);
            Assert.True(lvSorter.Compare(Row("5", "Rossi"), Row("5", "Bianchi")) > 0);
            Assert.True(lvSorter.Compare(Row("5"), Row("5", "Bianchi")) < 0);

            // Descending on the first column reverses the numeric result.
            lvSorter.Order1 = SortOrder.Descending;
            Assert.True(lvSorter.Compare(Row("9"), Row("10")) > 0);
        }

        [Fact]
        public void CryptAndDeCryptAreInverse()
        {
            // Crypt must change a non-empty text, and DeCrypt must restore it; an empty text stays
            // empty.
            var cProtection = new ProtectionManager();
            string sCrypted = cProtection.Crypt("segreto");
            Assert.NotEqual("segreto", sCrypted);
            Assert.Equal("segreto", cProtection.DeCrypt(sCrypted));
            Assert.Equal(string.Empty, cProtection.Crypt(string.Empty));
        }

        [Fact]
        public void RenamesReachTheCircuitInMemoryAndTheFiles()
        {
            // Each run gets a fresh folder under the temp directory, so no other run's files are
            // picked up.
            string sPath = Path.Combine(Path.GetTempPath(), "labyrinth-tests", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sPath);
            string sFile = CircuitData.Filename(sPath, "Coppie", string.Empty, 2023);
            BuboRun.Write(sFile, PairsCircuit());

            var cModified = new ModifiedPlayers(sPath);
            // Records one rename, from Neri Sara to Neri Sarah; Update must apply it to the
            // circuit passed in and also to the matching file in the folder.
            cModified.Add("Neri", "Sara", "Neri", "Sarah");
            Circuit cInMemory = PairsCircuit();
            cModified.Update(cInMemory);

            Assert.Equal("Sarah", cInMemory.lCircuitGames[0].lCircuitGameScore[0].sOpponentName2);
            Circuit cFile = BuboRun.Read<Circuit>(sFile);
            Assert.Equal("Sarah", cFile.lCircuitGames[0].lCircuitGameScore[0].sOpponentName2);
            // Rossi in the same row proves that only the renamed player changed.
            Assert.Equal("Rossi", cFile.lCircuitGames[0].lCircuitGameScore[0].sLastName1);
        }
    }
}
