/*
 * A Windows Forms button that carries the form type SamplesForm creates when it is clicked, set
 * once in the constructor.
 */
using System;
using System.Windows.Forms;

namespace ComponentOwl.Samples
{
    /* @:nodoc. */
    internal sealed class SampleButton : Button
    {
        private readonly Type sampleFormType;

        public Type SampleFormType
        {
            get { return sampleFormType; }
        }

        /// <summary>
        /// The text is checked by Checks.CheckString, while sampleFormType is stored as given.
        /// </summary>
        public SampleButton (string text, Type sampleFormType)
        {
            Checks.CheckString (text, "text");

            Text = text;

            this.sampleFormType = sampleFormType;
        }
    }
}
