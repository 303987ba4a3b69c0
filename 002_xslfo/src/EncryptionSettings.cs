using xslfo.collections;
using System;
using System.IO;
using System.Text;

/// <summary>
/// The options of the security extension element: passwords and the permissions to deny. Made by
/// DocumentBase.ApplyEncryption and kept by the render context (dts()).
/// </summary>
internal class EncryptionSettings
{
	private DocumentBase document;
	private string userPassword;
	private string ownerPassword;
	private bool denyPrint;
	private bool denyExtract;
	private bool denyModify;

	public EncryptionSettings(DocumentBase document, GenericMap options)
	{
		this.document = document;
		this.userPassword = options.getString("user-password");
		this.ownerPassword = options.getString("owner-password");
		this.denyPrint = "true".Equals(options.getString("deny-print"));
		this.denyExtract = "true".Equals(options.getString("deny-extract"));
		this.denyModify = "true".Equals(options.getString("deny-modify"));
	}

	public DocumentBase GetDocument()
	{
		return document;
	}

	/// <summary>
	/// the user password, "" when none is given
	/// </summary>
	public string GetUserPassword()
	{
		return userPassword == null ? "" : userPassword;
	}

	/// <summary>
	/// the owner password, or null when none is given
	/// </summary>
	public string GetOwnerPassword()
	{
		return ownerPassword;
	}

	public bool IsPrintDenied()
	{
		return denyPrint;
	}

	public bool IsExtractDenied()
	{
		return denyExtract;
	}

	public bool IsModifyDenied()
	{
		return denyModify;
	}

	// The standard security handler of the encrypted file: 128-bit RC4 keys (/V 2 /R 3) made with
	// MD5 from the passwords, the permissions and the first file identifier. Every string
	// and stream of an object is encrypted with the key of that object (RenderedObjectEntry).
	/// <summary>
	/// the key length in bytes: 128 bits
	/// </summary>
	public const int KeyLength = 16;

	/// <summary>
	/// the 32 bytes a password is padded with
	/// </summary>
	private static readonly byte[] passwordPadding = {
		0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
		0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A };

	private byte[] fileId;
	private byte[] key;
	private byte[] ownerEntry;
	private byte[] userEntry;
	private int permissions;

	/// <summary>
	/// the /P value: every permission (bits 3-6 and 9-12) except those denied
	/// </summary>
	public int GetPermissions()
	{
		int p = -4;
		if (IsPrintDenied())
		{
			p &= ~(0x4 | 0x800);
		}
		if (IsModifyDenied())
		{
			p &= ~(0x8 | 0x20 | 0x100 | 0x400);
		}
		if (IsExtractDenied())
		{
			p &= ~0x10;
		}
		return p;
	}

	/// <summary>
	/// the first (and second) element of the file's /ID
	/// </summary>
	public byte[] GetFileId()
	{
		Prepare();
		return fileId;
	}

	/// <summary>
	/// the /Encrypt dictionary of the trailer
	/// </summary>
	public string GetDictionary()
	{
		Prepare();
		return "<< /Filter /Standard /V 2 /R 3 /Length " + (KeyLength * 8) + " /O <" + ToHex(ownerEntry)
			+ "> /U <" + ToHex(userEntry) + "> /P " + permissions + " >>";
	}

