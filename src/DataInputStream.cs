/*
 * Decodes big-endian binary values on top of another InputStream, and forwards every raw read,
 * mark, reset, skip, available and close to it. Multi-byte readers build each value from
 * successive read() calls, high byte first. readUTF expects a two-byte length followed by that
 * many UTF-8 bytes.
 */
using System;
using System.Text;

internal class DataInputStream : InputStream
{
    private InputStream the_input_stream;

    /// <summary>
    /// The base constructor with no arguments runs, so this object's own array and file fields stay
    /// null and all data comes from the wrapped stream.
    /// </summary>
    internal DataInputStream(InputStream is_in)
    {
        the_input_stream = is_in;
    }

    internal override int available()
    {
        return the_input_stream.available();
    }

    internal override void  close()
    {
        the_input_stream.close();
    }
    
    internal override void  mark(int readlimit)
    {
        the_input_stream.mark(readlimit);
    }

    internal override bool markSupported()
    {
        return the_input_stream.markSupported();
    }
    
    internal override int read()
    {
        return the_input_stream.read();
    }

    internal override int read(sbyte[] b)
    {
        return the_input_stream.read(b);
    }

    internal override int read(sbyte[] b, int off, int len)
    {
        return the_input_stream.read(b, off, len);
    }

    internal bool readBoolean()
    {
        int val = read();
        // Any positive byte counts as true, so both 1 and 255 give true.
        if (val > 0)
            return true;
        return false;
    }

    internal sbyte readByte()
    {
        return (sbyte) read();
    }

    internal char readChar()
    {
        return (char) readShort();
    }
    
    internal void readFully(sbyte[] b)
    {
        readFully(b, 0, b.Length);
    }
    
    internal void readFully(sbyte[] b, int off, int len)
    {
        // Loops because one read may return fewer bytes than asked; a negative count raises
        // EndOfStreamException.
        while (len > 0)
        {
            int n = read(b, off, len);
            if (n < 0)
                throw new System.IO.EndOfStreamException();
            off += n;
            len -= n;
        }
    }

    internal int readInt()
    {
        // Bytes 00 00 01 02 give 258.
        int val = read() << 24;
        val |= read() << 16;
        val |= read() << 8;
        val |= read();
        return val;
    }

    internal int readUnsignedShort()
    {
        return readShort() & 0xffff;
    }

    internal long readLong()
    {
        long val = readInt();
        // Masking stops the low word's sign from spreading into the high 32 bits; a low word of -1
        // becomes 0xFFFFFFFF before the OR.
        long val2 = readInt() & 0xffffffffL;
        val <<= 32;
        return val | val2;
    }

    internal short readShort()
    {
        int val = read() << 8;
        val |= read();
        // Bytes FF FE give 0xFFFE, which the cast turns into -2; readUnsignedShort masks that back
        // to 65534.
        return (short) val;
    }

    internal int readUnsignedByte()
    {
        return readByte() & 0xff;
    }

    internal System.String readUTF()
    {
        int numbytes = readUnsignedShort();
        String this_string = "";
        byte[] ba = new byte[numbytes];
        for (int i = 0; i < numbytes; i++)
        {
            ba[i] = (byte) read();
        }
        Decoder d = System.Text.Encoding.UTF8.GetDecoder();
        int ccount = d.GetCharCount(ba, 0, ba.Length);
        char[] charbuf = new char[ccount];
        int numchars = d.GetChars(ba, 0, ba.Length, charbuf, 0);
        for (int i = 0; i < numchars; i++)
        {
            this_string = this_string + charbuf[i];
        }
        return this_string;
    }

    internal override void reset()
    {
        the_input_stream.reset();
    }

    internal override long skip(long n)
    {
        return the_input_stream.skip(n);
    }

    internal int skipBytes(int n)
    {
        return (int) skip(n);
    }
}
