/// <summary>
/// Reads from an in-memory sbyte array through InputStream's array-backed path.
/// </summary>
internal class ByteArrayInputStream : InputStream
{
    internal ByteArrayInputStream(sbyte[] in_stream_byte_array) : base(in_stream_byte_array)
    {
    }
}
