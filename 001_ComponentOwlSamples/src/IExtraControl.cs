/*
 * Requires only a read-only width from each extra control.
 */
namespace ComponentOwl.Samples
{
    /* @:nodoc. */
    internal interface IExtraControl
    {
        int Width { get; }
    }
}
