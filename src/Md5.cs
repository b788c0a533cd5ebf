using System.Security.Cryptography;
using System.Text;

/// <summary>Signs a posted score: the lowercase hex MD5 of the UTF-8 text, as the server checks it.</summary>
public class Md5 {
	public static string Md5Sum(string strToEncrypt) {
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}
}
