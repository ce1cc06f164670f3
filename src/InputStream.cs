/*
 * Reads bytes either from an in-memory sbyte array or from a FileStream, and uses the array
 * whenever it is non-null. read returns each byte as 0 to 255, or -1 at the end. The bulk read,
 * mark, reset, skip and available all branch on the source in the same way. getResourceAsStream
 * opens a file by a slash-separated name under the directory that holds the executing assembly,
 * and combinepath splits the name into folder segments.
 */
using System;
using System.IO;
using System.Reflection;

internal class InputStream
{
    internal FileStream jsharpfilestream = null;
    internal sbyte[] stream_byte_array = null;
    internal int bytearrayreadposn = 0;
    /// <summary>
    /// Holds the position saved by mark, for either source, until reset restores it.
    /// </summary>
    internal long filemarker = 0;

    internal InputStream()
    {
    }

    internal virtual void  close()
    {
        if (jsharpfilestream != null)
            jsharpfilestream.Close();
    }

    internal static short usbyte(sbyte signedbyte)
    {
        short x = signedbyte;
        if (x < 0)
        {
            x += 256;
        }
        return x;
    }

    internal InputStream(InputStream is_in)
    {
        // Only the source references are shared; the array read position starts at 0, not at the
        // other stream's position.
        jsharpfilestream = is_in.jsharpfilestream;
        stream_byte_array = is_in.stream_byte_array;
    }

    internal InputStream(sbyte[] in_stream_byte_array)
    {
        stream_byte_array = in_stream_byte_array;
        bytearrayreadposn = 0;
    }
    
    internal virtual int available()
    {
        if (stream_byte_array != null)
        {
            int retval = stream_byte_array.Length - bytearrayreadposn;
            return retval;
        }
        // For a file, this is the number of bytes left between Position and Length, cast to int.
        int longavailable = (int)(jsharpfilestream.Length - jsharpfilestream.Position);
        return longavailable;
    }

    internal virtual void  Close()
    {
        close();
    }

    internal virtual void  mark(int readlimit)
    {
        // readlimit is ignored; any later reset returns to this position.
        if (stream_byte_array != null)
        {
            filemarker = bytearrayreadposn;
            return ;
        }
        filemarker = jsharpfilestream.Position;
    }

    internal virtual bool markSupported()
    {
        return true;
    }

    internal virtual int readUnsignedByte()
    {
        return read();
    }

    internal virtual char readChar()
    {
        int hibyte = read();
        int lobyte = read();
        return (char) ((hibyte << 8) | (lobyte & 0xFF));
    }

    internal virtual int read()
    {
        if (stream_byte_array != null)
        {
            if (bytearrayreadposn < stream_byte_array.Length)
            {
                // Converts the stored signed byte to 0..255, so a stored -1 is returned as 255 and
                // only the end of the array yields -1.
                return unsbyte(stream_byte_array[bytearrayreadposn++]);
            }
            return - 1;
        }
        return jsharpfilestream.ReadByte();
    }

    internal virtual int read(sbyte[] b)
    {
        return read(b, 0, b.Length);
    }
    
    internal virtual int read(sbyte[] b, int off, int len)
    {
        int retval = - 1;
        try
        {
            for (retval = 0; retval < len; retval++)
            {
                int c = read();
                if (c < 0)
                    return retval == 0 ? - 1 : retval;    // end of data: what was read, or -1 if none
                // Values above 127 are stored back as negative sbytes; for example, 200 becomes
                // -56.
                b[retval + off] = toSignedByte(c);
            }
            return len;
        }
        catch (System.Exception)
        {
            // On an exception, the number of bytes already copied is returned.
            return retval;
        }
    }

    internal static short unsbyte(sbyte signedbyte)
    {
        short x = signedbyte;
        if (x < 0)
        {
            x += 256;
        }
        return x;
    }

    internal static sbyte toSignedByte(int unsignedbyte)
    {
        int v = unsignedbyte;
        if (v > 127)
        {
            v -= 256;
        }
        return (sbyte) v;
    }

    internal virtual void  reset()
    {
        if (stream_byte_array != null)
        {
            bytearrayreadposn = (int) filemarker;
            return ;
        }
        jsharpfilestream.Seek(filemarker, System.IO.SeekOrigin.Begin);
    }

    internal virtual long skip(long n)
    {
        if (stream_byte_array != null)
        {
            // Clamps the skip to the bytes left: with 10 bytes and position 8, a skip of 5 moves 2
            // and returns 2.
            n = Math.Min(n, available());
            bytearrayreadposn += (int) n;
            return n;
        }
        long from = jsharpfilestream.Position;
        // Returns the distance the seek actually moved.
        return jsharpfilestream.Seek(n, System.IO.SeekOrigin.Current) - from;
    }


    internal static InputStream getResourceAsStream(System.String name)
    {
        InputStream stream = new InputStream();
        stream.jsharpfilestream = OpenRead(name);
        return stream;

    }

    internal static FileStream OpenRead(System.String fname)
    {
        Assembly asm = Assembly.GetExecutingAssembly();
        System.String path = System.IO.Path.GetDirectoryName(asm.Location);
        FileStream retval = OpenRead(fname, path);
        return retval;
    }

    internal static FileStream OpenRead(System.String fname, System.String path)
    {
        try
        {
            System.String fpath = combinepath(path, fname);
            return System.IO.File.OpenRead(fpath);
        }
        catch (System.Exception)
        {
            // Any failure gives null, so getResourceAsStream can return a stream whose file is
            // null.
            return null;
        }
    }

    /// <summary>
    /// Builds the path one segment at a time with Path.Combine, splitting on '/' and skipping a
    /// leading slash; for example "/res/a.png" under dir becomes dir/res/a.png with the platform's
    /// separator.
    /// </summary>
    internal static System.String combinepath(System.String path, System.String fname)
    {
        System.String currentsubfoldername = "";
        System.String resultpath = path;
        char[] fnamechars = fname.ToCharArray();
        for (int i = 0; i < fnamechars.Length; i++)
        {
            if (fnamechars[i] != '/')
            {
                currentsubfoldername = currentsubfoldername + fnamechars[i];
            }
            else
            {
                if (i > 0)
                {
                    resultpath = System.IO.Path.Combine(resultpath, currentsubfoldername);
                    currentsubfoldername = "";
                }
            }
        }
        if (currentsubfoldername.Length > 0)
        {
            resultpath = System.IO.Path.Combine(resultpath, currentsubfoldername);
        }
        return resultpath;
    }
}
