/*
 * Gathers string crypto helpers: AES encryption and decryption with hex-encoded ciphertext, MD5
 * and SHA-1 digests as lowercase hex, and conversions between bytes and hex. AesEncrypt turns
 * UTF-8 text into ciphertext bytes, and byteToHexStr renders those bytes as uppercase hex.
 * AesDecrypt undoes this with strToToHexByte before decrypting, so both sides must be given the
 * same key string. Test runs one such round trip and logs each stage.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

class EncryptHelper
{
        /// <summary>
        /// Encrypts a sample string, decrypts the result with the same key, and logs all three
        /// values so they can be compared.
        /// </summary>
        public static void Test()
        {
                string sSource;
                string sKey, sResult;

                sKey = "REPLACE_WITH_32_BYTE_AES_KEY_000";
                sSource = "C#AES加密字符串";
                Debug.Log("==============  256位AES加密  ============\n");
                Debug.Log("加密前的字符串：" + sSource);

                sResult = AesEncrypt(sSource, sKey);
                Debug.Log("加密后的字符串：" + sResult);

                sSource = AesDecrypt(sResult, sKey);
                Debug.Log("解密后的字符串：" + sSource);
        }


        // AES加密字符串
        public static string AesEncrypt(string encryptStr, string key)
        {
                // The key is the UTF-8 bytes of the string, so its byte length must be one AES
                // accepts (16, 24 or 32); otherwise setting Key throws.
                byte[] keyArray = Encoding.UTF8.GetBytes(key);
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);
                // ECB with PKCS7 padding needs no IV, so the same plaintext and key always give
                // the same ciphertext. A 5-byte input pads to one 16-byte block.
                RijndaelManaged rDel = new RijndaelManaged { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
                return byteToHexStr(rDel.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length));
        }

        // AesDecrypt解密字符串
        public static string AesDecrypt(string decryptStr, string key)
        {
                // Expects the uppercase or lowercase hex that AesEncrypt produces. A wrong key or
                // altered text makes the padding check in TransformFinalBlock throw.
                byte[] toDecryptArray = strToToHexByte(decryptStr);
                byte[] keyArray = Encoding.UTF8.GetBytes(key);
                RijndaelManaged rDel = new RijndaelManaged { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
                byte[] resultArray = rDel.CreateDecryptor().TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
        }


        ///<summary>  
        ///byte类型数组转换为字符串——byteToHexStr/hexStrTobyte  
        /// </summary>  
        public static string byteToHexStr(byte[] bytes)
        {
                // Null input yields an empty string. Each byte becomes two uppercase digits, so
                // {0x0A, 0xFF} gives "0AFF".
                string returnStr = "";
                if (bytes != null)
                {
                        for (int i = 0; i < bytes.Length; i++)
                        {
                                returnStr += bytes[i].ToString("X2");
                        }
                }
                return returnStr;
        }

        ///<summary>      
        ///十六进制字符串转换为字节数组  
        /// </summary>  
        ///<param name="hexString">十六进制字符串.</param>  
        /// <returns>转换后的字节数组.</returns>  
        private static byte[] strToToHexByte(string hexString)
        {
                // Spaces are removed first, so "0A FF" parses like "0AFF". Each pair of digits
                // becomes one byte.
                hexString = hexString.Replace(" ", "");
                if ((hexString.Length % 2) != 0)
                        hexString += " ";
                byte[] returnBytes = new byte[hexString.Length / 2];
                for (int i = 0; i < returnBytes.Length; i++)
                        returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
                return returnBytes;
        }

        private static string HexString2BinString(string hexString)
        {
                string result = string.Empty;
                foreach (char c in hexString)
                {
                        // Each hex digit is written as its binary digits, read back as a decimal
                        // number, and zero-padded to four places. For example, 'A' → 10 → "1010",
                        // and '3' → 3 → "11" → 11 → "0011".
                        int v = Convert.ToInt32(c.ToString(), 16);
                        int v2 = int.Parse(Convert.ToString(v, 2));
                        result += string.Format("{0:d4}", v2);
                }
                return result;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Md5(string str)
        {
               
                // Uses Encoding.Default, whereas Sha1 uses UTF-8, so non-ASCII input can be hashed
                // from different bytes. The output is 32 lowercase hex characters.
                byte[] data = Encoding.Default.GetBytes(str);//将字符编码为一个字节序列 
                var md5 = MD5.Create();
                byte[] md5Data = md5.ComputeHash(data);//  计算data  字节数组的哈希值   
                StringBuilder sb = new StringBuilder();
                foreach (var t in md5Data)
                {
                        sb.Append(t.ToString("X2").ToLower());
                }
                return sb.ToString();
        }
        
        /// <summary>
        /// Hashes the UTF-8 bytes of str and returns 40 lowercase hex characters.
        /// </summary>
        public static string Sha1(string str)
        {
                byte[] data = Encoding.UTF8.GetBytes(str);//将字符编码为一个字节序列 
                var sha1 = SHA1.Create();
                byte[] sha1Data = sha1.ComputeHash(data);//  计算data  字节数组的哈希值   
                StringBuilder sb = new StringBuilder();
                foreach (var t in sha1Data)
                {
                        sb.Append(t.ToString("X2").ToLower());
                }
                return sb.ToString();
        }
}
