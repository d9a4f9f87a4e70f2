// Stand-in for Windows Simple MAPI (MAPISendMail through the system mail client), which Linux lacks:
// "sending" writes the message to an outbox folder beside the program (outbox/<time>/): message.txt
// with the recipients, subject and body, and a copy of each attachment. Return codes as Simple MAPI's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MAPI
{
    public class MAPINativeMethods
    {
        private const int SUCCESS_SUCCESS = 0;
        private const int MAPI_USER_ABORT = 1;
        private const int MAPI_E_FAILURE = 2;
        private const int MAPI_E_ATTACHMENT_NOT_FOUND = 11;
        private const int MAPI_E_INVALID_RECIPS = 25;

        private readonly List<string> recipientsTo = new List<string>();
        private readonly List<string> attachments = new List<string>();
        private string lastError = string.Empty;

        /// <summary>The folder the messages are written to.</summary>
        public static string OutboxDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outbox");

        public void AddRecipientTo(string address) => recipientsTo.Add(address);

        public void AddAttachment(string path) => attachments.Add(path);

        /// <summary>Sends the message as the mail client's "new message" window would; returns a MAPI code.</summary>
        public int SendMailPopup(IntPtr hwnd, string subject, string body)
        {
            if (recipientsTo.Count == 0)
                return MAPI_E_INVALID_RECIPS;
            foreach (string file in attachments)
                if (!File.Exists(file))
                {
                    lastError = file;
                    return MAPI_E_ATTACHMENT_NOT_FOUND;
                }
            try
            {
                string dir = Path.Combine(OutboxDir, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
                Directory.CreateDirectory(dir);
                var text = new StringBuilder();
                text.Append("To: ").AppendLine(string.Join("; ", recipientsTo));
                text.Append("Subject: ").AppendLine(subject);
                foreach (string file in attachments)
                    text.Append("Attachment: ").AppendLine(Path.GetFileName(file));
                text.AppendLine().Append(body);
                File.WriteAllText(Path.Combine(dir, "message.txt"), text.ToString(), Encoding.UTF8);
                foreach (string file in attachments)
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                return SUCCESS_SUCCESS;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return MAPI_E_FAILURE;
            }
        }

        public string GetLastError(int code)
        {
            switch (code)
            {
                case SUCCESS_SUCCESS: return "Успешно";
                case MAPI_USER_ABORT: return "Отменено пользователем";
                case MAPI_E_ATTACHMENT_NOT_FOUND: return "Вложение не найдено: " + lastError;
                case MAPI_E_INVALID_RECIPS: return "Не указан получатель";
                case MAPI_E_FAILURE: return "Ошибка почтовой системы: " + lastError;
                default: return "Ошибка MAPI " + code;
            }
        }
    }
}
