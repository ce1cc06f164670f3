/// <summary>
/// Routes setCurrent and the Current setter to the static Canvas.made_canvas, where the form's key
/// handlers send keys.
/// </summary>
internal class Display
{
    internal Display()
    {
    }

    internal static Display getDisplay(object any)
    {
        return new Display();
    }

    internal virtual Canvas Current
    {
        set
        {
            Canvas.made_canvas = value;
        }
    }

    internal void setCurrent(Canvas canvas)
    {
        Canvas.made_canvas = canvas;
    }
}
