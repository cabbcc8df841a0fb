/*
 * Computes an MD5 digest of a file's contents as an uppercase hex string and compares two files by
 * those digests.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DrabeTia.Client
{
	internal static class FileHash
	{
		public static string CalulateMD5CheckSum(string filePath)
		{
			string result = null;


			MD5CryptoServiceProvider Md5Hasher=new MD5CryptoServiceProvider();
			FileStream F = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

			F.Position = 0;
            byte[] hash = Md5Hasher.ComputeHash(F);
			F.Close();


			// Each byte becomes two uppercase hex digits, e.g. 0x0A gives "0A", so a 16-byte MD5
			// yields 32 characters.
			for (int i = 0; i <= hash.Length - 1; i++) {
				result += string.Format("{0:X2}", hash[i]);
			}
			return result;
		}

		public static bool AreFilesEqual(string filepath1, string filepath2) {
			string t1 = CalulateMD5CheckSum(filepath1);
			string t2 = CalulateMD5CheckSum(filepath2);

			return t1.Equals(t2);
		}



	}
}
