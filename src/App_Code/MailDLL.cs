/*
 * Builds an HTML crash report and sends it to a fixed support mailbox over SMTP with SSL. The
 * report starts with client details from the first settings row and machine details from the
 * environment.
 */
using System;
using System.Net.Mail;
using System.Net;

namespace G_EchoDownloader.App_Code
{
    public class MailDLL
    {

        public static void SendMailSupport(string version,string Body)
        {
            // Only row 0 is read, so the settings table must hold at least one row with ClientID,
            // ClientName and GroupName columns, or the indexer throws.
            System.Data.DataTable dtb = G_EchoDownloader.App_Code.SettingsDAL.GetAllSettings();

            // The caller's text goes after the header lines, which are joined with HTML breaks
            // because IsBodyHtml is set below.
            Body = "ClientID: " + dtb.Rows[0]["ClientID"].ToString() + "<br>" + 
                   "Client Name: " + dtb.Rows[0]["ClientName"].ToString() + "<br>" + 
                   "Branch: " + dtb.Rows[0]["GroupName"].ToString() + "<br>" + 
                   "Machine Name: " + System.Environment.MachineName + "<br>" + 
                   "OS: " + System.Environment.OSVersion.VersionString + "<br>" + 
                   "UserName: " + System.Environment.UserName + "<br>" + 
                   "Version: " + version + "<br>" + 
                   Body;

            string EmailTo = "support@mailhost.example";
            string EmailFrom = EmailTo;
            string Subject = "G-Echo Crash Report";

            using MailMessage myMail = new MailMessage();
            myMail.IsBodyHtml = true;
              
            myMail.To.Add(EmailTo);

            if (EmailFrom == "")
                myMail.From = new MailAddress("support@mailhost.example", "Vendor Support");
            else
                myMail.From = new MailAddress(EmailFrom, "G-Echo Support");


            myMail.Body = Body;
            // The local send time is appended so that repeated reports get distinct subjects.
            myMail.Subject = Subject + " >> " +  System.DateTime.Now.ToString();
            myMail.ReplyTo = myMail.From;
            
            using SmtpClient Client = new SmtpClient(Properties.Settings.Default.SmtpHost); //the smtp provider, gmail unless the settings name another
            NetworkCredential yourcredential = new NetworkCredential("YOUR_SMTP_USER", "YOUR_SMTP_PASSWORD"); //your email and password in network credential
            Client.Credentials = yourcredential;

            Client.Port = 587; //port of the smtp for gmail is 587
            Client.EnableSsl = true;

            // Send is synchronous, so any SMTP or authentication failure propagates to the caller;
            // the using declarations dispose the message and the client when the method returns.
            Client.Send(myMail);
        }
    }

}
