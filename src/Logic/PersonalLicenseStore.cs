using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace MSDNKeys.Logic
{
    /// <summary>
    /// The user's own key store: a file in the application-data folder whose first line is the
    /// init vector made from the user's salt, and whose second line is the XML of
    /// CurrentSubscription encrypted with the user's password.
    /// </summary>
    public class PersonalLicenseStore
    {
        private const string STORE_FILE_NAME = "PersonalLicenseStore.dat";

        /// <summary>
        /// The folder that holds the store file.
        /// </summary>
        internal static string StoreFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MSDNKeys");

        private readonly SecurityManager m_security;

        public event ProgressDelegate ProgressEvent;

        private PersonalLicenseStore(SecurityManager security)
        {
            m_security = security;
        }

        public MySubscription CurrentSubscription { get; private set; }

        static string StoreFilePath
        {
            get { return Path.Combine(StoreFolder, STORE_FILE_NAME); }
        }

        public static bool IsAvailable
        {
            get { return File.Exists(StoreFilePath); }
        }

        /// <summary>
        /// With a salt, creates a new, empty store encrypted with the password. With a null salt,
        /// opens the existing store, whose file holds the init vector.
        /// </summary>
        public static PersonalLicenseStore Configure(string password, string salt)
        {
            PersonalLicenseStore store;
            if (salt == null)
            {
                store = new PersonalLicenseStore(new SecurityManager(password, File.ReadAllLines(StoreFilePath)[0]));
                store.Reload();
            }
            else
            {
                store = new PersonalLicenseStore(new SecurityManager(password, MakeInitVector(salt)));
                store.CurrentSubscription = new MySubscription();
                store.Save(false);
            }
            return store;
        }

        /// <summary>
        /// SecurityManager needs an init vector of 32 bytes: the first 32 hex digits of the salt's
        /// SHA-256.
        /// </summary>
        static string MakeInitVector(string salt)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(salt));
                return BitConverter.ToString(hash).Replace("-", "").Substring(0, 32);
            }
        }

        /// <summary>
        /// A wrong password either fails to decrypt or gives text that is not the store's XML, so
        /// both end in the same SecurityException.
        /// </summary>
        public void Reload()
        {
            string encrypted = File.ReadAllLines(StoreFilePath)[1];
            try
            {
                using (StringReader reader = new StringReader(m_security.GetDecryptedText(encrypted)))
                {
                    CurrentSubscription = (MySubscription)new XmlSerializer(typeof(MySubscription)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                throw new SecurityException("The password is not correct.", ex);
            }
        }

        public void Save(bool backup)
        {
            if (backup)
                Backup();

            Directory.CreateDirectory(StoreFolder);
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(MySubscription)).Serialize(writer, CurrentSubscription);
                File.WriteAllLines(StoreFilePath, new[] { m_security.InitVector, m_security.GetEncryptedText(writer.ToString()) });
            }
        }

        /// <summary>
        /// Copies the store file beside itself and gives the copy's path.
        /// </summary>
        string Backup()
        {
            string backupFilePath = StoreFilePath + "." + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".bak";
            File.Copy(StoreFilePath, backupFilePath);
            return backupFilePath;
        }

        /// <summary>
        /// Adds the subscriptions the store lacks and each product whose key the store does not
        /// already hold for that product name, then saves.
        /// </summary>
        public ImportResult ImportSubscription(MySubscription subscription)
        {
            ImportResult result = new ImportResult();
            DateTime now = DateTime.Now;

            foreach (Subscription s in subscription.Subscriptions)
            {
                if (!CurrentSubscription.Subscriptions.Exists(c => c.Guid == s.Guid && c.Name == s.Name && c.Type == s.Type))
                    CurrentSubscription.Subscriptions.Add(s);
            }

            for (int i = 0; i < subscription.Products.Count; i++)
            {
                Product product = subscription.Products[i];
                if (!CurrentSubscription.Products.Exists(p => p.Name == product.Name && p.LicenseKey.LicenseKeyString == product.LicenseKey.LicenseKeyString))
                {
                    product.CreatedOn = now;
                    CurrentSubscription.Products.Add(product);
                    result.KeysAdded++;
                }
                OnProgress((i + 1) * 100 / subscription.Products.Count);
            }

            OnProgress(100);
            Save(false);
            return result;
        }

        void OnProgress(int percent)
        {
            if (ProgressEvent != null)
                ProgressEvent(percent);
        }

        /// <summary>
        /// Deletes the store file and empties CurrentSubscription, which the personal tab shares.
        /// </summary>
        public void Reset()
        {
            File.Delete(StoreFilePath);
            CurrentSubscription.Subscriptions.Clear();
            CurrentSubscription.Products.Clear();
        }

        /// <summary>
        /// Backs the file up, then writes the store encrypted with the new password and the same
        /// init vector. The returned store keeps the same CurrentSubscription object.
        /// </summary>
        public PersonalLicenseStore ChangePassword(PersonalLicenseStore store, string newPassword, out string backupFilePath)
        {
            try
            {
                PersonalLicenseStore changed = new PersonalLicenseStore(new SecurityManager(newPassword, store.m_security.InitVector));
                changed.CurrentSubscription = store.CurrentSubscription;
                backupFilePath = store.Backup();
                changed.Save(false);
                return changed;
            }
            catch (Exception ex) when (!(ex is ApplicationException))
            {
                throw new ApplicationException("The password could not be changed. " + ex.Message, ex);
            }
        }
    }
}
