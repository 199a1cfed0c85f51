/*
 * Encrypts and decrypts strings with a Rijndael cipher whose 256-bit key is the SHA-256 hash of a
 * password and whose IV comes from the supplied string. The constructor checks both strings,
 * builds the cipher once, and keeps one encryptor and one decryptor for every later call.
 * GetEncryptedText turns UTF-8 text into Base64 ciphertext, and GetDecryptedText reverses that
 * path. Empty input maps to an empty string in both directions.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MSDNKeys.Logic
{
    public class SecurityManager
    {
        HashAlgorithm m_hashAlgo;

        ICryptoTransform m_encrypter;
        ICryptoTransform m_decrypter;

        SymmetricAlgorithm m_encAlgo;

        string m_initVector;

        private const int MIN_PASSWORD_LENGTH = 16;
        private const int SEC_KEY_SIZE = 256;
        private const int SEC_BLK_SIZE = 256;

        public SecurityManager(string password, string initVector)
        {
            if (String.IsNullOrEmpty(password))
            {
                throw new ArgumentException("password cannot be null or empty", "password");
            }

            if (String.IsNullOrEmpty(initVector))
            {
                throw new ArgumentException("initVector cannot be null or empty", "initVector");
            }

            // This must run before CreateCipher, which reads m_hashAlgo to derive the key.
            m_hashAlgo = SHA256.Create();

            m_encAlgo = this.CreateCipher(password, initVector);

            m_encrypter = m_encAlgo.CreateEncryptor();
            m_decrypter = m_encAlgo.CreateDecryptor();

            m_initVector = initVector;
        }

        public string GetEncryptedText(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return String.Empty;
            }

            byte[] inData = Encoding.UTF8.GetBytes(input);

            // ISO10126 padding fills with random bytes, so the same input can give different
            // Base64 output on each call.
            return Convert.ToBase64String(m_encrypter.TransformFinalBlock(inData, 0, inData.Length));
        }

        public string GetDecryptedText(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return String.Empty;
            }

            // Invalid Base64 throws a FormatException here, before any decryption is tried.
            byte[] inData = Convert.FromBase64String(input);

            byte[] outData = m_decrypter.TransformFinalBlock(inData, 0, inData.Length);

            return Encoding.UTF8.GetString(outData);
        }

        byte[] GetHash(string s)
        {
            byte[] input = Encoding.ASCII.GetBytes(s);
            return m_hashAlgo.ComputeHash(input);
        }

        string MakeMinLengthString(string s, int minLength)
        {
            if ((minLength - s.Length) < 0) { return (s); }
            // Pads on the right with 'C'; for example, "abc" with minLength 5 gives "abcCC", while
            // longer strings are returned unchanged.
            return s.PadRight(minLength, 'C');
        }

        SymmetricAlgorithm CreateCipher(string password, string initVector)
        {
            // The 256-bit block size needs the UTF-8 bytes of initVector to be exactly 32, or
            // setting IV throws.
            SymmetricAlgorithm symCrypt = new RijndaelManaged()
            {
                KeySize = SEC_KEY_SIZE,
                BlockSize = SEC_BLK_SIZE,
                Padding = PaddingMode.ISO10126,
                Mode = CipherMode.CBC,
                IV = Encoding.UTF8.GetBytes(initVector)
            };

            byte[] inData = Encoding.UTF8.GetBytes(password);

            // SHA-256 gives 32 bytes, which matches the 256-bit KeySize whatever the password
            // length.
            byte[] key = m_hashAlgo.ComputeHash(inData);
            symCrypt.Key = key;

            return symCrypt;
        }

        public string InitVector
        {
            get { return (m_initVector); }
        }
    }
}
