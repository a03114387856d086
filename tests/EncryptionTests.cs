/*
 * Round-trips each cipher in EncryptionAndDecryption with no engine or server: MD5 digests, keyed
 * MD5 encryption, RSA on a string and on bytes, and AES.
 */
using System.Text;
using Xunit;

namespace Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void EveryCipherRoundTrips()
        {
            // The well-known MD5 digest of "abc" in lowercase hex; the byte overload must give the
            // same for its UTF-8 bytes.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptionAndDecryption.MD5Extract("abc"));
            Assert.Equal(EncryptionAndDecryption.MD5Extract("abc"), EncryptionAndDecryption.MD5Extract(Encoding.UTF8.GetBytes("abc")));

            EncryptionAndDecryption.SetMD5Key("0123456789abcdef0123456789abcdef");
            string best = EncryptionAndDecryption.MD5Encrypt("12");
            // Encryption must change the text as well as be undone.
            Assert.NotEqual("12", best);
            Assert.Equal("12", EncryptionAndDecryption.MD5Decrypt(best));

            EncryptionAndDecryption.CreateRSAKey();
            Assert.Equal("合成15", EncryptionAndDecryption.RSADecrypt(EncryptionAndDecryption.RSAEncrypt("合成15")));
            Assert.Equal(new byte[] { 1, 2, 3 }, EncryptionAndDecryption.RSADecrypt(EncryptionAndDecryption.RSAEncrypt(new byte[] { 1, 2, 3 })));

            EncryptionAndDecryption.SetAESKey("abcdefghijklmnop");
            string aes = EncryptionAndDecryption.AESEncrypt("红包 300");
            Assert.Equal("红包 300", EncryptionAndDecryption.AESDecrypt(aes));
        }
    }
}
