/*
 * Encrypts and decrypts strings and files with Rijndael, using a key and IV derived from a
 * passphrase. Setting Passphrase, which the constructor does, hashes it into the key and iv fields
 * that every later call shares. String methods turn text into bytes and pass them to Transform.
 * File methods first store paths in fields and then call Transform with null, which tells it to
 * stream between those files. Failures inside Transform surface as an Exception carrying the
 * StringTable message.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace App
{
    internal class StringCipher
    {
        internal StringCipher(string password)
        {
            Passphrase = password;     //sets a protected password

        }

        /// <summary>
        /// Write-only. Each assignment replaces the key and IV, so text encrypted under an earlier
        /// passphrase can no longer be decrypted by this instance.
        /// </summary>
        internal string Passphrase
        {
            set
            {
                passphrase = value;
                DeriveKeyAndIV(passphrase);     //Sets a protected password
            }
        }


        /// <summary>
        /// Null text fails on the Length check, and that exception is rethrown. With the default
        /// PKCS7 padding the output is rounded up to whole 16-byte blocks: "abc" is 3 bytes, which
        /// become 16 encrypted bytes and then 24 Base64 characters.
        /// </summary>
        internal string Encrypt(string text) 
        {       //Encrypt the given string into Base64
             try
             {
                if (text.Length > 0) {
                    byte[] data = UTF8Encoding.UTF8.GetBytes(text);       //converts the text into bytes
                    return Convert.ToBase64String(Transform(data,CryptoDirection.Encrypt));        //convert encrypted bytes into Base64 and return it
                    }
                return "";
             }
             catch (Exception ex)
             {
                throw ex;
             }

        }

        /// <summary>
        /// Text that is not valid Base64 fails in FromBase64String before any decryption. A wrong
        /// passphrase or altered data usually fails on padding inside Transform and arrives as the
        /// StringTable message.
        /// </summary>
        internal string Decrypt(string base64Text) 
        {        //Decrypt the given Base64 string 
            try
            {
                if (base64Text.Length > 0) {
                    byte[] data = Convert.FromBase64String(base64Text);       //convers Base64 into bytes
                    return UTF8Encoding.UTF8.GetString(Transform(data, CryptoDirection.Decrypt));      //converts decrypted bytes in UTF8
                    }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same steps as Decrypt, but any failure is returned as the exception's
        /// message text in place of the plaintext, so the caller gets a string either way.
        /// </summary>
        internal string DecryptOrMessage(string base64Text)
        {        //Decrypt the given Base64 string 
            try
            {
                if (base64Text.Length > 0)
                {
                    byte[] data = Convert.FromBase64String(base64Text);       //convers Base64 into bytes
                    return UTF8Encoding.UTF8.GetString(Transform(data, CryptoDirection.Decrypt));      //converts decrypted bytes in UTF8
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        internal void EncryptFile(string sourceFile, string targetFile)    //encrypts a file
        {
            try
            {
                // A null or empty argument leaves the path from an earlier call in place, because
                // the paths are fields that persist across calls on the same instance.
                if (sourceFile != null)
                {
                    if (sourceFile.Length > 0)
                        sourcePath = sourceFile;
                }
                if (targetFile != null)
                {
                    if (targetFile.Length > 0)
                        targetPath = targetFile;
                }
                // Passing null data makes Transform skip the in-memory branch and use the stored
                // paths. If either path is still empty, nothing is read or written.
                Transform(null, CryptoDirection.Encrypt);
            }
            catch
            {
                throw new Exception(StringTable.GetString(1735));
            }
        }

        internal void DecryptFile(string sourceFile, string targetFile) //decrypts a file
        {
            try
            {
                if (sourceFile != null)
                {
                    if (sourceFile.Length > 0)
                        sourcePath = sourceFile;
                }
                if (targetFile != null)
                {
                    if (targetFile.Length > 0)
                        targetPath = targetFile;
                }
                Transform(null, CryptoDirection.Decrypt);
            }
            catch
            {
                throw new Exception(StringTable.GetString(1735));
            }
        }

        private void DeriveKeyAndIV(string password)       //Based on a user provided password this will create the key and the initialization vector
        {       
            key = new byte[24];
            iv = new byte[16];
            // SHA-384 yields 48 bytes. Bytes 0 to 23 become the 24-byte (192-bit) key, and bytes
            // 24 to 39 become the 16-byte IV, which matches Rijndael's default 128-bit block.
            // Bytes 40 to 47 are not taken. The same passphrase always gives the same key and IV.
            byte[] bytes = ASCIIEncoding.ASCII.GetBytes(password);
            SHA384Managed saltAndIV = new SHA384Managed();
            byte[] hash = saltAndIV.ComputeHash(bytes);
            // Hash holds the same value that ComputeHash just returned.
            byte[] hashBytes = saltAndIV.Hash;
            for (int i = 0; i < 24; i++)
            {
                key[i] = hashBytes[i];
                
            }
            for (int i = 24; i < 40; i++)
            {
                iv[i - 24] = hashBytes[i];
            }
        }

        private byte[] Transform(byte[] data, CryptoDirection direction)       //execute the encryption/decryption
        {
            
            CryptoStream cunsumerKeyStream = null;
            RijndaelManaged rm = null;
            ICryptoTransform ICryptoTransform = null;
            FileStream inStream = null;
            FileStream outStream = null;
            MemoryStream memoryStream = null;
            try
            {
                rm = new RijndaelManaged();
                rm.Key = key;
                rm.IV = iv;
                if (direction == CryptoDirection.Encrypt)
                    ICryptoTransform = rm.CreateEncryptor();
                else
                    ICryptoTransform = rm.CreateDecryptor();
                // Non-empty data selects the in-memory path and returns its result. Otherwise the
                // file path runs and the method returns null, which only the file methods expect.
                if (data != null && data.Length > 0)
                {
                    memoryStream = new System.IO.MemoryStream();
                    cunsumerKeyStream = new CryptoStream(memoryStream, ICryptoTransform, CryptoStreamMode.Write);
                    cunsumerKeyStream.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the padded last block; without it, the final partial
                    // block would be missing from memoryStream.
                    cunsumerKeyStream.FlushFinalBlock();
                    return memoryStream.ToArray();
                }
                if (sourcePath.Length > 0 && targetPath.Length > 0)
                {
                    inStream = new FileStream(sourcePath, FileMode.Open,System.IO.FileAccess.Read);
                    // FileMode.Create overwrites an existing target file.
                    outStream = new FileStream(targetPath, FileMode.Create, System.IO.FileAccess.Write);
                    cunsumerKeyStream = new CryptoStream(outStream, ICryptoTransform, CryptoStreamMode.Write);
                    int length = 4096;
                    byte[] buffer = new byte[length];
                    int bytesRead;
                    do
                    {
                        // The last pass reads 0 bytes and writes nothing, which ends the loop.
                        bytesRead = inStream.Read(buffer, 0, length);
                        cunsumerKeyStream.Write(buffer, 0, bytesRead);
                    } while (bytesRead > 0);
                    cunsumerKeyStream.FlushFinalBlock();
                }
                return null;
            }
            catch
            {
                // Every failure, including I/O and padding errors, is replaced by one message, so
                // the original exception type is not passed on.
                throw new Exception(StringTable.GetString(1735));
            }
            finally
            {
                // Clear releases the algorithm object's resources, including its key, whether or
                // not the transform succeeded.
                if (rm != null)
                    rm.Clear();
                if (cunsumerKeyStream != null)
                {
                    try
                    {
                        cunsumerKeyStream.Close();
                    }
                    catch (CryptographicException)
                    {       //closing retries a final block that failed, and that failure is already reported
                    }
                }
                if (ICryptoTransform != null)
                    ICryptoTransform.Dispose();
                if (memoryStream != null)
                    memoryStream.Close();
                if (outStream != null)
                    outStream.Close();
                if (inStream != null)
                    inStream.Close();
            }
        }

        //--------------Private variables
        private string passphrase = "";
        private string sourcePath = "";
        private string targetPath = "";
        private byte[] iv;
        private byte[] key;
        internal const string PrimaryTag = "_18_59_import_K348*857";
        internal const string SecondaryTag = "_62_26_import_x566x63d";
        //--------Private types
        private enum CryptoDirection
        {
            Encrypt = 0,
            Decrypt = 1
        }
    }

}
