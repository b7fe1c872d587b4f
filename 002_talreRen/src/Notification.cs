/*
 * Builds and sends email through System.Net.Mail, using SMTP settings taken from properties or
 * read by the AdvancedDataEngine constructor from named parameters. Each public Send overload
 * builds a fresh MailMessage from the current sender, subject and body via InitMailMessage and
 * sets its recipients. It then hands the message to the protected Send(MailMessage), which creates
 * a new SmtpClient and calls the private sender. That sender sends synchronously or asynchronously
 * according to SendAsync, and it resends after a delay when a mailbox is busy or unavailable and
 * retrying is on. Under a debugger, two overloads redirect mail to an address built from the
 * Windows user name.
 */
using System;
using System.Net.Mail;
using System.Net;

namespace talreRen
{
    public class Notification
    {
        bool _blnSMTPSSL = false;
        string _strFrom = "";
        string _strTo = "";
        string _strSubject = "";
        string _strBody = "";

        /// <summary>
        /// Protected so derived classes can supply SMTP settings; the port defaults to 25, the
        /// standard SMTP port.
        /// </summary>
        protected string _strSMTPServer = "";
        protected int _intSMTPPort = 25;
        protected string _strSMTPUsername = "";
        protected string _strSMTPPassword = "";
        bool _blnSendAsync = true;
        bool _blnTryAgianOnFailure = true;
        /// <summary>
        /// Delay before each resend, in milliseconds, so the default waits 10 seconds.
        /// </summary>
        int _intTryAgainDelayTime = 10000;
        public bool DebugOn = true;
        /// <summary>
        /// Stays empty unless a derived class sets it; Send() compares the recipient against it.
        /// </summary>
        protected string _strCurrentUserEmail = "";

        public Notification()
        {
        }
        /// <summary>
        /// Reads the SMTP settings and sender address from engine parameters; the SSL parameter
        /// falls back to '0', which CBool turns into false.
        /// </summary>
        public Notification(AdvancedDataEngine Engine)
        {
            _strSMTPServer = Engine.GetParameterValue("NotificationSTMPServer");
            _intSMTPPort = sytarexLibrary.SafeDataCaster.ToInt(Engine.GetParameterValue("NotificationSTMPPort"));
            _strSMTPUsername = Engine.GetParameterValue("NotificationSTMPUsername");
            _strSMTPPassword = Engine.GetParameterValue("NotificationSTMPPassword");
            this._blnSMTPSSL = CBool(Engine.GetParameterValue("NotificationSMTPSSL", "0"));
            _strFrom = Engine.GetParameterValue("NotificationMailFrom");
        }

        public string MailFrom
        {
            set
            {
                _strFrom = value;
            }
            get
            {
                return _strFrom;
            }
        }

        public string MailTo
        {
            set
            {
                _strTo = value;
            }
            get
            {
                return _strTo;
            }
        }
        public string MailSubject
        {
            set
            {
                _strSubject = value;
            }
            get
            {
                return _strSubject;
            }
        }
        public string MailBody
        {
            set
            {
                _strBody = value;
            }
            get
            {
                return _strBody;
            }
        }

        public string SMTPServer
        {
            set
            {
                _strSMTPServer = value;
            }
            get
            {
                return _strSMTPServer;
            }
        }
        public int SMTPPort
        {
            set
            {
                _intSMTPPort = value;
            }
            get
            {
                return _intSMTPPort;
            }
        }
        public string SMTPUsername
        {
            set
            {
                _strSMTPUsername = value;
            }
            get
            {
                return _strSMTPUsername;
            }
        }
        public string SMTPPassword
        {
            set
            {
                _strSMTPPassword = value;
            }
            get
            {
                return _strSMTPPassword;
            }
        }
        public bool SMTPSSL
        {
            set
            {
                _blnSMTPSSL = value;
            }
            get
            {
                return _blnSMTPSSL;
            }
        }

