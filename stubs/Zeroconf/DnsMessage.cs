// Stand-in for the Zeroconf library (outside code, no registry serves it): the DNS wire format
// (RFC 1035) of the queries it sends and of the PTR, SRV, TXT and A records it reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zeroconf
{
    class DnsRecord
    {
        public const int A = 1, PTR = 12, TXT = 16, SRV = 33;

        public string Name;
        public int Type;
        public string Target;          // PTR: instance name; SRV: host name; A: dotted address
        public int Port;               // SRV
        public List<string> Texts;     // TXT
        public string Source;          // address of the responder that sent it
    }

    static class DnsMessage
    {
        /// <summary>One query message asking for the PTR records of each name.</summary>
        public static byte[] BuildQuery(IEnumerable<string> names)
        {
            var questions = new List<string>(names);
            var stream = new MemoryStream();
            WriteShort(stream, 0);          // id: 0, as multicast DNS uses
            WriteShort(stream, 0);          // flags: standard query
            WriteShort(stream, questions.Count);
            WriteShort(stream, 0);
            WriteShort(stream, 0);
            WriteShort(stream, 0);
            foreach (string name in questions)
            {
                foreach (string label in name.TrimEnd('.').Split('.'))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(label);
                    stream.WriteByte((byte)bytes.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
                stream.WriteByte(0);
                WriteShort(stream, DnsRecord.PTR);
                WriteShort(stream, 1);      // class IN
            }
            return stream.ToArray();
        }

        /// <summary>The records of a response's answer, authority and additional sections.</summary>
        public static List<DnsRecord> ReadRecords(byte[] data)
        {
            var records = new List<DnsRecord>();
            if (data.Length < 12 || (data[2] & 0x80) == 0)
                return records;             // not a response
            int offset = 12;
            int questions = ReadShort(data, 4);
            int count = ReadShort(data, 6) + ReadShort(data, 8) + ReadShort(data, 10);
            for (int i = 0; i < questions; i++)
            {
                ReadName(data, ref offset);
                offset += 4;
            }
            for (int i = 0; i < count; i++)
            {
                var record = new DnsRecord { Name = ReadName(data, ref offset), Type = ReadShort(data, offset) };
                int length = ReadShort(data, offset + 8);
                offset += 10;
                int end = offset + length;
                if (end > data.Length)
                    throw new InvalidDataException("DNS record runs past the end of the message");
                switch (record.Type)
                {
                    case DnsRecord.PTR:
                        int ptr = offset;
                        record.Target = ReadName(data, ref ptr);
                        break;
                    case DnsRecord.SRV:
                        record.Port = ReadShort(data, offset + 4);
                        int target = offset + 6;
                        record.Target = ReadName(data, ref target);
                        break;
                    case DnsRecord.A:
                        if (length == 4)
                            record.Target = data[offset] + "." + data[offset + 1] + "." + data[offset + 2] + "." + data[offset + 3];
                        break;
                    case DnsRecord.TXT:
                        record.Texts = new List<string>();
                        for (int p = offset; p < end; p += 1 + data[p])
                            if (data[p] > 0)
                                record.Texts.Add(Encoding.UTF8.GetString(data, p + 1, Math.Min(data[p], end - p - 1)));
                        break;
                }
                records.Add(record);
                offset = end;
            }
            return records;
        }

        static string ReadName(byte[] data, ref int offset)
        {
            var name = new StringBuilder();
            int position = offset;
            bool jumped = false;
            for (int hops = 0; hops < 128; hops++)
            {
                int length = data[position];
                if (length == 0)
                {
                    if (!jumped)
                        offset = position + 1;
                    return name.Length == 0 ? "." : name.ToString();
                }
                if ((length & 0xC0) == 0xC0)
                {
                    // Compression pointer (RFC 1035 4.1.4): the rest of the name is elsewhere.
                    if (!jumped)
                        offset = position + 2;
                    jumped = true;
                    position = ((length & 0x3F) << 8) | data[position + 1];
                    continue;
                }
                name.Append(Encoding.UTF8.GetString(data, position + 1, length)).Append('.');
                position += 1 + length;
            }
            throw new InvalidDataException("DNS name compression loops");
        }

        static int ReadShort(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        static void WriteShort(Stream stream, int value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }
}
