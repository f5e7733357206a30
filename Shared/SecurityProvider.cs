using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// SecurityProvider: reversible encryption of the passwords that the database holds
/// (login compares the encrypted text, forgot password decrypts it).
/// </summary>
public class SecurityProvider
{
	public string RCVEncPwd(string password)
	{
		using (ICryptoTransform encryptor = CreateAes().CreateEncryptor())
		{
			byte[] data = Encoding.UTF8.GetBytes(password ?? "");
			return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
		}
	}

	public string RCVDecPwd(string encryptedPassword)
	{
		if (string.IsNullOrEmpty(encryptedPassword)) return "";
		using (ICryptoTransform decryptor = CreateAes().CreateDecryptor())
		{
			byte[] data = Convert.FromBase64String(encryptedPassword);
			return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
		}
	}

	private static Aes CreateAes()
	{
		Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes("RCV-Password-Key", Encoding.UTF8.GetBytes("RCVSaltV"), 1000);
		Aes aes = Aes.Create();
		aes.Key = keyBytes.GetBytes(32);
		aes.IV = keyBytes.GetBytes(16);
		return aes;
	}
}
