/*
 * Builds the values a PDF reader needs for password encryption with MD5 and 40-bit RC4: the owner
 * entry O, user entry U, permission bits P and a document ID, plus per-object encryption. The
 * attribute constructor must compute the ID and O before U, because createU calls createKey, which
 * hashes the padded user password, O, P and the ID into a five-byte key. EncryptObjectData derives
 * each object's key from that key. The constructor taking only the document computes just the ID,
 * leaving O and U null.
 */
using System;
using System.Text;
using xslfo.collections;
using System.Security.Cryptography;

class PdfEncryption
{
	private string password;
	private string _owner;
	private byte[] kbPassword;
	private byte[] kbOwner;
	
	private byte[] o;
	private byte[] _identity;
	private byte[] u;
	private byte[] paddedPassword;
    public static uint BitOne = 1;
    public static uint BitTwo = 2;
    public static uint BitFour = 4;
    public static uint BitEight = 8;
    public static uint BitSixteen = 16;
    public static uint BitThirtyTwo = 32;

    
	/// <summary>
	/// createKey hashes the value current at construction; changing it later does not change the
	/// key.
	/// </summary>
	public uint permissions;
	private static uint all = (uint) 0xFFFFFFFF; 
	
	private bool denyPrint = false;
	private bool denyModify = false;
	private bool denyExtract = false;
	private byte[] key = new byte[5];

	private PdfEncryption()
	{
	}
	
	internal PdfEncryption(RenderedDocument doc, GenericMap attributes)
	{
		password = attributes.getString("user-password");
		_owner = attributes.getString("owner-password");
		
		if (password == null)
		{
			password = "";
		}
		if (_owner == null)
		{
			_owner = "";
		}
		
		String tmp = attributes.getString("deny-print");
		// Only the exact string "true" sets a flag; a missing attribute or "yes" leaves it false.
		if (("true".CompareTo(tmp) == 0))
		{
			denyPrint = true;
		}
		tmp = attributes.getString("deny-modify");
		if (("true".CompareTo(tmp) == 0))
		{
			denyModify = true;
		}
		tmp = attributes.getString("deny-extract");
		if (("true".CompareTo(tmp) == 0))
		{
			denyExtract = true;
		}

        kbPassword = PdfStreamWriter.GetAsciiBytes(password);
		kbOwner = PdfStreamWriter.GetAsciiBytes(_owner);
        // Starts from all bits set and clears the two lowest; e.g. denying only printing gives
        // 0xFFFFFFF8.
        permissions = all;
        permissions = (permissions & ~BitOne);
        permissions = (permissions & ~BitTwo);
        if (denyPrint)
        {
            permissions = (permissions & ~BitFour);
        }
        if (denyModify)
        {
            permissions = (permissions & ~BitEight);
        }
        if (denyExtract)
        {
            permissions = (permissions & ~BitSixteen);
        }

		// Padding must happen before createO and createU, which both read paddedPassword.
		paddedPassword = PadPassword(kbPassword);
		createDocumentIdentity();
		createO();
		createU();
	}

	internal PdfEncryption(RenderedDocument doc)
	{
		createDocumentIdentity();
	}

	public byte[] GetOwnerEntry()
	{
		return o;
	}
	
	public byte[] GetUserEntry()
	{
		return u;
	}
	
	public uint GetPermissions()
	{
		return permissions;
	}
	
	public byte[] GetDocumentId()
	{
		return _identity;
	}
	
	private void createKey()
	{
        byte[] password = (byte[])paddedPassword.Clone();
        MD5 md = new MD5CryptoServiceProvider();
        md.Initialize();
		// 84 bytes with a 16-byte MD5 ID: 32 password, 32 O, 4 P, 16 ID.
		byte[] hashInput = new byte[password.Length + o.Length + 4 + _identity.Length];

		int offset = 0;
		Array.Copy(password, 0, hashInput, offset, password.Length);
		offset += password.Length;
		Array.Copy(o, 0, hashInput, offset, o.Length);
		offset += o.Length;
		// P is appended low byte first; only the first five digest bytes then become the key.
		byte byte0 = (byte) permissions;
		byte byte1 = (byte) (permissions >> 8);
		byte byte2 = (byte) (permissions >> 16);
		byte byte3 = (byte) (permissions >> 24);
		hashInput[offset++] = byte0;
		hashInput[offset++] = byte1;
		hashInput[offset++] = byte2;
		hashInput[offset++] = byte3;
		
		Array.Copy(_identity, 0, hashInput, offset, _identity.Length);
		byte[] digest = md.ComputeHash(hashInput);
		Array.Copy(digest, 0, key, 0, key.Length);
	}


