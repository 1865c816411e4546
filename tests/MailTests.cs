/*
 * Sends one support mail and reads back the file it produced, checking that the body carries the
 * client ID and name, the branch set just before, the version string and the exception text.
 */
using System;
using System.IO;
using System.Linq;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    /// <summary>Against the SMTP stand-in, which writes each mail to .run/mail.</summary>
    public class MailTests : DbTest
    {
        [Fact]
        public void CrashReportCarriesClientBranchVersionAndException()
        {
            SettingsDAL.SetGroupName("North Depot");
            string folder = Repo.Path(".run/mail");
            string[] before = Directory.GetFiles(folder);
            string mark = Guid.NewGuid().ToString("N");

            MailDLL.SendMailSupport("1.2.14", "Exception: boom " + mark);

            // Comparing the listing with the earlier snapshot picks out the new mail even when the
            // folder already holds older files; Single fails if no new file or several appeared.
            string mail = File.ReadAllText(Directory.GetFiles(folder).Except(before).Single());
            Assert.Contains("ClientID: 1<br>", mail);
            Assert.Contains("Client Name: Local Client<br>", mail);
            Assert.Contains("Branch: North Depot<br>", mail);
            Assert.Contains("Version: 1.2.14<br>", mail);
            Assert.Contains("Exception: boom " + mark, mail);
        }
    }
}
