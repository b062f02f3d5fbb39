/*
 * Computes the MD4 digest of strings, byte arrays or single bytes, and returns 16 raw bytes or 32
 * uppercase hex digits. Each public hash call builds a fresh hasher and feeds the input through
 * Append. Append packs bytes into a 64-byte buffer and runs Transform on each full block. Finish
 * then pads the data, appends its bit length and reads out the state. The calling instance's own
 * state is not touched by these calls.
 */
using System;
using System.Text;

internal class Md4Hasher
{
    /// <summary>
    /// Total bytes fed so far; its value mod 64 is how full the buffer is.
    /// </summary>
    private long byteCount;

    private UInt32[] state = new UInt32[4];

    private Byte[] buffer = new Byte[64];

    /// <summary>
    /// Scratch space for the sixteen words of the block being transformed; Clone does not copy it
    /// because Transform rewrites it fully.
    /// </summary>
    private UInt32[] block = new UInt32[16];


    public Md4Hasher() { Reset(); }

        private Md4Hasher(Md4Hasher md) : this()
        { state = (UInt32[])md.state.Clone();
          buffer = (Byte[])md.buffer.Clone();
          byteCount = md.byteCount;
        }

    public object Clone()
    { return new Md4Hasher(this); }

    /// <summary>
    /// Loads the standard MD4 starting state and clears the partial block.
    /// </summary>
    private void Reset()
    { state[0] = 0x67452301;
      state[1] = 0xefcdab89;
      state[2] = 0x98badcfe;
      state[3] = 0x10325476;
      byteCount = 0;
      for (int i = 0; i < 64; i++)
        { buffer[i] = 0; }
    }

    private void Append(Byte a)
    { int j = (Int32) (byteCount % 64);
      byteCount++;
      buffer[j] = a;
      // Index 63 fills the buffer, so the block is processed and the next byte lands at index 0
      // again.
      if (j == 63)
        { Transform(ref buffer, 0); }
    }

    /// <summary>
    /// Adds c bytes of a, starting at b. With 10 bytes buffered and c = 100, 54 bytes complete the
    /// buffer, no further full block fits, and the last 46 wait in buffer.
    /// </summary>
    private void Append(Byte[] a, int b, int c)
    { if (b < 0 || c < 0 || (long) b + (long) c > a.Length)
        { throw new ArgumentOutOfRangeException(); }

      int i = (Int32) (byteCount % 64);
      byteCount += c;

      int j = 64 - i;
      int k = 0;
      if (c >= j)
        { Array.Copy(a, b + k, buffer, i, j);
          Transform(ref buffer, 0);
          k = j;
          // Each full 64-byte block is transformed straight from the input without copying.
          for (; k + 64 - 1 < c; k += 64)
            { Transform(ref a, b + k); }
          i = 0;
        }
      if (k < c)
        { Array.Copy(a, b + k, buffer, i, c - k); }
    }

    private Byte[] Finish()
    { int i = (Int32) (byteCount % 64);
      // Pads so the data ends 8 bytes short of a block boundary: 3 buffered bytes get 53 pad
      // bytes, while 56 get 64, reaching 120 and a second block.
      int j = i < 56 ? 56 - i : 120 - i;
      Byte[] buf = new Byte[checked((UInt32) (j + 8))];
      buf[0] = 0x80;
      int k;
      // The message length in bits goes in as 8 bytes, lowest byte first.
      for (k = 0; k < 8; k++)
        { buf[j + k] = (Byte) ((UInt64)(byteCount * 8) >> (8 * k)); }
      Append(buf, 0, buf.Length);

      Byte[] m = new Byte[16];
      // Each state word is emitted lowest byte first.
      for (int n = 0; n < 4; n++)
      { for (int o = 0; o < 4; o++)
        { m[n * 4 + o] = (Byte) (state[n] >> (8 * o));
        }
      }
      // Resetting lets the instance start a new message.
      Reset();
      return m; 
    }

    public Byte[] ComputeHash(String a)
    { Byte[] b = System.Text.Encoding.UTF8.GetBytes(a);
      Md4Hasher c = new Md4Hasher();
      c.Append(b, 0, b.Length);
      return c.Finish();
    }

    public Byte[] ComputeHash(Byte[] a)
    { Md4Hasher b = new Md4Hasher();
      b.Append(a, 0, a.Length);
      return b.Finish();
    }

    public String ComputeHashHex(Byte[] a)
    { Byte[] b = this.ComputeHash(a);
      return ToHex(b, b.Length);
    }

    public Byte[] ComputeHashOfByte(Byte a)
    { Md4Hasher b = new Md4Hasher();
      b.Append(a);
      return b.Finish();
    }
   
    public String ComputeHashOfByteHex(Byte a)
    { Byte[] b = ComputeHashOfByte(a);
      return ToHex(b, b.Length);
    }

    public String ComputeHashStringHex(String a)
    { Byte[] b = this.ComputeHash(a);
      return ToHex(b, b.Length);
    }

