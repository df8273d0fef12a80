#region Namespace

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

#endregion Namespace

namespace TORSALIO.Utilities
{
    /// <summary>
    /// Hashes, AES encryption and binary serialization of the data sent to the update service.
    /// </summary>
    public class DataCryptor
    {
        /// <summary>
        /// Returns the MD5 hash of a text as a hex string.
        /// </summary>
        public static string getMD5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Returns the SHA256 hash of a password, used as the AES key.
        /// </summary>
        public static byte[] getSHA256(string text)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        /// <summary>
        /// Encrypts the data with AES; the random IV is put in front of the result.
        /// </summary>
        public static byte[] Encrypt(byte[] data, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
                    byte[] result = new byte[aes.IV.Length + encrypted.Length];
                    aes.IV.CopyTo(result, 0);
                    encrypted.CopyTo(result, aes.IV.Length);
                    return result;
                }
            }
        }

        /// <summary>
        /// Decrypts data made by Encrypt with the same key.
        /// </summary>
        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.Key = key;
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }

        /// <summary>
        /// Serializes an object with the BinaryFormatter.
        /// </summary>
        public static byte[] ObjectToBytes(object obj)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Deserializes an object made by ObjectToBytes; only the types of the update service's messages are read.
        /// </summary>
        public static object BytesToObject(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return new BinaryFormatter { Binder = new MessageBinder() }.Deserialize(stream);
            }
        }

        /// <summary>
        /// Binds the lists of strings and the dictionary of them that the update service exchanges; refuses any other type.
        /// </summary>
        private class MessageBinder : SerializationBinder
        {
            private static readonly Type[] Allowed = { typeof(List<string>), typeof(Dictionary<string, List<string>>),
                typeof(KeyValuePair<string, List<string>>), EqualityComparer<string>.Default.GetType() };

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(Allowed, type) < 0)
                    throw new SerializationException("Not a message type: " + typeName);
                return type;
            }
        }
    }
}
