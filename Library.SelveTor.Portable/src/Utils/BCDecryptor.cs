/*
 * Decrypts AES-GCM messages given as Base64 text. GetKeys splits the decoded bytes into a 12-byte
 * nonce, a 16-byte tag and the ciphertext, and Decrypt joins the ciphertext and tag again for
 * BouncyCastle and returns the plaintext.
 */
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using System;
using System.Linq;
using Org.BouncyCastle.Crypto.Parameters;


namespace Library.SelveTor.Portable.Utils;

public static class BCDecryptor
{

    public static byte[] Decrypt(byte[] key, string message)
    {
        (byte[] iv, byte[] tag, byte[] cipherText) = GetKeys(message);

        var res = new byte[cipherText.Length];

        var cipher = new GcmBlockCipher(new AesEngine());

        var param = new AeadParameters(new KeyParameter(key), tag.Length * 8, iv);
        cipher.Init(false, param); //init meaning initialisation in the context of a cipher
        // BouncyCastle's GCM decryption expects the tag after the ciphertext, so the tag is
        // appended here; DoFinal checks it and throws if it does not match.
        var cipherBytes = cipherText.Concat(tag).ToArray();

        var length = cipher.ProcessBytes(cipherBytes, 0, cipherBytes.Length, res, 0);
        cipher.DoFinal(res, length);
        return res;
    }

    private static (byte[] iv, byte[] tag, byte[] cipherText) GetKeys(string message)
    {
        var cipherData = Convert.FromBase64String(message);
        var iv = new byte[12];
        Buffer.BlockCopy(cipherData, 0, iv, 0, iv.Length);
        var tag = new byte[16];
        Buffer.BlockCopy(cipherData, 12, tag, 0, tag.Length);
        // Example: 60 decoded bytes leave 32 bytes of ciphertext.
        var cipherText = new byte[cipherData.Length - 28];
        Buffer.BlockCopy(cipherData, 28, cipherText, 0, cipherText.Length);
        return (iv, tag, cipherText);
    }
}
