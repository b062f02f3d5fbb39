class Rc4Cipher
{
	internal class RC4State
	{
		public byte IndexI;
		public byte IndexJ;
		public byte[] Sbox = new byte[256];
	}
	
	private void Swap( ref byte a, ref byte b)
	{
		byte c = a;
		a = b;
		b = c;
	}
	
	/// <summary>
	/// Parameter b is the key length; the key index wraps modulo b.
	/// </summary>
	public void KeySchedule( byte[] a, int b, RC4State c)
	{
		byte d = 0;
		int e = 0;
		byte[] _s = c.Sbox;
		
		for ( short i = 0; i < 256 ; i++ )
		{
			_s[i] = (byte) i;
		}
		c.IndexI = 0;
		c.IndexJ = 0;
		
		d = 0;
		e = 0;
		for ( short i = 0; i < 256; i++) 
		{
			// The sum is taken modulo 256, so e stays a valid S-box index.
			e = (byte) ( (a[d] + _s[i] + e) % 256 ) ;
			Swap( ref _s[i], ref _s[e] );
			// Stored as a byte, so a key length of more than 256 wraps the index.
			d = (byte) ( (d + 1) % b );
		}
		return;
	}

	/// <summary>
	/// RC4 keystream generation: each of the first length bytes of data is XORed in place with the
	/// next keystream byte. The state carries on, so successive calls continue the stream.
	/// Encryption and decryption are the same operation.
	/// </summary>
	public void Crypt(byte[] data, int length, RC4State state)
	{
		byte[] s = state.Sbox;
		int i = state.IndexI;
		int j = state.IndexJ;
		for (int k = 0; k < length; k++)
		{
			i = (i + 1) & 0xFF;
			j = (j + s[i]) & 0xFF;
			Swap(ref s[i], ref s[j]);
			data[k] ^= s[(s[i] + s[j]) & 0xFF];
		}
		state.IndexI = (byte)i;
		state.IndexJ = (byte)j;
	}
}
