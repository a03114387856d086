/*
 * Static helpers for hashing and encryption, each keeping its key in a static field that has to be
 * set before use. MD5Extract returns a lowercase hex MD5 digest, while MD5Encrypt and MD5Decrypt
 * run Rijndael in ECB mode with PKCS7 padding, keyed by the MD5Key string, and pass ciphertext as
 * Base64. The RSA pair works from XML key strings, and the AES pair derives its IV from the key.
 * Text written by an Encrypt method is read back by the matching Decrypt with the same key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// ===============加密解密===============
/// </summary>
public class EncryptionAndDecryption : MonoBehaviour
{
    #region MD5 加密解密
    /// <summary>
    /// ========MD5摘要加密========
    /// </summary>
    /// <param name="data">摘要数据</param>
    /// <returns></returns>
    public static string MD5Extract(byte[] data)
    {
        //创建MD5摘要对象
        MD5 md5 = MD5.Create();
        //开始加密
        byte[] md5Data = md5.ComputeHash(data);
        // Each of the 16 digest bytes becomes two lowercase hex digits, giving a 32-character
        // string; byte 0x0A becomes "0a".
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < md5Data.Length; i++)
        {
            //加密后的数据转化16进制后存储在字符串中
            str.Append(md5Data[i].ToString("x2"));
        }
        return str.ToString();
    }
    /// <summary>
    /// ========MD5摘要加密========
    /// </summary>
    /// <param name="data">摘要数据</param>
    /// <returns></returns>
    public static string MD5Extract(string data)
    {
        //创建MD5摘要对象
        MD5 md5 = MD5.Create();
        //开始加密
        byte[] md5Data = md5.ComputeHash(Encoding.UTF8.GetBytes(data));
        // Matches the byte[] overload after UTF-8 encoding, so a string and its UTF-8 bytes give
        // the same digest.
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < md5Data.Length; i++)
        {
            //加密后的数据转化16进制后存储在字符串中
            str.Append(md5Data[i].ToString("x2"));
        }
        return str.ToString();
    }
    //MD5密匙
    private static string MD5Key;
    /// <summary>
    /// ========设置MD5密匙========
    /// </summary>
    /// <param name="data"></param>
    public static void SetMD5Key(string data)
    {
        // Nothing is checked here; the string's UTF-8 bytes become the Rijndael key, so they must
        // be 16, 24 or 32 bytes long or setting Key throws in MD5Encrypt and MD5Decrypt.
        MD5Key = data;
    }
    /// <summary>
    /// ========MD5加密========
    /// </summary>
    /// <param name="data"></param>
    public static string MD5Encrypt(string data)
    {
        // ECB uses no IV, so the same plaintext and key always give the same Base64 text.
        byte[] keyData = Encoding.UTF8.GetBytes(MD5Key);
        //创建加密替换规则
        RijndaelManaged rijndael = new RijndaelManaged();
        //调整为ECB加密模式
        rijndael.Key = keyData;
        rijndael.Mode = CipherMode.ECB;
        //设置数据长度不够的时候的补充方式
        rijndael.Padding = PaddingMode.PKCS7;
        //创建加密器
        ICryptoTransform decrypt = rijndael.CreateEncryptor();
        //加密
        byte[] result = decrypt.TransformFinalBlock(Encoding.UTF8.GetBytes(data), 0, Encoding.UTF8.GetBytes(data).Length);
        // Base64 keeps the ciphertext storable as text, as in the PlayerPrefs values read by
        // AndroidStudioTest.
        return Convert.ToBase64String(result, 0, result.Length);
    }
    /// <summary>
    /// ========MD5解密========
    /// </summary>
    /// <param name="data">解密数据</param>
    public static string MD5Decrypt(string data)
    {
        // Mirrors MD5Encrypt with the same key, ECB and PKCS7. Input that is not Base64 throws
        // FormatException, and a wrong key usually fails the padding check with a
        // CryptographicException.
        byte[] keyData = Encoding.UTF8.GetBytes(MD5Key);
        //创建解密替换规则
        RijndaelManaged rijndael = new RijndaelManaged();
        //调整为ECB加密模式
        rijndael.Key = keyData;
        rijndael.Mode = CipherMode.ECB;
        //设置数据长度不够的时候的补充方式
        rijndael.Padding = PaddingMode.PKCS7;
        //创建解密器
        ICryptoTransform decrypt = rijndael.CreateDecryptor();
        //解密
        byte[] result = decrypt.TransformFinalBlock(Convert.FromBase64String(data), 0, Convert.FromBase64String(data).Length);
        return Encoding.UTF8.GetString(result);
    }
    #endregion
    #region RSA加密解密
    //RSA密匙对
    private static string RSAPrivateKey;
    public static string RSAPublicKey;
    /// <summary>
    /// ========创建RSA公匙和私匙========
    /// </summary>
    public static void CreateRSAKey()
    {
        // A new provider generates a fresh key pair; ToXmlString(true) includes the private
        // parameters, and false gives only the public ones.
        RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
        //创建后以xml形式返回公匙和私匙
        RSAPrivateKey = RSA.ToXmlString(true);
        RSAPublicKey = RSA.ToXmlString(false);
    }
    /// <summary>
    /// ========设置Key========
    /// </summary>
    /// <param name="privateKey">私匙</param>
    /// <param name="publicKey">公匙</param>
    public static void SetRSAKey(string privateKey, string publicKey)
    {
        // A null argument keeps the current key, so either key can be replaced on its own.
        if (privateKey != null)
        {
            RSAPrivateKey = privateKey;
        }
        if (publicKey != null)
        {
            RSAPublicKey = publicKey;
        }
    }
    /// <summary>
    /// ========RSA公匙加密二进制字节流========
    /// </summary>
    /// <param name="data">数据二进制字节数组</param>
    public static byte[] RSAEncrypt(byte[] data)
    {
        RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
        RSA.FromXmlString(RSAPublicKey);
        // false selects PKCS#1 v1.5 padding instead of OAEP; data may be at most the modulus size
        // minus 11 bytes, 117 bytes for a 1024-bit key, or Encrypt throws.
        return RSA.Encrypt(data, false);
    }
    /// <summary>
    /// ========RSA公匙加密字符串========
    /// </summary>
    /// <param name="data">数据字符串</param>
    public static string RSAEncrypt(string data)
    {
        RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
        RSA.FromXmlString(RSAPublicKey);
        // The 117-byte limit for a 1024-bit key counts UTF-8 bytes, not characters; the Base64
        // result is what RSADecrypt(string) expects.
        return Convert.ToBase64String(RSA.Encrypt(Encoding.UTF8.GetBytes(data), false));
    }
    /// <summary>
    /// ========RSA私匙解密二进制字节流========
    /// </summary>
    /// <param name="data">数据二进制字节数组</param>
    public static byte[] RSADecrypt(byte[] data)
    {
        RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
        RSA.FromXmlString(RSAPrivateKey);
        // Needs the private key from CreateRSAKey or SetRSAKey; with only public XML loaded,
        // Decrypt throws.
        return RSA.Decrypt(data, false);
    }
    /// <summary>
    /// ========RSA私匙解密字符串========
    /// </summary>
    /// <param name="data">数据字符串</param>
    public static string RSADecrypt(string data)
    {
        RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
        RSA.FromXmlString(RSAPrivateKey);
        byte[] result = RSA.Decrypt(Convert.FromBase64String(data), false);
        return Encoding.UTF8.GetString(result);
    }
    #endregion
    #region AES加密解密
    //AES密匙
    private static string AESKey;
    //AES密匙偏移量
    private static string AESIv;
    /// <summary>
    /// ========设置ASE密匙========
    /// </summary>
    /// <param name="key">密匙</param>
    public static void SetAESKey(string key)
    {
        // Null leaves both the key and the IV unchanged.
        if (key != null)
        {
            AESKey = key;
            string str1 = "";
            string str2 = "";
            // The IV is the last seven characters followed by the first nine. For
            // "ABCDEFGHIJKLMNOP", str2 gets "ABCDEFGHI" and str1 gets "JKLMNOP", so AESIv is
            // "JKLMNOPABCDEFGHI", one 16-character block; the else-if keeps a character that went
            // into str2 out of str1.
            for (int i = 0; i < AESKey.Length; i++)
            {
                //前9个字符加入字符串2
                if (i < 9)
                {
                    str2 += AESKey[i].ToString();
                }
                //最后7个字符加入字符串1
                else if (AESKey.Length - i <= 7)
                {
                    str1 += AESKey[i].ToString();
                }
            }
            //最后7个字符在前 前9个字符在后 组成偏移量
            AESIv = str1 + str2;
        }
    }
    /// <summary>
    /// ========AES加密========
    /// </summary>
    /// <param name="data">数据</param>
    public static string AESEncrypt(string data)
    {
        byte[] dataBytes = Encoding.UTF8.GetBytes(data);
        byte[] keyBytes = Encoding.UTF8.GetBytes(AESKey);
        byte[] ivBytes = Encoding.UTF8.GetBytes(AESIv);
        //创建AES加密替换规则
        Aes aes = Aes.Create();
        //创建两个缓冲流 一个用来存数据一个用来缓存数据流
        MemoryStream memoryStream = new MemoryStream();
        // Aes.Create defaults to CBC with PKCS7 padding; the key must be 16, 24 or 32 UTF-8 bytes
        // and the IV 16 bytes, which SetAESKey's derivation gives for keys of at least 16
        // single-byte characters.
        CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
        //将加密数据对象写入缓存流
        cryptoStream.Write(dataBytes, 0, dataBytes.Length);
        //将所有的缓冲流数据块写进流里 因为流是结合的最后还会存在一些走散掉不能写入流的
        cryptoStream.FlushFinalBlock();
        //流分two个并且存在一起 所有数据应该是缓存流
        byte[] result = memoryStream.ToArray();
        // The array was taken after FlushFinalBlock wrote the padded last block, so it holds the
        // whole ciphertext; without that call the final block would be missing.
        cryptoStream.Close();
        cryptoStream.Dispose();
        memoryStream.Close();
        memoryStream.Dispose();
        return Convert.ToBase64String(result);
    }
    /// <summary>
    /// ========AES解密========
    /// </summary>
    /// <param name="data">数据</param>
    public static string AESDecrypt(string data)
    {
        byte[] dataBytes = Convert.FromBase64String(data);
        byte[] keyBytes = Encoding.UTF8.GetBytes(AESKey);
        byte[] ivBytes = Encoding.UTF8.GetBytes(AESIv);
        //创建AES解密替换规则
        Aes aes = Aes.Create();
        //创建两个缓冲流 一个用来存数据一个用来缓存数据流
        MemoryStream memoryStream = new MemoryStream();
        // Writes the Base64-decoded ciphertext through a decryptor; FlushFinalBlock removes the
        // padding and usually throws on a wrong key, a wrong IV or truncated data.
        CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
        //将解密数据对象写入缓存流
        cryptoStream.Write(dataBytes, 0, dataBytes.Length);
        //将所有的缓冲流数据块写进流里 因为流是结合的最后还会存在一些走散掉不能写入流的
        cryptoStream.FlushFinalBlock();
        //流分two个并且存在一起 所有数据应该是缓存流
        byte[] result = memoryStream.ToArray();
        cryptoStream.Close();
        cryptoStream.Dispose();
        memoryStream.Close();
        memoryStream.Dispose();
        return Encoding.UTF8.GetString(result);
    }
    #endregion
}
