/*
 * Names five kinds of extra control, with None as the default zero value.
 */
namespace ComponentOwl.Samples
{
    /* @:nodoc. */
    internal enum ExtraControlType
    {
        None,
        Info,
        SourceCode,
        Options,
        PropertyGrid,
    }
}
