#region Namespace

using System;
using System.Security.Cryptography;
using System.Text;

#endregion Namespace

namespace UP2015
{
    /// <summary>
    /// Encrypt / Decrypt a string using TripleDES.
    /// </summary>
    public class CryptorEngine
    {
        /// <summary>
        /// Shared by Encrypt and Decrypt, which must derive the key the same way or decryption
        /// fails.
        /// </summary>
        private static string strKey = "PLACEHOLDER_KEY";

        //Be sure to use the same value of useHashing
        //when encrypting and decrypting.

        /// <summary>
        /// Encrypts a string using TripleDES and returns
        /// the result as a Base64 string.
        /// </summary>
        /// <param name="toEncrypt">String to be encrypted</param>
        /// <param name="useHashing">True/False</param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] bytesKey;

            //If hashing use get hashcode regards to your key
            if (useHashing)
            {
                var md5 = new MD5CryptoServiceProvider();
                // MD5 always yields 16 bytes, a valid two-key TripleDES length, whatever the
                // length of strKey.
                bytesKey = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(strKey));
                md5.Clear();
            }
            else //Otherwise, just use key
            {
                // The bytes are used as they are, so strKey must encode to 16 or 24 bytes or
                // assigning Key throws.
                bytesKey = System.Text.Encoding.UTF8.GetBytes(strKey);
            }

            //Get byte array of the string
            var bytesToEncrypt = Encoding.UTF8.GetBytes(toEncrypt);

            //Set up the encryption objects
            var objTripleDes = new TripleDESCryptoServiceProvider();
            objTripleDes.Key = bytesKey;
            // ECB takes no IV, so Decrypt only has to match the key, mode and padding.
            objTripleDes.Mode = CipherMode.ECB;
            objTripleDes.Padding = PaddingMode.PKCS7;
            // PKCS7 always adds 1 to 8 bytes: a 5-byte input becomes 8 bytes, and an 8-byte input
            // becomes 16, which Base64 writes as 24 characters.
            ICryptoTransform cryptoTransform = objTripleDes.CreateEncryptor();

            //Encrypt the byte array and specify the padding
            //to account for any odd number of bytes
            Byte[] bytesEncrypted = cryptoTransform.TransformFinalBlock(bytesToEncrypt, 0, bytesToEncrypt.Length);

            //Clear memory of TripleDES object
            objTripleDes.Clear();

            //Convert the ecrypted array to a string and return
            return Convert.ToBase64String(bytesEncrypted, 0, bytesEncrypted.Length);
        }

        /// <summary>
        /// Decrypts a string that was previusly
        /// encrypted via TripleDES
        /// </summary>
        /// <param name="cipherString">Encrypted string</param>
        /// <param name="useHashing">True/False</param>
        /// <returns></returns>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            // Nothing here is caught, so invalid Base64 raises FormatException and a wrong key or
            // bad padding raises CryptographicException to the caller.
            byte[] bytesKey;

            //Convert string to encrypted byte array
            byte[] bytesEncrpyted = Convert.FromBase64String(cipherString);

            //If hashing set up hashing
            if (useHashing)
            {
                var md5 = new MD5CryptoServiceProvider();
                bytesKey = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(strKey));
                md5.Clear();
            }
            else
            {
                bytesKey = System.Text.Encoding.UTF8.GetBytes(strKey);
            }

            //Set up TripleDES encryption objects
            var objTripleDes = new TripleDESCryptoServiceProvider();
            objTripleDes.Key = bytesKey;
            objTripleDes.Mode = CipherMode.ECB;
            objTripleDes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cryptoTransform = objTripleDes.CreateDecryptor();

            //now decrypt the encrypted data
            Byte[] bytesDecrypted = cryptoTransform.TransformFinalBlock(bytesEncrpyted, 0, bytesEncrpyted.Length);

            //clear memory
            objTripleDes.Clear();

            //return decryted string.
            return UTF8Encoding.UTF8.GetString(bytesDecrypted);
        }
    }
}
