using System;
using System.IO;
using System.Security.Cryptography;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// Whether the messages of a connection are encrypted, and the shared key (the terminal's
    /// communication password). When enabled, each message goes as a random 16-byte IV, the
    /// AES-256-CBC ciphertext and an HMAC-SHA256 of both; the AES and HMAC keys are the two halves
    /// of SHA-512 of Key. A message that fails the HMAC (a peer with another key) throws
    /// CryptographicException.
    /// </summary>
    public class EncryptionConfiguration
    {
        private const int IvLength = 16;
        private const int MacLength = 32;

        public bool Enabled { get; set; }
        public byte[] Key { get; set; }

        public byte[] Encrypt(byte[] data)
        {
            if (!Enabled)
                return data;

            byte[] aesKey, macKey;
            DeriveKeys(out aesKey, out macKey);
            using (var aes = Aes.Create())
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                byte[] cipher;
                using (var encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(data, 0, data.Length);

                var message = new byte[IvLength + cipher.Length + MacLength];
                Buffer.BlockCopy(aes.IV, 0, message, 0, IvLength);
                Buffer.BlockCopy(cipher, 0, message, IvLength, cipher.Length);
                using (var hmac = new HMACSHA256(macKey))
                    Buffer.BlockCopy(hmac.ComputeHash(message, 0, IvLength + cipher.Length), 0, message, IvLength + cipher.Length, MacLength);
                return message;
            }
        }

        public byte[] Decrypt(byte[] message)
        {
            if (!Enabled)
                return message;
            if (message.Length < IvLength + MacLength)
                throw new CryptographicException("Message too short");

            byte[] aesKey, macKey;
            DeriveKeys(out aesKey, out macKey);
            int cipherLength = message.Length - IvLength - MacLength;
            using (var hmac = new HMACSHA256(macKey))
            {
                byte[] mac = hmac.ComputeHash(message, 0, IvLength + cipherLength);
                int difference = 0;
                for (int i = 0; i < MacLength; i++)
                    difference |= mac[i] ^ message[IvLength + cipherLength + i];
                if (difference != 0)
                    throw new CryptographicException("Message authentication failed");
            }

            using (var aes = Aes.Create())
            {
                aes.Key = aesKey;
                var iv = new byte[IvLength];
                Buffer.BlockCopy(message, 0, iv, 0, IvLength);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(message, IvLength, cipherLength);
            }
        }

        private void DeriveKeys(out byte[] aesKey, out byte[] macKey)
        {
            byte[] hash;
            using (var sha = SHA512.Create())
                hash = sha.ComputeHash(Key ?? new byte[0]);
            aesKey = new byte[32];
            macKey = new byte[32];
            Buffer.BlockCopy(hash, 0, aesKey, 0, 32);
            Buffer.BlockCopy(hash, 32, macKey, 0, 32);
        }
    }
}
