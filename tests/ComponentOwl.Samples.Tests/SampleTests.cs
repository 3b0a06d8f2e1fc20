/*
 * Checks the constructor rules of Sample: a null or empty name is refused, the two-argument form
 * gives an empty group, and the control type must be null or a type derived from Control.
 */
using System;
using System.Windows.Forms;

using Xunit;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// The argument rules of a Sample, which both launchers rely on.
    /// </summary>
    public class SampleTests
    {
        [Fact]
        public void NameMustBeNonEmptyWhileGroupMayBeEmpty()
        {
            Assert.Throws<ArgumentNullException>(() => new Sample(null, typeof(Form)));
            // An empty name gets its own exception type, which names the parameter.
            ArgumentEmptyException empty = Assert.Throws<ArgumentEmptyException>(() => new Sample("", typeof(Form)));
            Assert.Equal("name", empty.ParamName);
            Assert.Throws<ArgumentNullException>(() => new Sample("Name", null, typeof(Form)));

            Assert.Equal("", new Sample("Name", typeof(Form)).Group);
        }

        [Fact]
        public void ControlTypeMustDeriveFromControlUnlessNull()
        {
            Assert.Throws<ArgumentException>(() => new Sample("Name", typeof(string)));
            // Control itself is refused, so only types derived from it pass.
            Assert.Throws<ArgumentException>(() => new Sample("Name", typeof(Control)));

            Assert.Null(new Sample("Name", null).ControlType);
            Assert.Equal(typeof(Form), new Sample("Name", typeof(Form)).ControlType);
        }
    }
}