    /// <summary>
    /// BitConverter joins the bytes with dashes, which are dropped here: {0x0A, 0xFF} becomes
    /// "0AFF".
    /// </summary>
    private static String ToHex(Byte[] a, int b)
    { String c = BitConverter.ToString(a);
      StringBuilder d = new StringBuilder((b - 2) / 2);
      for (int i = 0; i < c.Length; i++)
        { if (c[i] != '-')
            { d.Append(c[i]); }
        }
      return d.ToString();
    }

    /// <summary>
    /// Reads 16 words, lowest byte first, from a at offset b. It mixes them into copies of the
    /// state through three rounds of 16 steps, then adds the results back into the state.
    /// </summary>
    private void Transform(ref Byte[] a, int b)
    { int i;
      for (i = 0; i < 16; i++)
        { block[i] = (UInt32)(a[b++] & 0xff)
          | (UInt32)((a[b++] & 0xff) << 8)
          | (UInt32)((a[b++] & 0xff) << 16)
          | (UInt32)((a[b++] & 0xff) << 24);
        }

      UInt32 l = state[0];
      UInt32 m = state[1];
      UInt32 n = state[2];
      UInt32 o = state[3];

      l = this.Round1(l, m, n, o, block[0], 3);
      o = this.Round1(o, l, m, n, block[1], 7);
      n = this.Round1(n, o, l, m, block[2], 11);
      m = this.Round1(m, n, o, l, block[3], 19);
      l = this.Round1(l, m, n, o, block[4], 3);
      o = this.Round1(o, l, m, n, block[5], 7);
      n = this.Round1(n, o, l, m, block[6], 11);
      m = this.Round1(m, n, o, l, block[7], 19);
      l = this.Round1(l, m, n, o, block[8], 3);
      o = this.Round1(o, l, m, n, block[9], 7);
      n = this.Round1(n, o, l, m, block[10], 11);
      m = this.Round1(m, n, o, l, block[11], 19);
      l = this.Round1(l, m, n, o, block[12], 3);
      o = this.Round1(o, l, m, n, block[13], 7);
      n = this.Round1(n, o, l, m, block[14], 11);
      m = this.Round1(m, n, o, l, block[15], 19);

      l = this.Round2(l, m, n, o, block[0], 3);
      o = this.Round2(o, l, m, n, block[4], 5);
      n = this.Round2(n, o, l, m, block[8], 9);
      m = this.Round2(m, n, o, l, block[12], 13);
      l = this.Round2(l, m, n, o, block[1], 3);
      o = this.Round2(o, l, m, n, block[5], 5);
      n = this.Round2(n, o, l, m, block[9], 9);
      m = this.Round2(m, n, o, l, block[13], 13);
      l = this.Round2(l, m, n, o, block[2], 3);
      o = this.Round2(o, l, m, n, block[6], 5);
      n = this.Round2(n, o, l, m, block[10], 9);
      m = this.Round2(m, n, o, l, block[14], 13);
      l = this.Round2(l, m, n, o, block[3], 3);
      o = this.Round2(o, l, m, n, block[7], 5);
      n = this.Round2(n, o, l, m, block[11], 9);
      m = this.Round2(m, n, o, l, block[15], 13);

      l = this.Round3(l, m, n, o, block[0], 3);
      o = this.Round3(o, l, m, n, block[8], 9);
      n = this.Round3(n, o, l, m, block[4], 11);
      m = this.Round3(m, n, o, l, block[12], 15);
      l = this.Round3(l, m, n, o, block[2], 3);
      o = this.Round3(o, l, m, n, block[10], 9);
      n = this.Round3(n, o, l, m, block[6], 11);
      m = this.Round3(m, n, o, l, block[14], 15);
      l = this.Round3(l, m, n, o, block[1], 3);
      o = this.Round3(o, l, m, n, block[9], 9);
      n = this.Round3(n, o, l, m, block[5], 11);
      m = this.Round3(m, n, o, l, block[13], 15);
      l = this.Round3(l, m, n, o, block[3], 3);
      o = this.Round3(o, l, m, n, block[11], 9);
      n = this.Round3(n, o, l, m, block[7], 11);
      m = this.Round3(m, n, o, l, block[15], 15);

      state[0] += l;
      state[1] += m;
      state[2] += n;
      state[3] += o;
    }

    /// <summary>
    /// First-round step: b selects bits from c where b is set and from d where it is clear, and the
    /// sum is rotated left by f.
    /// </summary>
    private UInt32 Round1(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 e, int f)
    { UInt32 temp = a + ((b & c) | (~b & d)) + e;
      return (temp << f) | (temp >> (32 - f));
    }

    /// <summary>
    /// Second-round step: uses the bitwise majority of b, c and d plus a fixed constant.
    /// </summary>
    private UInt32 Round2(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 e, int f)
    { UInt32 temp = a + ((b & (c | d)) | (c & d)) + e + 0x5a827999;
      return (temp << f) | (temp >> (32 - f));
    }

    /// <summary>
    /// Third-round step: uses the XOR of b, c and d plus its own constant.
    /// </summary>
    private UInt32 Round3(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 e, int f)
    { UInt32 temp = a + (b ^ c ^ d) + e + 0x6ed9eba1;
      return (temp << f) | (temp >> (32 - f)); }
    }
