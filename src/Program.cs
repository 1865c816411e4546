/*
 * Starts the WinForms downloader. It first detects the Windows version to create the shared log,
 * then wires an unhandled-exception dialog whose report events mail the exception to support, and
 * finally runs Form1. The static log field is null until DetectOS assigns it, so DetectOS must run
 * before anything writes to the log. Exceptions that escape Application.Run are logged and shown
 * in a message box.
 */
using System;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using Zayko.Dialogs.UnhandledExceptionDlg;
using G_EchoDownloader.App_Code;
using System.Diagnostics;

namespace G_EchoDownloader
{
    static class Program
    {
        /// <summary>
        /// Shared by every method here and handed to Form1; it is assigned only in DetectOS.
        /// </summary>
        public static LogFile log = null;
        
        static int vMajor = 1;   
        static int vMinor = 2;   
        static int vRevision= 14;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static void Main(string[] args)
        {
            
            // Must come before the next line, which would throw NullReferenceException while log
            // is still null.
            DetectOS();
            log.WriteToFile("static Main()");

            // Unhandled Exception Handler
            UnhandledExceptionDlg exDlg = new UnhandledExceptionDlg();
            exDlg.RestartApp = false;
            // Both dialog events send the same report: the exception message, an HTML break plus a
            // newline, then the stack trace, under version text such as 1.2.14.
            exDlg.OnShowErrorReport += (sender, ar) =>
            {
                log.WriteToFile("exDlg.OnShowErrorReport");
                App_Code.MailDLL.SendMailSupport(vMajor.ToString() + '.' + vMinor.ToString() + '.' + vRevision.ToString(),"Exception: "+ ar.UnhandledException.Message + "<br>\n\r" + "Stack Trace: " + ar.UnhandledException.StackTrace);
            };

            // subscribe to Exception Dialog custom event
            exDlg.OnSendExceptionClick += (sender, ar) =>
            {

                log.WriteToFile("exDlg.OnSendExceptionClick");
                App_Code.MailDLL.SendMailSupport(vMajor.ToString() + '.' + vMinor.ToString() + '.' + vRevision.ToString(),"Exception: "+ ar.UnhandledException.Message + "<br>\n\r" + "Stack Trace: " + ar.UnhandledException.StackTrace);

                // A restart launches a new copy of the executable; the handler itself does not end
                // this process.
                if (ar.RestartApp == true)
                {
                    Console.WriteLine("The App will be restarted...");

                    // Restart application
                    Process.Start(Application.ExecutablePath);
                }
            };
            // End Unhandled Exception Handler

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Form1 receives the log and the three version parts; Run blocks until the main
                // form closes.
                Application.Run(new Form1(log, vMajor, vMinor, vRevision));
            }
            catch (Exception eMain)
            {
                log.WriteToFile("Main: " + eMain.ToString());
                MessageBox.Show(eMain.ToString(), "GEcho Main Error");
            }
        }

        /// <summary>
        /// Shows an Abort/Retry/Ignore box for a UI-thread exception. Abort exits the application,
        /// while Retry or Ignore return and leave it running.
        /// </summary>
        private static void Form1_UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                // Result starts as Cancel, so if showing the dialog throws, the Abort check below
                // is skipped and the exit comes from the finally block instead.
                result = ShowThreadExceptionDialog("Windows Forms Error", t.Exception);
            }
            catch (Exception eThread)
            {
                log.WriteToFile("Form1_UIThreadException: " + eThread.ToString());
                try
                {
                    MessageBox.Show("Fatal Windows Forms Error",
                                    "Fatal Windows Forms Error",
                                    MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    log.WriteToFile("Form1_UIThreadException, finally");
                    // Runs even if the fallback message box throws, so a failure to report still
                    // ends the application.
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
            {
                log.WriteToFile("Form1_UIThreadException, abort");
                Application.Exit();
            }
        }



        /// <summary>
        /// On the normal path only the cast of ExceptionObject runs. The catch runs when that cast
        /// throws, for example for a thrown non-Exception object, and then logs, warns and exits.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                
                Exception ex = (Exception)e.ExceptionObject;
                
            }
            catch (Exception eUnhandled)
            {
                log.WriteToFile("CurrentDomain_UnhandledException: " + eUnhandled.ToString());
                try
                {
                    MessageBox.Show("Fatal Non-UI Error. Could not write the error to the event log. Reason: "
                        + eUnhandled.Message, "Fatal Non-UI Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    log.WriteToFile("CurrentDomain_UnhandledException, finally");
                    Application.Exit();
                }
            }
        }


        /// <summary>
        /// The log entry only records that the dialog was shown; the message and stack trace go to
        /// the user, and the caller maps the clicked button to exit or continue.
        /// </summary>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {

            log.WriteToFile("ShowThreadExceptionDialog");
            string errorMsg = "An application error occurred. Please contact the adminstrator " +
                "with the following information:\n\n";
            errorMsg = errorMsg + e.Message + "\n\nStack Trace:\n" + e.StackTrace;
            return MessageBox.Show(errorMsg, title, MessageBoxButtons.AbortRetryIgnore,MessageBoxIcon.Stop);
        }



        /// <summary>
        /// Maps Environment.OSVersion to a Windows name, but only whether it is XP survives: that
        /// flag is passed to the new LogFile.
        /// </summary>
        private static void DetectOS()
        {
            bool xp = false;
            String OS = "";

            OperatingSystem osInfo = System.Environment.OSVersion;
            Version version = osInfo.Version;
            String operatingSystem = "";

            if (osInfo.Platform == PlatformID.Win32Windows)
            {
                switch (version.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;

                    case 10:
                        // For 9x systems the minor version picks the release, and build 2222
                        // separates 98SE from 98.
                        if (version.Build == 2222)
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;

                    case 90:
                        operatingSystem = "Me";
                        break;
                }
            }
            else if (osInfo.Platform == PlatformID.Win32NT)
            {
                switch (version.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;

                    case 4:
                        operatingSystem = "NT 4.0";
                        break;

                    case 5:
                        if (version.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;

                    // Any 6.x other than 6.0 is named 7, so version 6.1 gives "7" and xp stays
                    // false.
                    case 6:
                        if (version.Minor == 0)
                            operatingSystem = "Vista";
                        else
                            operatingSystem = "7";
                        break;
                }
            }

            // An empty name, such as for major version 10 or an unlisted 9x minor, falls back to
            // Vista. So xp is true only for NT major 5 with a nonzero minor, e.g. 5.1 or 5.2.
            if (operatingSystem != "")
            {
                OS = operatingSystem;
                if (OS == "XP")
                {
                    xp = true;
                }
                else
                {
                    xp = false;
                }
            }
            else
            {
                OS = "Vista";
                xp = false;
            }

            log = new LogFile(xp);
        }

    }

}
