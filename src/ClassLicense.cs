using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace BravaRio.PrairieDogBash
{
    // licence store of a product in the current user's registry
    public class ClassLicense
    {
        // product
        private Product product;

        // constructor
        public ClassLicense(Product product)
        {
            this.product = product;
        }

        // load temporary key, null when not saved
        public string LoadTempKey()
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\" + this.product))
            {
                return rk == null ? null : rk.GetValue("TempKey") as string;
            }
        }

        // save temporary key
        public void SaveTempKey(string tempKey)
        {
            Save("TempKey", tempKey);
        }

        // save license key
        public void SaveKey(string key)
        {
            Save("Key", key);
        }

        // license key of the registration number, then the last 4 of the temporary key
        public bool IsKeyValid(string key)
        {
            string tempKey = LoadTempKey();
            if (tempKey == null)
            {   // not registered
                return false;
            }
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(this.product + tempKey.Substring(0, 8)));
                return key == BitConverter.ToString(hash, 0, 8).Replace("-", "") + tempKey.Substring(8);
            }
        }

        // write a value under the product's key
        private void Save(string name, string value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\" + this.product))
            {
                rk.SetValue(name, value);
            }
        }
    }
}
