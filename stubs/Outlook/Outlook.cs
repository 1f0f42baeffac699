// Stand-in for Microsoft.Office.Interop.Outlook: Outlook is a host program driven over COM, which
// does not run here. Only the members the program calls; Send writes the message as an .eml file
// into the folder "outbox" beside the executable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2 }

    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class Recipients
    {
        internal readonly List<string> Addresses = new List<string>();

        public void Add(string address)
        {
            Addresses.Add(address);
        }
    }

    public class MailItem
    {
        public OlBodyFormat BodyFormat { get; set; }
        public string HTMLBody { get; set; }
        public string Subject { get; set; }
        public Recipients Recipients { get; } = new Recipients();

        /// <summary>Outlook keeps a draft; the stand-in has no drafts folder.</summary>
        public void Save()
        {
        }

        public void Send()
        {
            string outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outbox");
            Directory.CreateDirectory(outbox);
            StringBuilder eml = new StringBuilder();
            eml.Append("To: " + string.Join(", ", Recipients.Addresses) + "\r\n");
            eml.Append("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Subject ?? "")) + "?=\r\n");
            eml.Append("Date: " + DateTime.UtcNow.ToString("r") + "\r\n");
            eml.Append("MIME-Version: 1.0\r\n");
            eml.Append("Content-Type: text/html; charset=utf-8\r\n");
            eml.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            eml.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(HTMLBody ?? ""), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            File.WriteAllText(Path.Combine(outbox, DateTime.Now.ToString("yyyyMMddTHHmmssfff") + ".eml"), eml.ToString());
        }
    }
}
