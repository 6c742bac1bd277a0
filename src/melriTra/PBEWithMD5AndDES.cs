/*
 * Encrypts and decrypts strings with a password. Each call to Encrypt draws a random 8-byte salt
 * and derives key and IV from password plus salt through 1000 MD5 rounds in FindKeyAndIV. It then
 * encrypts with DES, which by default uses CBC mode and PKCS7 padding. The Base64 result holds the
 * salt followed by the ciphertext. Decrypt splits that layout, derives the same key and IV from
 * the stored salt, and so needs the same password.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace melriTra
{
    /// <summary>
    /// 데이타 암호화와 복호화를 위한 클래스
    /// </summary>
    public class PBEWithMD5AndDES
    {
        #region 암호화
        /// <summary>
        /// 문자열을 암호화 함
        /// </summary>
        /// <param name="text"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string Encrypt(string text, string password)
        {
            // 암호화를 위해 string을 byte[]으로 변환한다.
            byte[] input = Encoding.UTF8.GetBytes(text);
            // 랜덤 salt를 생성한다.
            byte[] salt = new byte[8];
            // A fresh salt on every call means the same text and password give different output
            // each time.
            using (RandomNumberGenerator rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(salt);
            }
            // key와 IV를 생성한다.
            byte[] key, IV;
            // password와 salt를 이용해 key와 IV를 생성한다.
            FindKeyAndIV(salt, password, out key, out IV);
            // DES를 이용해 암호화를 수행한다.
            byte[] output;
            using (DESCryptoServiceProvider provider = new DESCryptoServiceProvider())
            using (ICryptoTransform encryptor = provider.CreateEncryptor(key, IV))
            {
                // PKCS7 padding always adds bytes up to the next multiple of 8: 5 input bytes give
                // 8, and 8 give 16.
                output = encryptor.TransformFinalBlock(input, 0, input.Length);
            }
            // salt와 결과를 합쳐 Base64 인코딩으로 변환한다.
            byte[] outBase = new byte[output.Length + salt.Length];
            Array.Copy(salt, outBase, salt.Length);
            // Layout: bytes 0–7 are the salt, the rest is ciphertext. With 16 ciphertext bytes the
            // 24-byte buffer encodes to 32 Base64 characters.
            Array.Copy(output, 0, outBase, salt.Length, output.Length);
            return Convert.ToBase64String(outBase);
        }

        /// <summary>
        /// 암호화된 문자열을 복호화함.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string Decrypt(string text, string password)
        {
            // 암호화된 결과물을 위해 string을 byte[]으로 변환한다.
            byte[] outBase = Convert.FromBase64String(text);
            // Base64인코딩으로 변환된 결과물에서 salt를 분리해 낸다.
            byte[] salt = new byte[8];
            // The decoded data must be at least 8 bytes long, since the first 8 are taken as the
            // salt.
            byte[] output = new byte[outBase.Length - salt.Length];
            Array.Copy(outBase, salt, salt.Length);
            Array.Copy(outBase, salt.Length, output, 0, output.Length);
            // key와 IV를 생성한다.
            byte[] key, IV;
            // password와 salt를 이용해 key와 IV를 생성한다.
            FindKeyAndIV(salt, password, out key, out IV);
            // DES를 이용해 복호화를 수행한다.
            byte[] input;
            using (DESCryptoServiceProvider provider = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = provider.CreateDecryptor(key, IV))
            {
                // A wrong password or altered data usually fails the padding check and throws
                // CryptographicException.
                input = decryptor.TransformFinalBlock(output, 0, output.Length);
            }
            // 복호화 결과를 string으로 변환한다.
            return Encoding.UTF8.GetString(input);
        }
        /// <summary>
        /// 입력된 패스워드와 salt 바이트 배열로부터 임의의 key 와 초기화 벡터(IV)를 생성해 내는 메서드
        /// </summary>
        private static void FindKeyAndIV(byte[] salt, string password, out byte[] key, out byte[] iv)
        {
            // 패스워드 바이트 배열과 salt 바이트 배열을 하나로 합친다.
            byte[] passBytes = Encoding.UTF8.GetBytes(password);
            // Password bytes come first and the 8 salt bytes follow.
            byte[] saltedPass = new byte[passBytes.Length + salt.Length];
            Array.Copy(passBytes, saltedPass, passBytes.Length);
            Array.Copy(salt, 0, saltedPass, passBytes.Length, salt.Length);
            // 패스워드와 salt 혼합 배열을 이용해 임의의 key 값을 생성한다.
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                // The first round hashes the combined bytes, and each later round hashes the
                // previous 16-byte digest, leaving 16 bytes.
                for (int i = 0; i < 1000; i++)
                {
                    saltedPass = md5.ComputeHash(saltedPass);
                }
            }
            // 생성된 key를 배열의 앞부분과 뒷부분으로 나눠 key와 IV로 사용한다.
            key = new byte[8];
            iv = new byte[8];
            // The digest's first 8 bytes become the DES key and its last 8 become the IV.
            Array.Copy(saltedPass, 0, key, 0, 8);
            Array.Copy(saltedPass, 8, iv, 0, 8);
        }
        #endregion 암호화

    }
}
