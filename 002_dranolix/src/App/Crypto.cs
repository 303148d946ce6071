using System;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    /// <summary>
    /// The trial check. A host runs as a trial only when it passes the product's trial key: a keyed
    /// hash of the app id under the product's validation key. The default key 0 is never a trial.
    /// </summary>
    internal class Crypto
    {
        private readonly int key;

        internal Crypto(int key)
        {
            this.key = key;
        }

        internal bool CheckTrial(string appId)
        {
            if (key == 0)
                return false;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(ProductRegistry.GetValidationKey(appId))))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(appId));
                return (BitConverter.ToInt32(hash, 0) & int.MaxValue) == key;
            }
        }
    }
}
