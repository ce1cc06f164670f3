/// <summary>
/// Base output stream whose virtual methods do nothing; subclasses override write, flush and close,
/// and Close forwards to close.
/// </summary>
public class OutputStream
{
    public OutputStream()
    {
    }

    internal virtual void Close()
    {
        close();
    }

    internal virtual void  close()
    {
    }

    internal virtual void  flush()
    {
    }

    internal virtual void  write(sbyte[] b)
    {
    }

    internal virtual void  write(sbyte[] b, int off, int len)
    {
    }

    internal virtual void  write(int b)
    {
    }
}