	/// <summary>
	/// computes the file identifier, the /O and /U entries and the file key (once)
	/// </summary>
	private void Prepare()
	{
		if (key != null)
		{
			return;
		}
		permissions = GetPermissions();
		fileId = Md5(Formats._1(DateTime.Now.Ticks + "-" + Guid.NewGuid() + "-" + GetUserPassword()));
		string owner = GetOwnerPassword();
		if (ConfigFlags.IsNullOrEmpty(owner))
		{
			// without an owner password, the user password would give full access
			owner = Guid.NewGuid().ToString();
		}

		// /O: the padded user password encrypted with a key from the owner password
		byte[] ownerKey = Md5(Pad(owner));
		for (int i = 0; i < 50; i++)
		{
			ownerKey = Md5(ownerKey);
		}
		ownerEntry = Pad(GetUserPassword());
		for (int i = 0; i < 20; i++)
		{
			ownerEntry = Rc4(XorKey(ownerKey, i), ownerEntry);
		}

		// the file key: user password, /O, /P and the file identifier
		MemoryStream input = new MemoryStream();
		Append(input, Pad(GetUserPassword()));
		Append(input, ownerEntry);
		Append(input, new byte[] { (byte)permissions, (byte)(permissions >> 8), (byte)(permissions >> 16), (byte)(permissions >> 24) });
		Append(input, fileId);
		byte[] fileKey = Md5(input.ToArray());
		for (int i = 0; i < 50; i++)
		{
			fileKey = Md5(fileKey);
		}

		// /U: the digest of the padding and the file identifier, encrypted with the file key
		input = new MemoryStream();
		Append(input, passwordPadding);
		Append(input, fileId);
		byte[] user = Md5(input.ToArray());
		for (int i = 0; i < 20; i++)
		{
			user = Rc4(XorKey(fileKey, i), user);
		}
		userEntry = new byte[32];
		Array.Copy(user, userEntry, 16);
		Array.Copy(passwordPadding, 0, userEntry, 16, 16);
		key = fileKey;
	}

	/// <summary>
	/// the written object (n 0 obj ... endobj) with its strings and its stream data encrypted with
	/// the key of object n; strings become hexadecimal strings
	/// </summary>
	public byte[] EncryptObject(int number, byte[] bytes)
	{
		Prepare();
		byte[] objectKey = new byte[KeyLength + 5];
		Array.Copy(key, objectKey, KeyLength);
		objectKey[KeyLength] = (byte)number;
		objectKey[KeyLength + 1] = (byte)(number >> 8);
		objectKey[KeyLength + 2] = (byte)(number >> 16);
		objectKey = Md5(objectKey);

		MemoryStream output = new MemoryStream();
		int n = bytes.Length;
		int i = 0;
		while (i < n)
		{
			byte c = bytes[i];
			if (c == '(')
			{
				MemoryStream text = new MemoryStream();
				i = ReadLiteralString(bytes, i + 1, text);
				WriteHexString(output, Rc4(objectKey, text.ToArray()));
			}
			else if (c == '<' && i + 1 < n && bytes[i + 1] != '<')
			{
				StringBuilder hex = new StringBuilder();
				for (i++; i < n && bytes[i] != '>'; i++)
				{
					if (Uri.IsHexDigit((char)bytes[i]))
					{
						hex.Append((char)bytes[i]);
					}
				}
				i++;
				if (hex.Length % 2 != 0)
				{
					hex.Append('0');
				}
				byte[] plain = new byte[hex.Length / 2];
				for (int k = 0; k < plain.Length; k++)
				{
					plain[k] = Convert.ToByte(hex.ToString(k * 2, 2), 16);
				}
				WriteHexString(output, Rc4(objectKey, plain));
			}
			else if (c == '<' || c == '%' || IsDelimiterOrSpace(c))
			{
				if (c == '<')
				{
					output.WriteByte(c);
					i++;
				}
				output.WriteByte(bytes[i]);
				i++;
			}
			else
			{
				// a name or a keyword: copied; after the stream keyword comes the stream data
				int start = i;
				for (i++; i < n && !IsDelimiterOrSpace(bytes[i]) && bytes[i] != '/'; i++)
				{
				}
				output.Write(bytes, start, i - start);
				if (c != '/' && i - start == 6 && Encoding.ASCII.GetString(bytes, start, 6) == "stream")
				{
					if (i < n && bytes[i] == '\r')
					{
						output.WriteByte(bytes[i++]);
					}
					if (i < n && bytes[i] == '\n')
					{
						output.WriteByte(bytes[i++]);
					}
					// the data ends at the line feed before the last endstream
					int end = LastIndexOf(bytes, Formats._1("\nendstream"));
					if (end < i)
					{
						end = i;
					}
					byte[] data = new byte[end - i];
					Array.Copy(bytes, i, data, 0, data.Length);
					data = Rc4(objectKey, data);
					output.Write(data, 0, data.Length);
					output.Write(bytes, end, n - end);
					break;
				}
			}
		}
		return output.ToArray();
	}

