using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sarah;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives Bubo's main window inside a scenario of Host.InProgram: it is made and run on a
    /// thread of its own, its controls are clicked there, and the dialogs it opens are found
    /// among the open forms and answered on their own thread.
    /// </summary>
    public sealed class BuboRun
    {
        public Bubo.fMain fMain;
        private Thread mtLoop;

        /// <summary>The circuit year Bubo starts on: from September on, the following year.</summary>
        public static int Season
        {
            get { return DateTime.Now.Month >= 9 ? DateTime.Now.Year + 1 : DateTime.Now.Year; }
        }

        public static string Files(params string[] asParts)
        {
            return Path.Combine(Path.Combine(Host.Folder, "Files"), Path.Combine(asParts));
        }

        /// <summary>Writes the settings file as Bubo keeps it, with the website account encrypted.</summary>
        public static void WriteSettings(Settings cSettings)
        {
            var cProtection = new ProtectionManager();
            cSettings.sWebsiteUsername = cProtection.Crypt(cSettings.sWebsiteUsername);
            cSettings.sWebsitePassword = cProtection.Crypt(cSettings.sWebsitePassword);
            Write(Files("Sarah.Settings.xml"), cSettings);
        }

        /// <summary>The settings of an administrator whose mail goes to the given SMTP port.</summary>
        public static Settings Admin(int iSmtpPort = 2525)
        {
            return new Settings
            {
                sWebsiteUsername = "admin", sWebsitePassword = "labyrinth", bQuickResult = true, iNewsUpdatingTime = 1,
                sMailSMTPHost = "127.0.0.1", iMailSMTPPort = iSmtpPort, sMailSMTPAccount = "club", sMailSMTPPassword = "secret",
                sMailFromSMTPAddress = "club@example.org", sMailToSMTPAddress = "soci@example.org", bShowGenericMail = true
            };
        }

        public static T Read<T>(string sFilename)
        {
            // Shared for writing: under Mono a reader that denies it makes the program's save fail
            // after the file is already emptied. A file still being written reads as broken: try again.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (var trReader = new StreamReader(new FileStream(sFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    {
                        return (T)new XmlSerializer(typeof(T)).Deserialize(trReader);
                    }
                }
                catch (Exception e) when (i < 200 && (e is InvalidOperationException || e is IOException))
                {
                    Thread.Sleep(50);
                }
            }
        }

        public static void Write<T>(string sFilename, T tValue)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sFilename));
            using (var twWriter = new StreamWriter(sFilename))
            {
                new XmlSerializer(typeof(T)).Serialize(twWriter, tValue);
            }
        }

        /// <summary>The stand-in's data files put in place, the circuit moved to the season.</summary>
        public static void Seed()
        {
            string sSource = StandIn.RepositoryPath("stubs", "WSSarah", "data", "files");
            Directory.CreateDirectory(Files("Circuits"));
            File.Copy(Path.Combine(sSource, "Sarah.Players.xml"), Files("Sarah.Players.xml"));
            File.Copy(Path.Combine(sSource, "Sarah.Games.xml"), Files("Sarah.Games.xml"));
            Circuit cKing = Read<Circuit>(Path.Combine(sSource, "King.2027.xml"));
            cKing.iYear = Season;
            cKing.iStartYear = Season - 1;
            Write(Files("Circuits", "King." + Season + ".xml"), cKing);
        }

        public static Circuit Circuit(string sName, int iYear = 0)
        {
            return Read<Circuit>(Files("Circuits", sName + "." + (iYear == 0 ? Season : iYear) + ".xml"));
        }

        /// <summary>Calls a handler of a form on its thread, waiting for it or not.</summary>
        public static void Call(Form fForm, string sHandler, EventArgs eaArgs, bool bWait = true)
        {
            System.Reflection.MethodInfo mi = fForm.GetType().GetMethod(sHandler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Action aCall = () => mi.Invoke(fForm, new object[] { fForm, eaArgs });
            if (bWait)
            {
                fForm.Invoke(aCall);
            }
            else
            {
                fForm.BeginInvoke(aCall);
            }
        }

        /// <summary>Waits until the condition holds.</summary>
        public static void WaitFor(Func<bool> fnCondition, string sWhat)
        {
            for (int i = 0; i < 200 && !fnCondition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(fnCondition(), sWhat);
        }

        public BuboRun Start()
        {
            mtLoop = Host.Run(() => new Bubo.fMain(), out fMain);
            return this;
        }

        public T Get<T>(string sName)
        {
            return Host.Get<T>(fMain, sName);
        }

        public void OnUi(Form fForm, Action aAction)
        {
            fForm.Invoke(aAction);
        }

        /// <summary>Clicks a control of a form without waiting, since the click may open a dialog.</summary>
        public void ClickLater(Form fForm, string sName)
        {
            fForm.BeginInvoke((Action)(() => Host.Click(fForm, sName)));
        }

        public void ClickLater(string sName)
        {
            ClickLater(fMain, sName);
        }

        /// <summary>The dialog of that type once it is open.</summary>
        public static T Dialog<T>() where T : Form
        {
            for (int i = 0; i < 200; i++)
            {
                T fFound = Application.OpenForms.Cast<Form>().ToArray().OfType<T>().FirstOrDefault(f => f.Visible);
                if (fFound != null)
                {
                    return fFound;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException(typeof(T).Name + " did not open");
        }

        /// <summary>Answers the message box that is open, and gives back its text.</summary>
        public static string Answer(DialogResult drAnswer)
        {
            for (int i = 0; i < 200; i++)
            {
                Form fBox = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (fBox != null)
                {
                    string sText = (string)fBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(fBox) ?? fBox.Text;
                    fBox.Invoke((Action)(() => fBox.DialogResult = drAnswer));
                    return sText;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no message box");
        }

        /// <summary>Closes a dialog with that result and waits until it is gone.</summary>
        public static void Close(Form fDialog, DialogResult drResult)
        {
            // The dialogs it opened must be gone, their modal loops returned, first.
            WaitFor(() => !Application.OpenForms.Cast<Form>().ToArray().Any(f => f.Owner == fDialog && f.Visible), "a dialog over it is still open");
            Thread.Sleep(500);
            fDialog.Invoke((Action)(() => fDialog.DialogResult = drResult));
            for (int i = 0; i < 200 && fDialog.Visible; i++)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>Whether the program ended by itself within the time.</summary>
        public bool Ended(int iMilliseconds)
        {
            return mtLoop.Join(iMilliseconds);
        }

        /// <summary>Closes the main window as the user does, and waits for the program to end.</summary>
        public void Quit()
        {
            WaitFor(() => !Application.OpenForms.Cast<Form>().ToArray().Any(f => f != fMain && f.Visible), "a dialog is still open");
            // A dialog that is gone may still be returning from its modal loop, which would take
            // the main window's quit message for its own.
            Thread.Sleep(500);
            fMain.BeginInvoke((Action)(() => fMain.Close()));
            Assert.True(mtLoop.Join(10000), "Bubo did not close: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text + " " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f))));
        }
    }
}
