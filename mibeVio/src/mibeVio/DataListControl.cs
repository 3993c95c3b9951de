/*
 * Declares the delegate type for tab mouse event handlers.
 */
namespace mibeVio
{
    public delegate void TabMouseEventHandler(object sender, TabMouseEventArgs e);
}
