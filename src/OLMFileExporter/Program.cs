using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Starts the program and holds the state that the forms share.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// This build is the trial: nothing sets it false.
        /// </summary>
        public static readonly bool isDemo = true;
        public static string demoMSG = "Top 10 items per folder exported in trial version" + Environment.NewLine + "Click on Buy button to purchase the full version";

        public static MainForm objMainForm;
        public static string OLMFile = string.Empty;
        public static string selectedPath = string.Empty;
        public static string LogPATH = string.Empty;
        public static List<olmClass> arrNodes = new List<olmClass>();
        public static ArrayList arrSelectedFolders = new ArrayList();

        // Licences read from the licence file (ReadLic); the passphrase of its lines is not part of this build.
        public static ArrayList arrPurchasedLicense = new ArrayList();
        public static string licFileName = string.Empty;
        public static string EncryptText = string.Empty;

        // Export Options
        public static string ToPST = string.Empty;
        public static string MBoxSingleFile = string.Empty;
        public static string AllOutputLocation = string.Empty;
        public static bool IgnoreEmpty = true;
        public static DateTime startDateFilter;
        public static DateTime endDateFilter;
        public static bool isDateFilterSelected = false;
        public static string OutputType = string.Empty;
        public static string MType = string.Empty;
        public static string FileExtension = "ALL";
        public static bool isAttachmentSingle = false;
        public static bool isTimeZoneUsed = false;
        public static TimeZoneInfo selectedTimeZone = null;

        // IMAP account (AuthenticateAccount)
        public static Aspose.Email.Clients.Imap.ImapClient client = null;
        public static bool isDefaultFoldersIMAP = true;
        public static string strNewFolder = string.Empty;
        public static bool isNewFolder = false;

        /// <summary>
        /// Decrypts one line of the licence file: base64 of a 16-byte IV followed by AES-CBC cipher text, keyed
        /// by the SHA-256 of the passphrase. Throws when the line does not decrypt.
        /// </summary>
        public static string DecryptString(string key, string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Program.objMainForm = new MainForm();
            Application.Run(Program.objMainForm);
        }
    }
}
