// Stand-in for the outside exception dialog library, which no package registry serves. Written from
// its callers in Program.cs: it hooks the program's unhandled exceptions, shows the exception with a
// "restart" box, a report link and a Send button, raises the matching events, and ends the program.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zayko.Dialogs.UnhandledExceptionDlg
{
    public class SendExceptionClickEventArgs : EventArgs
    {
        public SendExceptionClickEventArgs(bool restartApp, Exception exception)
        {
            RestartApp = restartApp;
            UnhandledException = exception;
        }

        public bool RestartApp { get; }
        public Exception UnhandledException { get; }
    }

    public delegate void SendExceptionClickHandler(object sender, SendExceptionClickEventArgs args);

    public class UnhandledExceptionDlg
    {
        public bool RestartApp { get; set; } = true;

        /// <summary>Raised by the dialog's report link.</summary>
        public event SendExceptionClickHandler OnShowErrorReport;

        /// <summary>Raised when the dialog closes through Send.</summary>
        public event SendExceptionClickHandler OnSendExceptionClick;

        public UnhandledExceptionDlg()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => Show(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Show((Exception)e.ExceptionObject);
        }

        private void Show(Exception exception)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = "Unhandled exception";
                dialog.ClientSize = new Size(420, 170);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                Label message = new Label { Location = new Point(12, 12), Size = new Size(396, 60), Text = exception.Message };
                CheckBox restart = new CheckBox { Location = new Point(12, 75), AutoSize = true, Text = "Restart the application", Checked = RestartApp };
                LinkLabel report = new LinkLabel { Location = new Point(12, 100), AutoSize = true, Text = "Send the error report" };
                report.LinkClicked += (sender, e) => OnShowErrorReport?.Invoke(this, new SendExceptionClickEventArgs(restart.Checked, exception));
                Button send = new Button { Location = new Point(252, 132), Text = "Send", DialogResult = DialogResult.OK };
                Button close = new Button { Location = new Point(333, 132), Text = "Don't Send", DialogResult = DialogResult.Cancel };
                dialog.Controls.AddRange(new Control[] { message, restart, report, send, close });
                dialog.AcceptButton = send;
                dialog.CancelButton = close;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    OnSendExceptionClick?.Invoke(this, new SendExceptionClickEventArgs(restart.Checked, exception));
                }
            }
            Environment.Exit(1);
        }
    }
}