    public byte[] PadPassword(byte[] source)
    {
        byte[] b = new byte[32];
        // Example: a 5-byte password keeps its 5 bytes followed by the first 27 padding bytes; 32
        // or more bytes are cut to 32.
        if ((source).Length >= 32)
        {
            Array.Copy(source, 0, b, 0, 32);
        }
        else
        {
            Array.Copy(source, 0, b, 0, (source).Length);
            Array.Copy(passwordPadding, 0, b, (source).Length, 32 - (source).Length);
        }
        return b;
    }
	
	private void createO()
	{
		byte[] ownerPassword = null;
		// With no owner password the padded user password is hashed instead.
		if (string.IsNullOrEmpty(_owner))
		{
            ownerPassword = (byte[])paddedPassword.Clone();
		}
		else
		{
			ownerPassword = PadPassword(kbOwner);
		}

        MD5 md = new MD5CryptoServiceProvider();
        md.Initialize();
		byte[] digest = md.ComputeHash(ownerPassword);

		Rc4Cipher.RC4State state = new Rc4Cipher.RC4State();
		Rc4Cipher cipher = new Rc4Cipher();
		// Only five of the sixteen digest bytes key the cipher.
		cipher.KeySchedule(digest, 5, state);
		
		// O is the padded user password RC4-encrypted under that owner-derived key.
		byte[] ownerEntry = (byte[]) paddedPassword.Clone();
        cipher.Crypt(ownerEntry, ownerEntry.Length, state);
		
		this.o = ownerEntry;
	}
	
	private void createU()
	{
		// createKey must run first, and needs o and the document ID already set.
		createKey();
		
		Rc4Cipher.RC4State state = new Rc4Cipher.RC4State();
		Rc4Cipher cipher = new Rc4Cipher();
		cipher.KeySchedule(key, key.Length, state);
		
		// U is the 32-byte padding encrypted under the document key, with no password bytes in it.
		byte[] userEntry = new byte[passwordPadding.Length];
		Array.Copy(passwordPadding, 0, userEntry, 0, passwordPadding.Length);
		
        cipher.Crypt(userEntry, userEntry.Length, state);
		u = userEntry;
	}

	/// <summary>
	/// Encrypts data in place and returns the same array.
	/// </summary>
	public byte[] EncryptObjectData(PdfIndirectObject obj, byte[] data)
    {
        // Ten bytes: five key bytes, three bytes of the object number and two of generation 0;
        // e.g. object 300 adds 0x2C, 0x01, 0x00.
        byte[] objectKey = new byte[10];
        Array.Copy(key, 0, objectKey, 0, (key).Length);
        int p = (key).Length;
        int pno = obj.getNumber();
        int gen = 0;
        byte byte0 = (byte)pno;
        byte byte1 = (byte)(pno >> 8);
        byte byte2 = (byte)(pno >> 16);
        objectKey[p++] = byte0;
        objectKey[p++] = byte1;
        objectKey[p++] = byte2;
        byte0 = (byte)gen;
        byte1 = (byte)(gen >> 8);
        objectKey[p++] = byte0;
        objectKey[p++] = byte1;
        
        MD5 md = new MD5CryptoServiceProvider();
        byte[] digest = md.ComputeHash(objectKey);
        // All ten bytes are refilled from the digest, so the object key is ten digest bytes.
        Array.Copy(digest, 0, objectKey, 0, objectKey.Length);

        Rc4Cipher.RC4State state = new Rc4Cipher.RC4State();
        Rc4Cipher cipher = new Rc4Cipher();
        cipher.KeySchedule(objectKey, objectKey.Length, state);
        cipher.Crypt(data, data.Length, state);
        return data;
    }

	private void createDocumentIdentity()
	{
		StringBuilder sb = new StringBuilder();
		// The ID is an MD5 digest of the current time's string form, 16 bytes long.
		sb.AppendFormat(Convert.ToString(DateTime.Now),new Object[]{});
		byte[] timeBytes = PdfStreamWriter.GetAsciiBytes(sb);
        _identity = new MD5CryptoServiceProvider().ComputeHash(timeBytes);
	}

    private static byte[] passwordPadding = new byte[]{
            (byte) 40, (byte) 191, (byte) 78, (byte) 94, (byte) 78, (byte) 117, (byte) 138, (byte) 65,
            (byte) 100, (byte) 0, (byte) 78, (byte) 86, (byte) 255, (byte) 250, (byte) 1, (byte) 8,
            (byte) 46, (byte) 46, (byte) 0, (byte) 182, (byte) 208, (byte) 104, (byte) 62, (byte) 128,
            (byte) 47, (byte) 12, (byte) 169, (byte) 254, (byte) 100, (byte) 83, (byte) 105, (byte) 122
        };
	
}
