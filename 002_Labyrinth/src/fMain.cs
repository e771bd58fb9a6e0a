/*
 * Presents a launcher menu whose buttons start sibling executables beside this program's own
 * executable, or open a web address. The constructor builds each program path and enables a button
 * only when its file exists (the website button depends on an internet check), so availability is
 * fixed at startup. Each successful launch starts tExit, whose tick exits the application, so the
 * menu closes after handing off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Sarah;

namespace Labyrinth
{
    public partial class fMain : Form
    {
        private string msSarah = string.Empty;
        private string msBubo = string.Empty;
        private string msToby = string.Empty;

        // COSTRUTTORE
        public fMain()
        {
            InitializeComponent();

            // Paths are resolved against the executable's folder, not the current working
            // directory, so a shortcut started elsewhere still finds the sibling programs.
            msSarah = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Sarah.exe");
            msBubo = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Bubo.exe");
            msToby = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Toby.exe");

            bSarah.Enabled = File.Exists(msSarah);
            bBubo.Enabled = File.Exists(msBubo);
            bToby.Enabled = File.Exists(msToby);
            bWebsite.Enabled = Internet.IsConnectedToInternet();
        }

        // CLICK -- BUTTON SARAH
        private void bSarah_Click(object sender, EventArgs e)
        {
            Run(msSarah);
        }

        // CLICK -- BUTTON BUBO
        private void bBubo_Click(object sender, EventArgs e)
        {
            Run(msBubo);
        }

        // CLICK -- BUTTON TOBY
        private void bToby_Click(object sender, EventArgs e)
        {
            Run(msToby);
        }


        // CLICK -- BUTTON QUIT
        private void bQuit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        // ESEGUE IL PROGRAMMA SPECIFICATO
        private void Run(string sProgram)
        {
            // Checked again because the file can disappear after the constructor enabled the
            // button; a missing file is silently ignored.
            if (!File.Exists(sProgram))
            {
                return;
            }

            try
            {
                // With UseShellExecute set, the shell starts the program; any start failure lands
                // in the catch as a message box and the menu stays open.
                var poProcess = new Process { StartInfo = { RedirectStandardOutput = false, Arguments = string.Empty, FileName = sProgram, UseShellExecute = true } };

                if (poProcess.Start())
                {
                    // Exit happens on a later timer tick, not here, so this click handler returns
                    // before the application shuts down.
                    tExit.Enabled = true;
                    tExit.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // TIMER CHIUSURA
        private void tExit_Tick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        // CLICK -- WEBSITE
        private void bWebsite_Click(object sender, EventArgs e)
        {
            // An address as FileName with UseShellExecute lets the shell open it with the default
            // handler.
            var poProcess = new Process()
            {
                StartInfo =
                {
                    RedirectStandardOutput = false,
                    Arguments = string.Empty,
                    FileName = "http://www.ludoteca.example/",
                    UseShellExecute = true
                }
            };

            if (poProcess.Start())
            {
                tExit.Enabled = true;
                tExit.Start();
            }
        }

    }
}
