/*
 * Turns text into Base64 ciphertext and back with Rijndael in CBC mode. Both public methods build
 * the cipher through CreateCipher from the same six settings, so a text decrypts only with the
 * exact pass phrase, salt, hash name, iteration count, vector and key size that encrypted it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AlviLio
{
    /// <summary>
    /// Encrypts and decrypts the stored data with Rijndael; the key is derived from the pass
    /// phrase and the salt.
    /// </summary>
    internal class clsRijndaelSimple
    {
        public string Encrypt(string sPlainText, string sPassPhrase, string sSaltValue, string sHashAlgorithm,
            int nPasswordIterations, string sInitVector, int nKeySize)
        {
            byte[] arrPlain = Encoding.UTF8.GetBytes(sPlainText);
            using (ICryptoTransform oTransform = CreateCipher(sPassPhrase, sSaltValue, sHashAlgorithm,
                nPasswordIterations, sInitVector, nKeySize).CreateEncryptor())
            {
                // TransformFinalBlock takes the whole buffer in one call and pads the last block
                // before the bytes are Base64 encoded.
                return Convert.ToBase64String(oTransform.TransformFinalBlock(arrPlain, 0, arrPlain.Length));
            }
        }

        public string Decrypt(string sCipherText, string sPassPhrase, string sSaltValue, string sHashAlgorithm,
            int nPasswordIterations, string sInitVector, int nKeySize)
        {
            // Input that is not valid Base64 throws FormatException here, and nothing in this
            // class catches it.
            byte[] arrCipher = Convert.FromBase64String(sCipherText);
            using (ICryptoTransform oTransform = CreateCipher(sPassPhrase, sSaltValue, sHashAlgorithm,
                nPasswordIterations, sInitVector, nKeySize).CreateDecryptor())
            {
                return Encoding.UTF8.GetString(oTransform.TransformFinalBlock(arrCipher, 0, arrCipher.Length));
            }
        }

        private RijndaelManaged CreateCipher(string sPassPhrase, string sSaltValue, string sHashAlgorithm,
            int nPasswordIterations, string sInitVector, int nKeySize)
        {
            PasswordDeriveBytes oKey = new PasswordDeriveBytes(sPassPhrase, Encoding.ASCII.GetBytes(sSaltValue),
                sHashAlgorithm, nPasswordIterations);
            RijndaelManaged oCipher = new RijndaelManaged();
            oCipher.Mode = CipherMode.CBC;
            // nKeySize is in bits, so 256 takes 32 bytes from the derived key stream.
            oCipher.Key = oKey.GetBytes(nKeySize / 8);
            // Each ASCII character gives one byte, so the vector string needs as many characters
            // as the block has bytes: 16 for the default 128-bit block.
            oCipher.IV = Encoding.ASCII.GetBytes(sInitVector);
            return oCipher;
        }
    }
}
