/// <summary>
/// Collects written bytes in a growable sbyte array, where write_counter counts the bytes used.
/// toByteArray copies out just that prefix, and reset lets the same buffer be reused.
/// </summary>
internal class ByteArrayOutputStream : OutputStream
{
    internal sbyte[] the_byte_array = null;
    internal int write_counter = 0;
    
    internal ByteArrayOutputStream() : base()
    {
        the_byte_array = new sbyte[32];
    }
    
    internal ByteArrayOutputStream(int length) : base()
    {
        the_byte_array = new sbyte[length];
    }
    
    internal virtual sbyte[] toByteArray()
    {
        sbyte[] retval = new sbyte[write_counter];
        for (int i = 0; i < write_counter; i++)
        {
            retval[i] = the_byte_array[i];
        }
        return retval;
    }
    
    internal override void  Close()
    {
        close();
    }
    
    internal override void  close()
    {
        // as in Java, closing has no effect: the bytes stay readable
    }
    
    /// <summary>
    /// Keeps the allocated buffer, so later writes overwrite it from index 0.
    /// </summary>
    internal virtual void  reset()
    {
        write_counter = 0;
    }

    internal virtual int size()
    {
        return write_counter;
    }
    
    internal override void write(sbyte[] b, int off, int len)
    {
        for (int i = 0; i < len; i++)
        {
            write(b[i + off]);
        }
    }
    
    internal override void write(int b)
    {
        // When the buffer is full it grows by 32 slots and the used bytes are copied across;
        // starting from the default 32, the 33rd write reallocates to 64.
        if (write_counter >= the_byte_array.Length)
        {
            sbyte[] newbytearray = new sbyte[write_counter + 32];
            for (int i = 0; i < write_counter; i++)
            {
                newbytearray[i] = the_byte_array[i];
            }
            the_byte_array = newbytearray;
        }
        // The cast keeps only the low 8 bits, so 200 is stored as -56.
        the_byte_array[write_counter++] = (sbyte) b;
    }
}
