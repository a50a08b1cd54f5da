/*
 * The rules that ZipFile's archives rest on: the checksum, DOS date and time, when an entry stays
 * deflated, the name encoding flag, and an encrypted entry's flag and size.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MangaZip.Tests
{
    /// <summary>
    /// Writes one entry through ZipFile into a MemoryStream and reads back fields of its local
    /// header at their fixed ZIP offsets. Beside that, it checks the CRC-32 and the DOS date and
    /// time helpers directly.
    /// </summary>
    public class ZipFileTests
    {
        // The local header of the only entry written: flags, method, stored size, name bytes.
        class Entry
        {
            public int flags, method, size;
            public byte[] name;
        }

        /// <summary>
        /// ZIP local header layout: signature at 0, flags at 6, method at 8, compressed size at 18,
        /// name length at 26 and name bytes from 30. Flush comes before ToArray so the entry is in
        /// the stream.
        /// </summary>
        static Entry WriteOne(string name, byte[] data, bool compress, bool defenc = false, string password = null, bool encrypt = false)
        {
            var m = new MemoryStream();
            var zip = new ZipFile(m, defenc, password);
            zip.WriteZipData(name, data, compress, encrypt);
            zip.Flush();
            var b = m.ToArray();
            Assert.Equal(ZipFile.PK0304, BitConverter.ToUInt32(b, 0));
            return new Entry
            {
                flags = BitConverter.ToUInt16(b, 6),
                method = BitConverter.ToUInt16(b, 8),
                size = BitConverter.ToInt32(b, 18),
                name = b.Skip(30).Take(BitConverter.ToUInt16(b, 26)).ToArray()
            };
        }

        [Fact]
        public void Crc32OfTheCheckString()
        {
            var zip = new ZipFile(new MemoryStream(), false, null);
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII digits 123456789.
            Assert.Equal(0xCBF43926u, zip.GetCRC32(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void DosDateAndTimePacking()
        {
            // DOS dates hold the year minus 1980 from bit 9, the month from bit 5 and the day in
            // the low five bits: 2024 - 1980 = 44.
            Assert.Equal((44 << 9) | (2 << 5) | 29, ZipFile.GetDosDate(2024, 2, 29));
            // DOS time is hour << 11 | minute << 5 | second / 2: 13 * 2048 + 45 * 32 + 15 = 26624
            // + 1440 + 15 = 28079.
            Assert.Equal(28079, ZipFile.GetDosTime(13, 45, 31));
        }

        [Fact]
        public void DeflatedEntryIsKeptOnlyWhenSmaller()
        {
            var text = Encoding.ASCII.GetBytes(new string('a', 1000));
            var deflated = WriteOne("a.txt", text, true);
            Assert.Equal(8, deflated.method);
            Assert.True(deflated.size < text.Length);

            var noise = new byte[1000];
            new Random(1).NextBytes(noise);
            // Random bytes from seed 1 do not shrink, so method 0 (stored) is kept at the full
            // 1000 bytes, while the repeated 'a' text stays method 8 (deflate).
            var stored = WriteOne("b.bin", noise, true);
            Assert.Equal(0, stored.method);
            Assert.Equal(noise.Length, stored.size);
        }

        [Fact]
        public void NamesAreUtf8UnlessTheDefaultEncodingIsChosen()
        {
            var name = "\u00e9t\u00e9.png";
            var utf8 = WriteOne(name, new byte[] { 1 }, false);
            // Flag bit 0x800 marks names stored as UTF-8. With the default encoding chosen, the
            // bit is clear and the name uses Encoding.Default.
            Assert.Equal(0x800, utf8.flags & 0x800);
            Assert.Equal(Encoding.UTF8.GetBytes(name), utf8.name);

            var system = WriteOne(name, new byte[] { 1 }, false, defenc: true);
            Assert.Equal(0, system.flags & 0x800);
            Assert.Equal(Encoding.Default.GetBytes(name), system.name);
        }

        [Fact]
        public void EncryptedEntryHasItsFlagAndTwelveMoreBytes()
        {
            var data = new byte[100];
            // A copy is passed, so data still holds zeros for the second call. Flag bit 0 marks
            // encryption, and the 12 extra bytes are the encryption header.
            var locked = WriteOne("a.png", (byte[])data.Clone(), false, password: "pw", encrypt: true);
            Assert.Equal(1, locked.flags & 1);
            Assert.Equal(data.Length + 12, locked.size);

            // With no password, asking for encryption leaves the entry plain and its size
            // unchanged.
            var open = WriteOne("a.png", data, false, password: null, encrypt: true);
            Assert.Equal(0, open.flags & 1);
            Assert.Equal(data.Length, open.size);
        }
    }
}
