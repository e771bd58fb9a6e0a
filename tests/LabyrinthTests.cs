/*
 * Drives the Labyrinth menu form inside Host.InProgram, checking which buttons it enables and what
 * clicking them does. The tests expect button state to be fixed when an fMain is built, so a fresh
 * form is made after the listener changes. The click tests run the form's loop on its own thread
 * through Host.Run and treat the end of that thread as the menu closing.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class LabyrinthTests
    {
        [Fact]
        public void L1_ButtonsEnabledForProgramsBesideItAndWebsiteWhenOnline()
        {
            Host.InProgram("Labyrinth.exe", () =>
            {
                // Only Bubo.exe is written beside the program, so only bBubo among the program
                // buttons is expected to be enabled; an empty file is enough.
                File.WriteAllText(Path.Combine(Host.Folder, "Bubo.exe"), string.Empty);
                var tlServer = new TcpListener(IPAddress.Loopback, new Uri(ConfigurationManager.AppSettings["WSSarah"]).Port);
                tlServer.Start();
                try
                {
                    using (var fMenu = new Labyrinth.fMain())
                    {
                        Assert.True(Host.Get<Button>(fMenu, "bBubo").Enabled);
                        Assert.False(Host.Get<Button>(fMenu, "bSarah").Enabled);
                        Assert.False(Host.Get<Button>(fMenu, "bToby").Enabled);
                        Assert.True(Host.Get<Button>(fMenu, "bWebsite").Enabled);
                    }
                }
                finally
                {
                    tlServer.Stop();
                }

                // This new form is built after Stop, so the website button must now be disabled
                // because nothing listens on the port.
                using (var fMenu = new Labyrinth.fMain())
                {
                    Assert.False(Host.Get<Button>(fMenu, "bWebsite").Enabled);
                }
            });
        }

        [Fact]
        public void L2_ProgramButtonStartsItAndTheMenuCloses()
        {
            Host.InProgram("Labyrinth.exe", () =>
            {
                Host.CompileMarkerProgram(Path.Combine(Host.Folder, "Bubo.exe"));

                Thread tLoop = Host.Run(() => new Labyrinth.fMain(), out Labyrinth.fMain fMenu);
                Host.Click(fMenu, "bBubo");

                // Join returning within 10 s means the menu's loop ended, that is, the form closed
                // after starting the program.
                Assert.True(tLoop.Join(10000), "the menu did not close");
                string sMarker = Path.Combine(Host.Folder, "started");
                // The started program may write its marker after the menu has closed. The file is
                // therefore polled up to 100 times, 100 ms apart (10 s in all), before its text is
                // checked.
                for (int i = 0; i < 100 && !File.Exists(sMarker); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal("Bubo.exe", File.ReadAllText(sMarker));
            });
        }

        [Fact]
        public void L4_EsciQuits()
        {
            Host.InProgram("Labyrinth.exe", () =>
            {
                Thread tLoop = Host.Run(() => new Labyrinth.fMain(), out Labyrinth.fMain fMenu);
                // bQuit alone must end the loop, since no program is written beside the menu in
                // this test.
                Host.Click(fMenu, "bQuit");
                Assert.True(tLoop.Join(10000), "the menu did not close");
            });
        }
    }
}
