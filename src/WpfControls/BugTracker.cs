/*
 * Reports exceptions by building a plain-text description, trying to e-mail it and appending it to
 * a file under the user's application-data folder. Instances built with an Application hook its
 * dispatcher's unhandled exceptions and report only the first one. HandleError runs the same steps
 * on demand for any exception. GetUserAppDataPath also gives the per-user root that the layout
 * handlers in this library store their files under.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Net.Mail;
using System.Net;
using System.IO;
using System.Reflection;

namespace WpfControls
{
    public class BugTracker
    {
        string recipient;
        public BugTracker(string aRecipient = "bugreports@mail.example")
        {
            recipient = aRecipient;
        }

        public BugTracker(Application app, string aRecipient = "bugreports@mail.example")
        {
            app.DispatcherUnhandledException += Current_DispatcherUnhandledException;
            recipient = aRecipient;
        }

        /// <summary>
        /// Set after the first report, so this instance sends and saves nothing for later
        /// dispatcher exceptions.
        /// </summary>
        bool tracked;

        void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (tracked) // Есть почему-то двойной обработчик. От этого двойные письма.
                return;

            string lErrorDescription = BuildErrorDescription(e.Exception);
            TrySendMail(lErrorDescription, recipient);
            SaveToFile(lErrorDescription);
            tracked = true;
        }

        public static void HandleError(Exception e, string recipient = "bugreports@mail.example")
        {
            string lErrorDescription = BuildErrorDescription(e);
            TrySendMail(lErrorDescription, recipient);
            SaveToFile(lErrorDescription);
        }

        static string BuildErrorDescription(Exception aException)
        {
            // Combines local time, machine name, user name, OS version and the exception's
            // ToString, which includes the message, stack trace and inner exceptions.
            return string.Format("Time: {0}", DateTime.Now) + Environment.NewLine
                + string.Format("Machine: {0}", Environment.MachineName) + Environment.NewLine
                + string.Format("User: {0}", Environment.UserName) + Environment.NewLine
                + Environment.OSVersion + Environment.NewLine + aException.ToString();
        }

        /// <summary>
        /// Returns false instead of throwing on any failure, such as an invalid recipient address
        /// or an unreachable server, so that reporting cannot raise a new exception; callers save
        /// the file either way.
        /// </summary>
        static bool TrySendMail(string aErrorDescription, string recipient)
        {
            try
            {
                var lMessage = new MailMessage();
                lMessage.From = new MailAddress("bugtracker@mail.example");
                lMessage.To.Add(new MailAddress(recipient));
                lMessage.Subject = string.Format("Unhandler error in {0}", Assembly.GetEntryAssembly().GetName().Name);
                lMessage.Body = aErrorDescription;

                // Uses the host from application settings, port 25 with SSL, and a 30-second
                // timeout given as 30000 ms.
                var lClient = new SmtpClient()
                {
                    Host = Properties.Settings.Default.SmtpHost,
                    Port = 25,
                    EnableSsl = true,
                    Timeout = 30000,
                    Credentials = new NetworkCredential("<smtp-user>", "<smtp-password>"),
                    DeliveryMethod = SmtpDeliveryMethod.Network
                };

                using (lClient)
                using (lMessage)
                    lClient.Send(lMessage);

                return true;
            }
            catch { return false; }
        }

        static void SaveToFile(string aErrorDescription)
        {
            string lBugsPath = GetUserAppDataPath() + @"\bugs";
            if (!System.IO.Directory.Exists(lBugsPath))
                System.IO.Directory.CreateDirectory(lBugsPath);
            // The file name is the current time as day, month, two-digit year, underscore, hour
            // and minute, and the writer appends, so errors within the same minute go to one file.
            using (StreamWriter lWriter = new StreamWriter(string.Format(@"{0}\{1}.txt", lBugsPath, DateTime.Now.ToString("ddMMyy_HHmm")), true))
            {
                lWriter.WriteLine(aErrorDescription);
            }
        }
        /// <summary>
        /// Builds the roaming ApplicationData folder, then adds the entry assembly's company if
        /// that attribute is present and non-empty, then its name and full version, e.g.
        /// ...\AppData\Roaming\Company\App\1.0.0.0. A different assembly version therefore gives a
        /// different folder.
        /// </summary>
        public static string GetUserAppDataPath()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            AssemblyCompanyAttribute lCompAttr = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false).FirstOrDefault() as
              AssemblyCompanyAttribute;
            string lRes = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (lCompAttr != null && !string.IsNullOrEmpty(lCompAttr.Company))
                lRes += @"\" + lCompAttr.Company;
            lRes += @"\" + assembly.GetName().Name + @"\" + assembly.GetName().Version.ToString();
            return lRes;
        }
    }
}
