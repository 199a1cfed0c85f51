/*
 * Reads a fixed export through LicenseFileReader and checks the subscription and the flat list of
 * products it yields, one product per key. The reads are run with SkipDuplicateKeys and SkipVLKs
 * first off, then on.
 */
using System.IO;
using System.Linq;
using MSDNKeys.Logic;
using Xunit;

// The reader's settings and the store's folder are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MSDNKeys.Tests
{
    public class LicenseFileReaderTests
    {
        /// <summary>
        /// Writes an exported file with one subscription and five keys: a repeated retail key and
        /// a volume license key (ID -3).
        /// </summary>
        internal static string WriteExport(string folder)
        {
            // The file goes into the folder the caller gives; the caller creates and deletes that
            // folder.
            string path = Path.Combine(folder, "export.xml");
            File.WriteAllText(path,
                "<root><YourSubscription><Subscription Type=\"Professional\" Name=\"Dev\"><SubscriptionGuid>g-1</SubscriptionGuid></Subscription></YourSubscription>" +
                "<YourKey><Product_Key Name=\"Editor\" KeyRetrievalNote=\"note\">" +
                "<Key ID=\"1\" Type=\"Retail\" ClaimedDate=\"3/5/2010\">AAA</Key>" +
                "<Key ID=\"2\" Type=\"Static Activation Key\" ClaimedDate=\"1/2/2009\" notes=\"pc\">BBB</Key>" +
                "<Key ID=\"1\" Type=\"Retail\" ClaimedDate=\"3/5/2010\">AAA</Key></Product_Key>" +
                "<Product_Key Name=\"System\"><Key ID=\"-3\" Type=\"Volume\">VVV</Key><Key ID=\"4\" Type=\"Multiple Activation\">MMM</Key></Product_Key>" +
                "</YourKey></root>");
            return path;
        }

        static MySubscription Read(bool skipDuplicateKeys, bool skipVLKs)
        {
            // A random folder under the temporary path keeps each read's file apart.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Settings.SkipDuplicateKeys = skipDuplicateKeys;
            Settings.SkipVLKs = skipVLKs;
            try
            {
                return new LicenseFileReader().ReadExportedFile(WriteExport(folder));
            }
            finally
            {
                // The finally sets the static settings to true and false and removes the folder
                // even when reading throws, so later tests start from these values.
                Settings.SkipDuplicateKeys = true;
                Settings.SkipVLKs = false;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ReadsEveryKeyWithItsProductAndSubscription()
        {
            MySubscription read = Read(false, false);

            Subscription subscription = Assert.Single(read.Subscriptions);
            Assert.Equal(new[] { "Dev", "Professional", "g-1" }, new[] { subscription.Name, subscription.Type, subscription.Guid });
            // With both settings off, the keys come back in document order, including the repeated
            // AAA and the volume key.
            Assert.Equal(new[] { "AAA", "BBB", "AAA", "VVV", "MMM" }, read.Products.Select(p => p.LicenseKey.LicenseKeyString));

            // Products[1] is BBB: it carries its product's name and retrieval note, plus its key's
            // ID, type, claimed date and notes attribute, all as strings.
            Product second = read.Products[1];
            Assert.Equal(new[] { "Editor", "note", "2", "Static Activation Key", "1/2/2009", "pc" },
                new[] { second.Name, second.RetrievalNote, second.LicenseKey.Id, second.LicenseKey.Type, second.LicenseKey.ClaimedDate, second.LicenseKey.Notes });
            // Products[3] is VVV from the System product, which has no KeyRetrievalNote attribute.
            Assert.Null(read.Products[3].RetrievalNote);
        }

        [Fact]
        public void SkipsRepeatedKeysOfAProductAndVolumeLicenseKeysWhenSet()
        {
            MySubscription read = Read(true, true);

            // The second AAA of Editor and the volume key VVV drop out; the other three keep their
            // order.
            Assert.Equal(new[] { "AAA", "BBB", "MMM" }, read.Products.Select(p => p.LicenseKey.LicenseKeyString));
        }
    }
}
