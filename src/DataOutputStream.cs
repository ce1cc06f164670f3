/*
 * Encodes values as big-endian bytes and passes them to a wrapped OutputStream, one write(int)
 * call per byte, in the layout DataInputStream reads. Plain writes, flush and close are forwarded
 * unchanged.
 */
using System;


internal class DataOutputStream : OutputStream
{
    private OutputStream the_output_stream = null;

    internal DataOutputStream(OutputStream b)
    {
        the_output_stream = b;
    }

    internal override void  close()
    {
        the_output_stream.close();
    }

    internal override void  flush()
    {
        the_output_stream.flush();
    }

    internal override void  write(sbyte[] b, int off, int len)
    {
        the_output_stream.write(b, off, len);
    }

    internal override void  write(int b)
    {
        the_output_stream.write(b);
    }

    internal void  writeBoolean(bool v)
    {
        // Booleans are written as a single byte of 1 or 0.
        int val = 0;
        if (v)
            val = 1;
        the_output_stream.write(val);
    }

    internal void  writeByte(int v)
    {
        the_output_stream.write((sbyte) v);
    }

    internal void  writeChar(int v)
    {
        writeShort((short) v);
    }

    /// <summary>
    /// Each char is written as two bytes with no length prefix, so the reader must already know the
    /// count.
    /// </summary>
    internal void  writeChars(System.String s)
    {
        char[] cs = s.ToCharArray();
        for (int i = 0; i < cs.Length; i++)
        {
            writeChar(cs[i]);
        }
    }

    internal void  writeInt(int v)
    {
        // 258 is written as 00 00 01 02.
        the_output_stream.write((v >> 24) & 0xFF);
        the_output_stream.write((v >> 16) & 0xFF);
        the_output_stream.write((v >> 8) & 0xFF);
        the_output_stream.write(v & 0xFF);
    }

    internal void  writeLong(long v)
    {
        long wval = v;
        // The high 32 bits go first, then the low 32 bits, matching readLong.
        writeInt((int) (wval >> 32));
        wval &= 0xffffffff;
        writeInt((int) wval);
    }

    internal void  writeShort(int v)
    {
        // Only the low 16 bits of v are written.
        the_output_stream.write((v >> 8) & 0xFF);
        the_output_stream.write(v & 0xFF);
    }

    internal void  writeUTF(System.String s)
    {
        byte[] utf = System.Text.Encoding.UTF8.GetBytes(s);    // length first, as readUTF reads it
        writeShort(utf.Length);
        for (int i = 0; i < utf.Length; i++)
            the_output_stream.write(utf[i]);
    }
}
