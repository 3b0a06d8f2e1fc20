/*
 * A sample supplies an options control, a main control, and info, C# and VB source strings.
 */
using System.Windows.Forms;

namespace ComponentOwl.Samples
{
    /* @:nodoc. */
    internal interface ISampleControl
    {
        Control OptionsControl { get; }

        Control Component { get; }

        string GetInfoRtf();

        string GetSourceRtfCS();

        string GetSourceRtfVB();
    }
}
