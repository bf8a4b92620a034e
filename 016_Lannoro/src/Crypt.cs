using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lannoro
{
    /// <summary>
    /// Cipher stream for the *.cy8 files and the hardware-id files: AES-256-CBC with a random IV,
    /// followed by an HMAC-SHA256 checksum over IV and cipher text. The key is not held by the code:
    /// it is the application setting "LannoroCryptKey".
    /// Encrypt: write the plain text, then FlushFinal() writes the file.
    /// Decrypt: read the plain text; FlushFinal() tells whether the checksum was right.
    /// </summary>
    public class Crypt : Stream
    {
        public enum Direction
        {
            Decrypt,
            Encrypt
        }

        public const string KeySetting = "LannoroCryptKey";
        const int IvLength = 16;
        const int MacLength = 32;

        private Stream stream;
        private Direction direction;
        private MemoryStream data = new MemoryStream();
        private bool loaded;
        private bool checksumOk;
        private bool written;

        public Crypt(Stream stream, Direction direction)
        {
            this.stream = stream;
            this.direction = direction;
        }

        private static byte[] Key(string purpose)
        {
            string secret = ConfigurationManager.AppSettings[KeySetting];
            if (String.IsNullOrEmpty(secret))
                throw new ConfigurationErrorsException("The setting '" + KeySetting + "' is missing.");
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + secret));
        }

        private static byte[] Mac(byte[] buffer, int count)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Key("mac")))
                return hmac.ComputeHash(buffer, 0, count);
        }

        private static Aes MakeAes()
        {
            Aes aes = Aes.Create();
            aes.Key = Key("enc");
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        private void Load()
        {
            if (loaded)
                return;
            loaded = true;
            MemoryStream all = new MemoryStream();
            stream.CopyTo(all);
            byte[] bytes = all.ToArray();
            if (bytes.Length < IvLength + MacLength)
                return;
            int signedLength = bytes.Length - MacLength;
            byte[] mac = Mac(bytes, signedLength);
            bool same = true;
            for (int i = 0; i != MacLength; ++i)
                same &= mac[i] == bytes[signedLength + i];
            if (!same)
                return;
            try
            {
                using (Aes aes = MakeAes())
                {
                    byte[] iv = new byte[IvLength];
                    Array.Copy(bytes, iv, IvLength);
                    aes.IV = iv;
                    using (ICryptoTransform t = aes.CreateDecryptor())
                    {
                        byte[] plain = t.TransformFinalBlock(bytes, IvLength, signedLength - IvLength);
                        data = new MemoryStream(plain);
                        checksumOk = true;
                    }
                }
            }
            catch (CryptographicException)
            {
            }
        }

        /// <summary>Encrypt: writes the encrypted file. Decrypt: true when the checksum of the file is right.</summary>
        public bool FlushFinal()
        {
            if (direction == Direction.Decrypt)
            {
                Load();
                return checksumOk;
            }
            if (written)
                return true;
            written = true;
            using (Aes aes = MakeAes())
            {
                aes.GenerateIV();
                using (ICryptoTransform t = aes.CreateEncryptor())
                {
                    byte[] plain = data.ToArray();
                    byte[] cipher = t.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] signed = new byte[IvLength + cipher.Length];
                    Array.Copy(aes.IV, signed, IvLength);
                    Array.Copy(cipher, 0, signed, IvLength, cipher.Length);
                    stream.Write(signed, 0, signed.Length);
                    stream.Write(Mac(signed, signed.Length), 0, MacLength);
                    stream.Flush();
                }
            }
            return true;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (direction != Direction.Decrypt)
                throw new NotSupportedException();
            Load();
            return data.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (direction != Direction.Encrypt || written)
                throw new NotSupportedException();
            data.Write(buffer, offset, count);
        }

        public override bool CanRead { get { return direction == Direction.Decrypt; } }
        public override bool CanWrite { get { return direction == Direction.Encrypt; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
