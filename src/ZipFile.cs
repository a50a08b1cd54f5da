/*
 * Writes a ZIP archive in sequence into a caller-supplied stream. Each WriteZipData call computes
 * the CRC-32, can deflate through zlib and can encrypt, then writes the local header and data in
 * one go. It also keeps a central-directory record in memory. Flush must be called once after the
 * last entry: it writes those records and the end record and releases the zlib stream, so no entry
 * may follow it. Every entry reuses one z_stream and two 10 MiB buffers, so one instance must not
 * be shared across threads. The stream is never closed here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace MangaZip
{
    /// <summary>
    /// Central directory headers
    /// </summary>
    public class CentralDirHeader
    {
        /// <summary>
        /// ZipFile writes these fields little-endian in exactly this order, so their types set the
        /// record layout. filename holds the already encoded name bytes, and fnamelen must equal
        /// its length.
        /// </summary>
        public uint signature;
        public ushort madever;
        public ushort needver;
        public ushort option;
        public ushort comptype;
        public ushort filetime;
        public ushort filedate;
        public uint crc32;
        public uint compsize;
        public uint uncompsize;
        public ushort fnamelen;
        public ushort extralen;
        public ushort commentlen;
        public ushort disknum;
        public ushort inattr;
        public uint outattr;
        public uint headerpos;
        public byte[] filename;
    }

    public class ZipFile
    {
        private const int Z_OK = 0;
        private const int Z_NO_FLUSH = 0;
        private const int Z_FINISH = 4;
        private const int Z_BUF_ERROR = -5;
        private const int Z_DEFLATED = 8;
        private const int Z_DEFAULT_COMPRESSION = -1;
        private const int Z_DEFAULT_STRATEGY = 0;
        private const string ZLIB_VERSION = "1.2.3";

        /// <summary>
        /// CRC-32 lookup table, built once from the reflected polynomial. Both the checksum and the
        /// encryption key updates share it.
        /// </summary>
        private static readonly uint[] table;
        static ZipFile()
        {
            table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint x = i;

                for (uint j = 0; j < 8; j++)
                {
                    if ((x & 1) != 0)
                    {
                        x = (x >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        x = (x >> 1);
                    }
                }

                table[i] = x;
            }
        }

        [DllImport("zlib.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe uint crc32(uint crc, byte* buf, uint len);
        /// <summary>
        /// Standard CRC-32: it starts from all ones, folds in each byte through the table and
        /// complements the result. With the default start, the ASCII bytes "123456789" give
        /// 0xCBF43926.
        /// </summary>
        public uint GetCRC32(byte[] buffer, uint crc32_start = uint.MaxValue)
        {
            int len = buffer.Length;
            uint crc32 = crc32_start;

            for (int i = 0; i < len; i++)
            {
                crc32 = (crc32 >> 8) ^ table[(crc32 & 0xff) ^ buffer[i]];
            }

            return ~crc32;
        }

        [DllImport("zlib.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int deflateReset(ref z_stream strm);
        [DllImport("zlib.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int deflate(ref z_stream strm, int flush);
        [DllImport("zlib.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int deflateInit2_(ref z_stream strm, int level, int method, int windowBits, int memLevel, int strategy, [MarshalAs(UnmanagedType.LPStr)] string version, int stream_size);
        /// <summary>
        /// A windowBits of -15 makes zlib emit raw deflate data with no zlib header or trailer,
        /// which is the form ZIP method 8 stores.
        /// </summary>
        public static int deflateInit(ref z_stream strm)
        {
            return deflateInit2_(ref strm, Z_DEFAULT_COMPRESSION, Z_DEFLATED, -15, 8, Z_DEFAULT_STRATEGY, ZLIB_VERSION, Marshal.SizeOf(typeof(z_stream)));
        }
        [DllImport("zlib.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int deflateEnd(ref z_stream strm);

        /// <summary>
        /// Signatures of the local header, the central directory record and the end record. Written
        /// little-endian, each appears as "PK" followed by two bytes.
        /// </summary>
        public const uint PK0304 = 0x04034b50;
        public const uint PK0102 = 0x02014b50;
        public const uint PK0506 = 0x06054b50;

        /// <summary>
        /// Packs a date into DOS format: years since 1980 in bits 9 to 15, month in bits 5 to 8,
        /// day in bits 0 to 4. Years outside 1980 to 2107 do not fit.
        /// </summary>
        public static ushort GetDosDate(int year, int month, int day)
        {
            return (ushort)(((year - 1980) << 9) | (month << 5) | day);
        }

        /// <summary>
        /// Packs a time at 2-second resolution: GetDosTime(13, 45, 31) gives
        /// (13&lt;&lt;11)|(45&lt;&lt;5)|15 = 28079, so 31 seconds is stored as 30.
        /// </summary>
        public static ushort GetDosTime(int hour, int minute, int second)
        {
            return (ushort)((hour << 11) | (minute << 5) | (second >> 1));
        }

        Stream strm;
        List<CentralDirHeader> headers;
        z_stream zs;
        /// <summary>
        /// 10 MiB. This is the largest input chunk passed to deflate and the size of each output
        /// slice.
        /// </summary>
        const int zbufsize = 10485760;
        byte[] temp_in, temp_out;

        /// <summary>
        /// When true, names use the system ANSI code page and flag bit 11 stays clear. When false,
        /// names are UTF-8 and bit 11 is set.
        /// </summary>
        bool defenc;
        private const int CRYPTHEADLEN = 12;
        /// <summary>
        /// The three key words after the password has been mixed in. It is null without a password,
        /// and then entries are never encrypted even when encryption is requested.
        /// </summary>
        uint[] basekeys;

        /// <summary>
        /// One CRC-32 table step, which folds the low byte of n2 into the running value n1.
        /// </summary>
        private uint GetCRC32(uint n1, uint n2)
        {
            return ZipFile.table[(n1 ^ n2) & 0xff] ^ (n1 >> 8);
        }
        /// <summary>
        /// Advances the keys with plaintext byte n. Order matters: keys[1] uses the new keys[0],
        /// and keys[2] uses the new keys[1]. The multiply-add wraps modulo 2^32.
        /// </summary>
        private void UpdateKeys(uint[] keys, byte n)
        {
            keys[0] = GetCRC32(keys[0], n);

            keys[1] += keys[0] & 0xff;
            keys[1] = keys[1] * 134775813 + 1;

            keys[2] = GetCRC32(keys[2], keys[1] >> 24);
        }
        /// <summary>
        /// Takes the keystream byte from keys[2] before the update, then feeds the plaintext byte,
        /// not the output, into the keys.
        /// </summary>
        private byte ZEncode(uint[] keys, byte n)
        {
            ushort temp = (ushort)((keys[2] & 0xffff) | 2);
            byte keystream = (byte)((temp * (temp ^ 1)) >> 8);

            UpdateKeys(keys, n);
            return (byte)(keystream ^ n);
        }
        /// <summary>
        /// Encrypts in place, carrying the key state from byte to byte. keys must be the state left
        /// after the 12-byte header.
        /// </summary>
        private void ZipCrypt(uint[] keys, byte[] buffer)
        {
            int len = buffer.Length;
            for (int i = 0; i < len; i++)
            {
                buffer[i] = ZEncode(keys, buffer[i]);
            }
        }

        /// <summary>
        /// Each UTF-8 byte of the password is fed through UpdateKeys from fixed starting keys.
        /// deflateInit runs only here, and each entry only resets the stream.
        /// </summary>
        public ZipFile(Stream strm, bool defenc, string password)
        {
            this.strm = strm;
            this.defenc = defenc;
            this.headers = new List<CentralDirHeader>();

            if (password != null)
            {
                var byte_pw = Encoding.UTF8.GetBytes(password);

                this.basekeys = new uint[] { 0x12345678, 0x23456789, 0x34567890 };
                foreach (var c in byte_pw)
                {
                    UpdateKeys(basekeys, c);
                }
            }
            else
            {
                basekeys = null;
            }

            temp_in = new byte[zbufsize];
            temp_out = new byte[zbufsize];

            zs = new z_stream();
            deflateInit(ref zs);
        }

        /// <summary>
        /// Text entries are stored as UTF-8 without a byte-order mark.
        /// </summary>
        public void WriteZipData(string path, string text, bool compress, bool encrypto)
        {
            WriteZipData(path, Encoding.UTF8.GetBytes(text), compress, encrypto);
        }
        public void WriteZipData(string path, byte[] buffer, bool compress, bool encrypto)
        {
            WriteZipData(path, buffer, DateTime.Now, compress, encrypto);
        }
        unsafe public void WriteZipData(string path, byte[] buffer, DateTime ctime, bool compress, bool encrypto)
        {
            // crc32 covers the uncompressed, unencrypted data.
            var head = new CentralDirHeader
            {
                signature = PK0102,
                madever = 20,
                needver = 20,
                option = (ushort)(defenc ? 0 : 0x800),
                comptype = (ushort)(compress ? Z_DEFLATED : 0),
                filetime = GetDosTime(ctime.Hour, ctime.Minute, ctime.Second),
                filedate = GetDosDate(ctime.Year, ctime.Month, ctime.Day),
                crc32 = GetCRC32(buffer),
            };

            byte[] crypt_header = null;
            uint[] keys = null;

            if (encrypto)
            {
                if (basekeys != null)
                {
                    // Each entry works on its own copy of the keys, so every entry starts from the
                    // same password state.
                    keys = (uint[])basekeys.Clone();

                    var rnd = new RNGCryptoServiceProvider();
                    crypt_header = new byte[CRYPTHEADLEN];
                    rnd.GetBytes(crypt_header);
                    for (int i = 0; i < CRYPTHEADLEN; i++)
                    {
                        // The last header byte is replaced by the CRC's top byte before
                        // encryption, which gives readers a one-byte password check.
                        if (i == CRYPTHEADLEN - 1)
                        {
                            crypt_header[i] = (byte)((head.crc32 >> 24) & 0xff);
                        }

                        // Encrypting the header advances keys, and that state then carries on into
                        // the data.
                        crypt_header[i] = ZEncode(keys, crypt_header[i]);
                    }
                }
            }

            head.uncompsize = (uint)(buffer.Length);
            if (compress)
            {
                // Clears the previous entry's state but keeps the allocation made by deflateInit.
                deflateReset(ref zs);

                var ms = new MemoryStream();

                fixed (byte* pin = temp_in, pout = temp_out)
                {
                    int flush;

                    uint dwOffset = 0;
                    uint dwUncompLeft = head.uncompsize;
                    // Feeds the input in chunks of at most zbufsize, and the chunk that takes the
                    // rest is sent with Z_FINISH. For example, 25 MiB goes as 10, 10 and 5 MiB. An
                    // empty buffer becomes one zero-length chunk with Z_FINISH.
                    do
                    {
                        uint dwUnComp = dwUncompLeft < zbufsize ? dwUncompLeft : zbufsize;
                        Marshal.Copy(buffer, (int)dwOffset, (IntPtr)pin, (int)dwUnComp);
                        zs.next_in = pin;
                        zs.avail_in = dwUnComp;

                        flush = dwUnComp == dwUncompLeft ? Z_FINISH : Z_NO_FLUSH;
                        // Drains deflate into temp_out. A completely full output slice means more
                        // output may be pending, so the loop repeats until deflate leaves room.
                        do
                        {
                            zs.avail_out = zbufsize;
                            zs.next_out = pout;
                            deflate(ref zs, flush);

                            int have = zbufsize - (int)zs.avail_out;
                            ms.Write(temp_out, 0, have);
                        } while (zs.avail_out == 0);

                        // These values are only read again when flush was Z_NO_FLUSH, so going
                        // past the end on the last chunk is never used.
                        dwUncompLeft -= zbufsize;
                        dwOffset += zbufsize;
                    } while (flush != Z_FINISH);
                }

                // The compressed form is kept only if it is smaller. Otherwise the entry is stored
                // with method 0 and the original bytes, so an entry never grows.
                if (ms.Length < buffer.Length)
                {
                    buffer = ms.ToArray();
                    ms.Close();
                }
                else
                {
                    head.comptype = 0;
                }
            }
            // compsize is the stored byte count. With encryption it also includes the 12 header
            // bytes.
            head.compsize = (uint)(buffer.Length);

            if (crypt_header != null)
            {
                head.compsize += CRYPTHEADLEN;
                // Bit 0 of the flags marks the entry as encrypted.
                head.option |= 1;
            }

            if (!defenc)
            {
                head.filename = Encoding.UTF8.GetBytes(path);
            }
            else
            {
                head.filename = Encoding.Default.GetBytes(path);
            }
            // Counts bytes, not characters, so a multi-byte name can exceed path.Length.
            head.fnamelen = (ushort)(head.filename.Length);

            head.extralen = 0;
            head.commentlen = 0;
            head.disknum = 0;
            head.inattr = 0;
            head.outattr = 0;

            // Recorded before writing so the central record can point back to this local header.
            head.headerpos = (uint)(strm.Position);

            // The writer is not disposed, so strm stays open. This header leaves out the made-by
            // version, comment and attribute fields that the central record carries.
            var w = new BinaryWriter(strm);
            w.Write(PK0304);
            w.Write(head.needver);
            w.Write(head.option);
            w.Write(head.comptype);
            w.Write(head.filetime);
            w.Write(head.filedate);
            w.Write(head.crc32);
            w.Write(head.compsize);
            w.Write(head.uncompsize);
            w.Write(head.fnamelen);
            w.Write(head.extralen);
            w.Write(head.filename);

            if (crypt_header != null)
            {
                w.Write(crypt_header);
                // Encrypts buffer in place. When the entry was stored rather than compressed, this
                // is the caller's own array.
                ZipCrypt(keys, buffer);
            }
            w.Write(buffer);

            headers.Add(head);
        }

        public void Flush()
        {
            // The central directory starts here, right after the last entry's data.
            var dirpos = (uint)(strm.Position);
            var w = new BinaryWriter(strm);

            foreach (var h in headers)
            {
                w.Write(h.signature);
                w.Write(h.madever);
                w.Write(h.needver);
                w.Write(h.option);
                w.Write(h.comptype);
                w.Write(h.filetime);
                w.Write(h.filedate);
                w.Write(h.crc32);
                w.Write(h.compsize);
                w.Write(h.uncompsize);
                w.Write(h.fnamelen);
                w.Write(h.extralen);
                w.Write(h.commentlen);
                w.Write(h.disknum);
                w.Write(h.inattr);
                w.Write(h.outattr);
                w.Write(h.headerpos);
                w.Write(h.filename);
            }

            uint hsize = (uint)(strm.Position) - dirpos;
            // End record: both disk numbers are 0, then the entry count for this disk and in
            // total, the directory size and offset, and a zero-length comment. Counts are 16-bit
            // and offsets are 32-bit.
            w.Write(PK0506);
            w.Write((ushort)0);
            w.Write((ushort)0);
            w.Write((ushort)(headers.Count));
            w.Write((ushort)(headers.Count));
            w.Write(hsize);
            w.Write(dirpos);
            w.Write((ushort)0);

            // Frees zlib's state, so WriteZipData must not be called after this.
            deflateEnd(ref zs);
        }
    }
}
