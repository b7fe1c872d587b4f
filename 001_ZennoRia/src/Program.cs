using System;
using System.Windows.Forms;
using System.Globalization;
using ESGraphics3;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using ixreLor;
using iccLibrary;
using ZennoRia.Misc_Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZennoRia
{
	/// <summary>
	/// Application-wide shared state, filled in by Main before the main form runs.
	/// </summary>
	static class Program
	{
        public static int intBeamsetNum = 1;
        public static int intProbeNum = 1;
        public static esgLayer AnnotationLayer = null;
        public static frmMain MainForm = null;
        public static frmOptions Options = null;
        public static Piece Piece = null;
        public static esgLine WedgeFace = null;
        public static esgLayer ReflectiveGeometries = null;
        public static WorkspaceInformation DrawingInfo = new WorkspaceInformation();
        public static ICC.iccLocalization srvLocal = null;
        public static bool TrialMode;

        public static string RegSettingsPath
        {
            get
            {
                return @"HKEY_LOCAL_MACHINE\Software\Northwind Instruments\ZennoRia";
            }
        }

        public static string DataPath
        {
            get
            {
                return (string)Registry.GetValue(RegSettingsPath, "DataPath", "");
            }
        }

        public static UndoManager srvUndo = null;
        public static utTableLookup srvTableLookup = null;
        public static List<esgLine> colTransducerFaces = null;
        public static esgRayTrace srvRayTrace = null;
        public static UTBeam srvBeam = null;

        /// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            // The culture is fixed to en-US, so numbers and the trial dates below format the same
            // on every machine.
            Application.CurrentCulture = new CultureInfo("en-US", true);

            SplashScreen.ShowSplash();
            
            Program.Piece = new Piece();

            //	Load the localization file.
            Program.srvLocal = new ICC.iccLocalization();
            // The locale name comes from app settings and defaults to "English". The locale file
            // must sit beside the executable.
            Program.srvLocal.LoadLocale(Application.StartupPath + "\\ZennoRia.xmloc", iccRegistry.AppSetting.Load("Locale", "English"));

            Program.srvRayTrace = new esgRayTrace();
            Program.srvBeam = new UTBeam();

            Program.srvTableLookup = new utTableLookup();
            Program.srvUndo = new UndoManager();
            Program.DrawingInfo = new WorkspaceInformation();
            colTransducerFaces = new List<esgLine>();

            // Options is created before the main form, because drawing code reads colours from
            // Program.Options.
            Program.Options = new frmOptions();
            Program.MainForm = new frmMain();
            MainForm.Text = MainForm.Text;

            MainForm.Visible = true;
            Application.DoEvents();
            //  Start up license management
            ixreLor.SoftLicense srvLicense = GetLicenseManager();
						
            //  Do not run if there is no license, and we can't activate it.
            if (srvLicense.SerialNumber.Length == 0)
            {
                try
                {
                    //  Wrap in a try.
                    string strSerial = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Northwind Instruments\ZennoRia\Setup", "SerialNumber", "").ToString();
                    srvLicense.SerialNumber = strSerial;
                }
                catch
                {
                    srvLicense.SerialNumber = "";
                }
            }

            SplashScreen.HideSplash();

            //  If not active, we can exit.
            SoftLicense.ActivationLevels al = srvLicense.Active();
            // Level 0 means not activated. The serial is saved for the next run, and Main returns
            // before the message loop starts.
            if (al == 0)
            {
                Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Northwind Instruments\ZennoRia\Setup", "SerialNumber", srvLicense.SerialNumber);
                try
                {
                    Application.Exit();
                }
                catch
                {
                }
                return;
            }
            else
            {
                Application.DoEvents();
                // TrialMode is true only at the Trial level. An active extended trial resets it to
                // false, so the program runs unrestricted during that period.
                TrialMode = (al == ixreLor.SoftLicense.ActivationLevels.Trial);
                if (TrialMode)
                {
                    //  Show Trial Form
                    frmTrial frmt = new frmTrial();
                    DateTime dtActivationDate;
                    int intDays = 0;

                    if (srvLicense.FullTrialPeriodActive(out dtActivationDate, out intDays))
                    {
                        frmt.Title.Text = "ZennoRia is currently running in Extended Trial Mode.";
                        frmt.Description.Text =
                                     "ZennoRia will run un-restricted for 10 days if a network connection is available.  After" +
                                     " 10 days ZennoRia will switch to limited mode.";
                        frmt.TrialState.Text = string.Format("Extended trial mode valid until {0:MMMM d, yyyy}. {1} days remaining.",
                            dtActivationDate, intDays);

                        TrialMode = false;
                    }
                    else
                    {
                        frmt.TrialState.Text = string.Format("Extended trial mode expired on {0:MMMM d, yyyy}. ", dtActivationDate);
                    }
                    frmt.ShowDialog(MainForm);
                }


                // TrialMode is final at this point, so the main form and the update timer see the
                // settled value.
                MainForm.UpdateTrialState();

                // Automatic update checks run only outside limited trial mode.
                if (TrialMode == false)
                    MainForm.timerAutoUpdateCheck.Enabled = true;
                else
                    MainForm.timerAutoUpdateCheck.Enabled = false;

                DoStartupActivities(args);

                SplashScreen.HideSplash();
                Application.Run(MainForm);
            }
        }

        /// <summary>
        /// Order of precedence: a file named on the command line, then the last workspace if
        /// AutoOpenLast is set, otherwise a new workspace. Only args[0] is used. FileInfo turns a
        /// relative path into a full one against the current directory. Open errors are shown and
        /// then a new workspace is started.
        /// </summary>
        private static void DoStartupActivities(string[] args)
        {
            if (args.Length > 0)
            {
                //  Open the file passed in as "Args"
                try
                {
                    MainForm._blnChanged = false;
                    System.IO.FileInfo fi = new System.IO.FileInfo(args[0]);
                    MainForm.WorkspaceOpen(fi.FullName);
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                    MainForm.WorkspaceNew();
                    MainForm.cmdFileNewWorkspace_Click(null, null);
                }
            }
            else if (Program.Options.AutoOpenLast)
            {
                try
                {
                    //  Open the last saved wokspace
                    string strLastOpen = iccRegistry.AppSetting.Load("LastOpenWorkspace");
                    if (System.IO.File.Exists(strLastOpen))
                    {
                        MainForm.WorkspaceOpen(strLastOpen);
                    }
                    else
                    {
                        // A last workspace that no longer exists is cleared, so it is not tried
                        // again.
                        iccRegistry.AppSetting.Save("LastOpenWorkspace", "");
                    }
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                    // The setting is cleared, so a file that fails to open is
                    // not retried at the next start.
                    iccRegistry.AppSetting.Save("LastOpenWorkspace", "");
                    MainForm.WorkspaceNew();
                    MainForm.cmdFileNewWorkspace_Click(null, null);
                }
            }
            else
            {
                MainForm.WorkspaceNew();
                MainForm.cmdFileNewWorkspace_Click(null, null);
            }

            MainForm.Visible = true;
            // Reset after opening, so a just-loaded workspace counts as unchanged.
            MainForm._blnChanged = false;
            // The "ebwk" file association is registered again on every start.
            iccRegistry.CreateAssociation(Application.ExecutablePath,
                                                                        iccFileSpec.ExtractPath(Application.ExecutablePath) + "Document.ico",
                                                                        Application.ProductName,
                                                                        Application.ProductName + " Workspace", "ebwk");
        }

        public static void UndoSnapshot(string Caption)
        {
            MainForm.UndoSnapshot(Caption);
        }

        #region Licensing
		public static ixreLor.SoftLicense GetLicenseManager()
		{
            //  This subroutine will create a license manager.
            //  Call this with a reference to the MAIN form of your application.
            //  Make sure that either the main form is the one opened up with your app.
            //  or the main form will not appear.

            SoftLicense srv = new SoftLicense(Application.ProductName, "LICENSE-ID-PLACEHOLDER");

            srv.ProductName = "QuareTix";
            srv.AllowTrial = true;

            return srv;
        }
        #endregion

        #region Main Form Interface
        /// <summary>
        /// Under a debugger this returns a fixed development folder. Otherwise it returns "Report
        /// Templates" beside the executable. Both end in a backslash so callers can append file
        /// names.
        /// </summary>
        public static string ReportTemplatePath()
        {
            if (Debugger.IsAttached)
                return "P:\\_Net\\Northwind\\QuareTix\\QuareTix\\Report Templates\\";

            return iccFileSpec.ExtractPath(Application.ExecutablePath) + "Report Templates" + Path.DirectorySeparatorChar;
        }

        public static Pen DimenstionBar()
        {
            // A new Pen is created on each call, with arrow caps at both ends. The caller owns it.
            Pen pen = new Pen(Program.Options.DimensionLineColor, 1.0F);

            pen.EndCap = LineCap.ArrowAnchor;
            pen.StartCap = LineCap.ArrowAnchor;
            return pen;

        }

        #endregion

        public static string TempPath()
        {
            // If TEMP is unset, only a single separator is returned.
            return Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar;
        }
        #region Security Device
        public static bool HASPOK()
        {
            //	This routine will return true if the hasp is valid, or the hasp code is not applicable
            // to this application.
            return true;
        }
        #endregion
    }
}