        /// <summary>
        /// Sets wheather the message should be sent asynchronously.
        /// </summary>
        public bool SendAsync
        {
            set
            {
                _blnSendAsync = value;
            }
            get
            {
                return _blnSendAsync;
            }
        }
        public bool TryAgianOnFailure
        {
            set
            {
                _blnTryAgianOnFailure = value;
            }
            get
            {
                return _blnTryAgianOnFailure;
            }
        }
        public int TryAgainDelayTime
        {
            set
            {
                _intTryAgainDelayTime = value;
            }
            get
            {
                return _intTryAgainDelayTime;
            }

        }
        /// <summary>
        /// Sends a message.
        /// </summary>
        public bool Send()
        {
            MailMessage Message = InitMailMessage();
            // Outside a debugger, mail addressed to _strCurrentUserEmail is dropped and false is
            // returned. With both left empty, as on a base instance, this returns false before
            // To.Add would reject an empty address.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                if (_strTo == this._strCurrentUserEmail)
                    return false;
            }
            Message.To.Add(_strTo);
            return Send(Message);
        }
        /// <summary>
        /// Sends each address its own message with no debugger redirect. The per-message results
        /// are discarded and true is returned whatever they were.
        /// </summary>
        public bool Send(string[] MailTo)
        {
            foreach (string mailTo in MailTo)
            {
                MailMessage Message = InitMailMessage();
                Message.To.Clear();
                Message.To.Add(mailTo);
                Send(Message);
            }
            return true;
        }
        /// <summary>
        /// Under a debugger the given address is ignored and the mail goes to the Windows user name
        /// at a fixed domain.
        /// </summary>
        public bool Send(string MailTo)
        {
            MailMessage Message = InitMailMessage();

            Message.To.Clear();
            if (System.Diagnostics.Debugger.IsAttached)
                Message.To.Add(System.Environment.UserName + "@dorvavio.com");
            else
                Message.To.Add(MailTo);

            return Send(Message);
        }
        public bool Send(string MailTo, string Subject, string Message)
        {
            if (MailTo.Length == 0) return false;

            MailMessage msg = InitMailMessage();
            // Only this message gets the given subject and body; MailSubject and MailBody stay as
            // they were.
            msg.Subject = Subject;
            msg.Body = Message;

            msg.To.Clear();
            if (System.Diagnostics.Debugger.IsAttached)
                msg.To.Add(System.Environment.UserName + "@dorvavio.com");
            else
                msg.To.Add(MailTo);

            return Send(msg);
        }
        /// <summary>
        /// Treats the first column of every row as a recipient address and sends each its own
        /// message. Like the array overload, it returns true regardless of the results.
        /// </summary>
        public bool Send(System.Data.DataTable Table)
        {
            foreach (System.Data.DataRow dr in Table.Rows)
            {
                MailMessage Message = InitMailMessage();
                Message.To.Clear();
                Message.To.Add(dr[0].ToString());
                Send(Message);
            }
            return true;
        }

        /// <summary>
        /// A new client is made per message, and credentials are always set from the username and
        /// password, even when these are empty.
        /// </summary>
        private SmtpClient InitSmtpClient()
        {
            SmtpClient SmtpMail = new SmtpClient(_strSMTPServer, _intSMTPPort);

            SmtpMail.Credentials = new NetworkCredential(_strSMTPUsername, _strSMTPPassword);
            SmtpMail.EnableSsl = _blnSMTPSSL;
            return SmtpMail;
        }

        protected MailMessage InitMailMessage()
        {
            MailMessage Message = new MailMessage();
            // The sender address doubles as its display name; an empty or malformed _strFrom makes
            // MailAddress throw, so MailFrom must be set before any Send.
            MailAddress FromEmail = new MailAddress(_strFrom, _strFrom);

            Message.From = FromEmail;
            Message.Subject = _strSubject;
            Message.Body = _strBody;

            return Message;
        }

        protected bool Send(MailMessage Message)
        {
            SmtpClient SmtpMail = InitSmtpClient();
            return Send(SmtpMail, Message);
        }
        /// <summary>
        /// Exceptions other than SmtpFailedRecipientException propagate to the caller.
        /// </summary>
        bool Send(SmtpClient Client, MailMessage Message)
        {
            bool Sent = true;
            string temp;
            int i;
            SmtpStatusCode StatusCode;

            try
            {
                temp = "";
                // With SendAsync, errors during delivery arrive through the client's SendCompleted
                // event rather than being thrown here; temp is passed as the user token.
                if (this._blnSendAsync)
                    Client.SendAsync(Message, temp);
                else
                    Client.Send(Message);
                
            }
            catch (SmtpFailedRecipientException Exception)
            {
                // A single failed recipient throws the singular exception, several the plural one.
                SmtpFailedRecipientException[] Failures = Exception is SmtpFailedRecipientsException ? ((SmtpFailedRecipientsException)Exception).InnerExceptions : new[] { Exception };
                // Sent is set to false for every failure, so the result reflects the last failure
                // processed, and each qualifying failure resends the whole message. For example,
                // with retries on, two busy mailboxes whose resends both succeed send the message
                // two more times and give true.
                for (i = 0; i < Failures.Length; i++)
                {
                    Sent = false;
                    StatusCode = Failures[i].StatusCode;
                    // Only busy or unavailable mailboxes are retried; any other status code leaves
                    // Sent false.
                    if (StatusCode == SmtpStatusCode.MailboxUnavailable || StatusCode == SmtpStatusCode.MailboxBusy)
                    {
                        try
                        {
                            if (this._blnTryAgianOnFailure)
                            {
                                // Blocks the calling thread for the full delay, even when
                                // SendAsync is on.
                                System.Threading.Thread.Sleep(this._intTryAgainDelayTime);
                                temp = "";
                                if (this._blnSendAsync)
                                    Client.SendAsync(Message, temp);
                                else
                                    Client.Send(Message);
                                Sent = true;
                            }
                        }
                        catch
                        {
                            // A failed resend is swallowed and shows only as the false result.
                            Sent = false;
                        }
                    }
                }
            }
            return Sent;
        }

        /// <summary>
        /// Tries a direct cast, then bool.Parse, then an integer test, and falls back to false. For
        /// example, 'True' parses to true, '1' or '-3' give true through the integer test, '0'
        /// gives false, and 'yes' or null end at false.
        /// </summary>
        private bool CBool(object value)
        {
            try
            {
                return (bool)value;
            }
            catch { }
            try
            {
                return bool.Parse(value.ToString());
            }
            catch { }
            try
            {
                return (int.Parse(value.ToString()) == 0) ? false : true;
            }
            catch { }
            return false;
        }
    }
}
