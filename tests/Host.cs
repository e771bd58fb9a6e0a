using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;

// The programs share global state (the process, its command line, the stand-ins' ports), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the programs' forms inside the test process, as if they had been started from a
    /// folder of the test's own.
    /// </summary>
    public static class Host
    {
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, IntPtr[] argv);

        /// <summary>
        /// Runs a scenario as if the program had been started from a fresh folder: the programs
        /// find their files beside Application.ExecutablePath, which Mono takes from the command
        /// line, and each run gets an application domain of its own, so that no form, timer or
        /// quit message of one scenario reaches another.
        /// </summary>
        public static void InProgram(string sProgram, CrossAppDomainDelegate aScenario)
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "labyrinth-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            string sExe = Path.Combine(sFolder, sProgram);
            mono_runtime_set_main_args(1, new[] { Marshal.StringToHGlobalAnsi(sExe) });

            AppDomainSetup adSetup = AppDomain.CurrentDomain.SetupInformation;
            AppDomain adDomain = AppDomain.CreateDomain(sProgram, null, adSetup);
            try
            {
                adDomain.SetData("folder", sFolder);
                adDomain.DoCallBack(KeepProgramConfiguration);
                adDomain.SetData("scenario", aScenario);
                // A scenario stuck on a window that nobody answers fails instead of hanging the run.
                var tScenario = new Thread(() => adDomain.DoCallBack(RunScenario));
                tScenario.IsBackground = true;
                tScenario.Start();
                if (!tScenario.Join(120000))
                {
                    throw new Xunit.Sdk.XunitException(sProgram + ": the scenario did not end within two minutes");
                }
                string sFailure = (string)adDomain.GetData("failure");
                if (sFailure != null)
                {
                    throw new Xunit.Sdk.XunitException(sFailure);
                }
            }
            finally
            {
                // A scenario that failed may leave a dialog open, whose thread keeps the domain
                // from unloading: the test's failure is reported all the same.
                var tUnload = new Thread(() =>
                {
                    try
                    {
                        AppDomain.Unload(adDomain);
                    }
                    catch (CannotUnloadAppDomainException)
                    {
                    }
                });
                tUnload.IsBackground = true;
                tUnload.Start();
                tUnload.Join(10000);
            }
        }

        /// <summary>The test's failure is handed back as text: xunit's exceptions do not cross domains.</summary>
        private static void RunScenario()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("scenario"))();
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("failure", ex.ToString());
            }
        }

        private static bool mbConfigurationKept;

        /// <summary>
        /// In an application domain other than the first, Mono's web-service client starts
        /// ASP.NET's runtime, which puts the web configuration system in place of the program's
        /// configuration file, so appSettings would read empty. The runtime is started at once
        /// and the program's configuration put back, as a program's own first domain has it.
        /// </summary>
        public static void KeepProgramConfiguration()
        {
            if (mbConfigurationKept)
            {
                return;
            }
            mbConfigurationKept = true;
            FieldInfo fiManager = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo fiSettings = typeof(System.Configuration.ConfigurationSettings).GetField("config", BindingFlags.Static | BindingFlags.NonPublic);
            object oManager = fiManager.GetValue(null);
            object oSettings = fiSettings.GetValue(null);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
            fiManager.SetValue(null, oManager);
            fiSettings.SetValue(null, oSettings);
        }

        /// <summary>The folder of the program that the current scenario runs.</summary>
        public static string Folder
        {
            get { return (string)AppDomain.CurrentDomain.GetData("folder"); }
        }

        /// <summary>A console program that writes its name into the file "started" beside it.</summary>
        public static void CompileMarkerProgram(string sExe)
        {
            var cParameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = sExe };
            string sSource = "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started\"), \"" + Path.GetFileName(sExe) + "\"); } }";
            CompilerResults cResults = new CSharpCodeProvider().CompileAssemblyFromSource(cParameters, sSource);
            Assert.Empty(cResults.Errors);
        }

        /// <summary>
        /// Makes the form and runs its message loop on a thread of its own, as a program's Main
        /// does (the form's timers belong to the thread that made it), until the form closes.
        /// </summary>
        public static Thread Run<T>(Func<T> fnMake, out T fForm) where T : Form
        {
            T fMade = null;
            var tLoop = new Thread(() =>
            {
                fMade = fnMake();
                Application.Run(fMade);
            });
            tLoop.SetApartmentState(ApartmentState.STA);
            tLoop.IsBackground = true;
            tLoop.Start();
            while (fMade == null || !fMade.IsHandleCreated || !fMade.Visible)
            {
                Assert.True(tLoop.IsAlive, "the form did not open");
                Thread.Sleep(20);
            }
            fForm = fMade;
            return tLoop;
        }

        /// <summary>Finds a control by its field name in the form.</summary>
        public static T Get<T>(object oForm, string sName)
        {
            FieldInfo fi = oForm.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(fi);
            return (T)fi.GetValue(oForm);
        }

        /// <summary>Clicks a control of the form as a user would, on the form's own thread.</summary>
        public static void Click(Form fForm, string sName)
        {
            object oControl = Get<object>(fForm, sName);
            MethodInfo mi = oControl.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null);
            Action aClick = () => mi.Invoke(oControl, new object[] { EventArgs.Empty });
            if (fForm.IsHandleCreated && fForm.InvokeRequired)
            {
                fForm.Invoke(aClick);
            }
            else
            {
                aClick();
            }
        }
    }
}
