using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs the web service's stand-in (bin/WSSarah.exe) on a copy of its data folder, at the
    /// address of the WSSarah setting.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process mpServer;
        public readonly string sData;

        public static string RepositoryPath(params string[] asParts)
        {
            // The folder three levels above the test assembly's base directory is taken as the
            // repository root.
            string sRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            return Path.Combine(sRoot, Path.Combine(asParts));
        }

        public StandIn()
        {
            Host.KeepProgramConfiguration();
            sData = Path.Combine(Path.GetTempPath(), "labyrinth-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sData, "files"));
            string sSource = RepositoryPath("stubs", "WSSarah", "data");
            foreach (string sFile in Directory.GetFiles(sSource, "*", SearchOption.AllDirectories))
            {
                // Relative paths are kept by cutting off the source folder and the separator after
                // it.
                File.Copy(sFile, Path.Combine(sData, sFile.Substring(sSource.Length + 1)));
            }
            mpServer = Process.Start(new ProcessStartInfo("mono", "\"" + RepositoryPath("bin", "WSSarah.exe") + "\" \"" + sData + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is collected line by line by the asynchronous reader that BeginOutputReadLine
            // starts, so the handler is attached before that call.
            mpServer.OutputDataReceived += (o, e) => Output += e.Data + "\n";
            mpServer.BeginOutputReadLine();
            // Polls up to 100 times, 100 ms apart. An exited process fails at once, a refused
            // connection waits and retries, and the first connection that succeeds ends the
            // constructor.
            for (int i = 0; i < 100; i++)
            {
                if (mpServer.HasExited)
                {
                    throw new InvalidOperationException("the stand-in ended at once: is another one on its port?");
                }
                try
                {
                    using (new TcpClient("127.0.0.1", 18731))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("the stand-in did not start");
        }

        /// <summary>
        /// Moves the served circuit to the season Bubo starts on, so that it is the circuit
        /// shown whatever the date of the run.
        /// </summary>
        public void MoveCircuitToSeason()
        {
            string sFile = Path.Combine(sData, "files", "King.2027.xml");
            // Only the exact year elements are replaced: iYear becomes BuboRun.Season and
            // iStartYear the year before it. The rest of the file is left unchanged.
            string sCircuit = File.ReadAllText(sFile).Replace("<iYear>2027</iYear>", "<iYear>" + BuboRun.Season + "</iYear>").Replace("<iStartYear>2026</iStartYear>", "<iStartYear>" + (BuboRun.Season - 1) + "</iStartYear>");
            // The text is already in memory, so deleting first also works when Season is 2027 and
            // the new name equals the old one.
            File.Delete(sFile);
            File.WriteAllText(Path.Combine(sData, "files", "King." + BuboRun.Season + ".xml"), sCircuit);
        }

        /// <summary>What the stand-in printed.</summary>
        public string Output { get; private set; } = string.Empty;

        public void Dispose()
        {
            // Waiting after Kill ensures the process, and with it the port, is gone before the
            // next server is started.
            mpServer.Kill();
            mpServer.WaitForExit();
        }
    }
}
