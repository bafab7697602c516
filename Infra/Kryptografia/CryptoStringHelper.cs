/*
 * Encrypts and decrypts strings with a password, using AES with a 256-bit key that PBKDF2 derives
 * from the password and a random 16-byte salt. Encrypt writes salt, IV and ciphertext into one
 * buffer and returns it as Base64. Decrypt reads that same layout back, so both methods must agree
 * on salt size, IV size, iteration count and key length.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Infra.Kryptografia
{
    /// <summary>
    /// Szyfrowanie tekstów (np. połączenia z bazą w plikach ustawień integracji) hasłem: AES-256-CBC, klucz
    /// z hasła i losowej soli (PBKDF2); wynik w Base64: sól, wektor IV, szyfrogram
    /// </summary>
    public static class CryptoStringHelper
    {
        /// <summary>
        /// Both methods use this iteration count; output written under one value cannot be
        /// decrypted under another.
        /// </summary>
        const int Iteracje = 10000;

        public static string Encrypt(string tekst, string haslo)
        {
            byte[] sol = new byte[16];
            using (RandomNumberGenerator los = RandomNumberGenerator.Create()) los.GetBytes(sol);
            using (Aes aes = Aes.Create())
            {
                aes.Key = new Rfc2898DeriveBytes(haslo, sol, Iteracje).GetBytes(32);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(sol, 0, sol.Length);
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the CryptoStream before ms.ToArray writes the final padded block
                    // into the buffer.
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] dane = Encoding.UTF8.GetBytes(tekst);
                        cs.Write(dane, 0, dane.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string zaszyfrowany, string haslo)
        {
            byte[] dane = Convert.FromBase64String(zaszyfrowany);
            // The first 32 bytes are the salt and then the IV, and the rest is ciphertext. Input
            // shorter than 32 bytes makes Array.Copy throw.
            byte[] sol = new byte[16], iv = new byte[16];
            Array.Copy(dane, 0, sol, 0, 16);
            Array.Copy(dane, 16, iv, 0, 16);
            using (Aes aes = Aes.Create())
            {
                aes.Key = new Rfc2898DeriveBytes(haslo, sol, Iteracje).GetBytes(32);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(dane, 32, dane.Length - 32))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }
    }
}
