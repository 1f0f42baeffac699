using System;
using Microsoft.Office.Interop.Outlook;

namespace MidaNor
{
    public class EmailUtility
    {
        private static string prodName = "ValmeRix";

        // Global variables
        private static string sSubject; // Email Subject
        private static bool bBodyText; // true if plain text, false if html
        private static string sBody; // email text, plain format
        private static string sHTML; // email text, html format
        private static string sLicenseEmail = "licenses@vendor.example"; // email to where we send the licenses
        private static string sAttach; // Files to attach to email, delimited by |
        private static string sSignature; // Signature file added to html

        private static void LoadSettings()
        {
        }

        /// <summary>
        /// Sends an email with the license key
        /// </summary>
        public static bool SendLicense(string sBody, string sName, string sCompany)
        {
            // Any failure, including failing to create the Outlook application through COM, is
            // caught and reported only as false.
            try
            {
                Microsoft.Office.Interop.Outlook.Application outlook = new Microsoft.Office.Interop.Outlook.Application();
                // If the created item is not a MailItem, 'as' yields null, and the next line
                // throws into the catch.
                Microsoft.Office.Interop.Outlook.MailItem item = outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;

                item.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                // The sBody parameter hides the static field of the same name, and it is the
                // parameter that is sent as HTML.
                item.HTMLBody = sBody;
                item.Recipients.Add(sLicenseEmail);
                // The subject is the fixed prefix and product name, then " - ", then name and
                // company joined by a space. An empty company leaves a trailing space.
                item.Subject = "רישיון חדש ל" + prodName + " - " + sName + " " + sCompany;

                item.Save();
                item.Send();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