	/// <summary>
	/// reads a literal string from after its opening bracket; returns the index after its closing
	/// bracket
	/// </summary>
	private static int ReadLiteralString(byte[] bytes, int i, MemoryStream text)
	{
		int depth = 1;
		while (i < bytes.Length)
		{
			byte c = bytes[i++];
			if (c == '\\' && i < bytes.Length)
			{
				byte e = bytes[i++];
				switch ((char)e)
				{
					case 'n': text.WriteByte(10); break;
					case 'r': text.WriteByte(13); break;
					case 't': text.WriteByte(9); break;
					case 'b': text.WriteByte(8); break;
					case 'f': text.WriteByte(12); break;
					case '\r':
						if (i < bytes.Length && bytes[i] == '\n')
						{
							i++;
						}
						break;
					case '\n':
						break;
					default:
						if (e >= '0' && e <= '7')
						{
							int v = e - '0';
							for (int k = 0; k < 2 && i < bytes.Length && bytes[i] >= '0' && bytes[i] <= '7'; k++)
							{
								v = v * 8 + (bytes[i++] - '0');
							}
							text.WriteByte((byte)v);
						}
						else
						{
							text.WriteByte(e);
						}
						break;
				}
				continue;
			}
			if (c == '(')
			{
				depth++;
			}
			else if (c == ')' && --depth == 0)
			{
				break;
			}
			text.WriteByte(c);
		}
		return i;
	}

	private static bool IsDelimiterOrSpace(byte c)
	{
		return c == ' ' || c == '\n' || c == '\r' || c == '\t' || c == '\f' || c == 0 || c == '(' || c == ')'
			|| c == '<' || c == '>' || c == '[' || c == ']' || c == '{' || c == '}' || c == '%';
	}

	private static int LastIndexOf(byte[] bytes, byte[] pattern)
	{
		for (int i = bytes.Length - pattern.Length; i >= 0; i--)
		{
			int k = 0;
			while (k < pattern.Length && bytes[i + k] == pattern[k])
			{
				k++;
			}
			if (k == pattern.Length)
			{
				return i;
			}
		}
		return -1;
	}

	private static void WriteHexString(MemoryStream output, byte[] data)
	{
		byte[] hex = Formats._1("<" + ToHex(data) + ">");
		output.Write(hex, 0, hex.Length);
	}

	private static string ToHex(byte[] data)
	{
		StringBuilder sb = new StringBuilder();
		foreach (byte b in data)
		{
			sb.Append(b.ToString("X2", Formats.InvariantCulture));
		}
		return sb.ToString();
	}

	private static byte[] Pad(string password)
	{
		byte[] result = new byte[32];
		byte[] given = Formats._1(password == null ? "" : password);
		int length = Math.Min(32, given.Length);
		Array.Copy(given, result, length);
		Array.Copy(passwordPadding, 0, result, length, 32 - length);
		return result;
	}

	private static void Append(MemoryStream stream, byte[] bytes)
	{
		stream.Write(bytes, 0, bytes.Length);
	}

	/// <summary>
	/// MD5 of the data. Md5Digest cannot serve here: its three rounds and constants are those of
	/// MD4 (it gives a448017a... for "abc"), and a reader checks the keys with MD5.
	/// </summary>
	private static byte[] Md5(byte[] data)
	{
		using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
		{
			return md5.ComputeHash(data);
		}
	}

	private static byte[] XorKey(byte[] key, int value)
	{
		byte[] result = new byte[key.Length];
		for (int i = 0; i < key.Length; i++)
		{
			result[i] = (byte)(key[i] ^ value);
		}
		return result;
	}

	/// <summary>
	/// RC4 of the data with the key
	/// </summary>
	private static byte[] Rc4(byte[] key, byte[] data)
	{
		byte[] s = new byte[256];
		for (int i = 0; i < 256; i++)
		{
			s[i] = (byte)i;
		}
		for (int i = 0, j = 0; i < 256; i++)
		{
			j = (j + s[i] + key[i % key.Length]) & 0xFF;
			byte t = s[i];
			s[i] = s[j];
			s[j] = t;
		}
		byte[] result = new byte[data.Length];
		for (int k = 0, i = 0, j = 0; k < data.Length; k++)
		{
			i = (i + 1) & 0xFF;
			j = (j + s[i]) & 0xFF;
			byte t = s[i];
			s[i] = s[j];
			s[j] = t;
			result[k] = (byte)(data[k] ^ s[(s[i] + s[j]) & 0xFF]);
		}
		return result;
	}
}
