/*
 * Loads an exported XML file and turns it into one MySubscription holding two flat lists: one
 * Subscription per Subscription element and one Product per Key element. Subscriptions come from
 * /root/YourSubscription, and products from the Key children of each /root/YourKey/Product_Key
 * element. Two settings filter the keys as they are read: SkipVLKs drops keys by ID, and
 * SkipDuplicateKeys drops repeated key strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MSDNKeys
{
    internal class LicenseFileReader
    {
        internal MySubscription ReadExportedFile(string file)
        {
            // Both lists start empty, so a file with no matching elements yields an object with
            // empty lists rather than nulls.
            MySubscription mySubscription = new MySubscription
            {
                Subscriptions = new List<Subscription>(),
                Products = new List<Product>()
            };

            var doc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities that the file
            // references.
            doc.XmlResolver = null;
            doc.Load(file);

            XmlNodeList subscriptions = doc.SelectNodes("/root/YourSubscription/Subscription");
            if (subscriptions != null)
            {
                foreach (XmlNode subscription in subscriptions)
                {
                    string type = null;
                    string name = null;
                    Common.GetAttributeValue(subscription, "Type", out type);
                    Common.GetAttributeValue(subscription, "Name", out name);

                    // The guid stays null when the Subscription element has no SubscriptionGuid
                    // child.
                    string guid = null;
                    XmlNode subscriptionGuid = subscription.SelectSingleNode("SubscriptionGuid");
                    if (subscriptionGuid != null)
                    {
                        guid = subscriptionGuid.InnerText;
                    }

                    mySubscription.Subscriptions.Add(new Subscription
                    {
                        Name = name,
                        Type = type,
                        Guid = guid
                    });
                }
            }

            XmlNodeList products = doc.SelectNodes("/root/YourKey/Product_Key");
            if (products != null)
            {
                foreach (XmlNode node in products)
                {
                    // The set is created anew for each Product_Key element, so duplicates are
                    // caught only within one product; the same key string under two Product_Key
                    // elements is kept twice.
                    HashSet<string> keys = null;
                    if (Logic.Settings.SkipDuplicateKeys)
                    {
                        keys = new HashSet<string>();
                    }
                    string name = null;
                    string retrievalNote = null;
                    Common.GetAttributeValue(node, "Name", out name);
                    Common.GetAttributeValue(node, "KeyRetrievalNote", out retrievalNote);
                    XmlNodeList licenseKeys = node.SelectNodes("Key");
                    if (licenseKeys != null)
                    {
                        foreach (XmlNode licenseKeyNode in licenseKeys)
                        {
                            // Each Key gets its own Product, so a Product_Key element with three
                            // keys yields three Products that share the same Name and
                            // RetrievalNote.
                            Product product = new Product
                            {
                                Name = name,
                                RetrievalNote = retrievalNote
                            };
                            string type = null;
                            string id = null;
                            string claimDate = null;
                            string licenseKeyString = licenseKeyNode.InnerText;
                            string notes = null;
                            Common.GetAttributeValue(licenseKeyNode, "Type", out type);
                            Common.GetAttributeValue(licenseKeyNode, "ClaimedDate", out claimDate);
                            Common.GetAttributeValue(licenseKeyNode, "ID", out id);
                            Common.GetAttributeValue(licenseKeyNode, "notes", out notes);

                            // Matches the ID text exactly. This runs before the duplicate check,
                            // so a skipped key is never added to the set.
                            if (Logic.Settings.SkipVLKs && id == "-3") continue;
                            if (Logic.Settings.SkipDuplicateKeys)
                            {
                                // The set exists here because it was created under the same
                                // setting at the top of this product's loop.
                                if (keys.Contains(licenseKeyString))
                                {
                                    continue;
                                }
                                keys.Add(licenseKeyString);
                            }
                            product.LicenseKey = new Key
                            {
                                ClaimedDate = claimDate,
                                Id = id,
                                Notes = notes,
                                Type = type,
                                LicenseKeyString = licenseKeyString,
                                LastChangedOn = DateTime.Now
                            };
                            mySubscription.Products.Add(product);
                        }
                    }
                }
            }

            return mySubscription;
        }
    }
}
