using System;
using System.Windows.Forms;

namespace ComponentOwl.Samples {
    /// <summary>
    /// Represents a sample item that will be shown in the left list.
    /// </summary>
    public sealed class Sample {
        private readonly string name;
        private readonly string group;
        private readonly Type controlType;
        private readonly SampleOptions options;

        /// <summary>
        /// Gets the sample name.
        /// </summary>
        public string Name {
            get { return name; }
        }

        /// <summary>
        /// Gets the group name.
        /// </summary>
        public string Group {
            get { return group; }
        }

        /// <summary>
        /// Gets the sample control type.
        /// </summary>
        public Type ControlType {
            get { return controlType; }
        }

        /// <summary>
        /// Gets the options available to the sample.
        /// </summary>
        public SampleOptions Options {
            get { return options; }
        }

        /// <summary>
        /// Initializes a new instance of the sample class.
        /// </summary>
        public Sample(string name, Type controlType)
            : this(name, controlType, SampleOptions.None) {}

        /// <summary>
        /// Initializes a new instance of the sample class.
        /// </summary>
        public Sample(string name, Type controlType, SampleOptions options)
            : this(name, "", controlType, options) {}
        
        /// <summary>
        /// Initializes a new instance of the sample class.
        /// </summary>
        public Sample(string name, string group, Type controlType)
            : this(name, group, controlType, SampleOptions.None) {}

        /// <summary>
        /// Initializes a new instance of the sample class.
        /// </summary>
        /// <param name="name">The sample name.</param>
        /// <param name="group">The group of the sample.</param>
        /// <param name="controlType">The sample control type.</param>
        /// <param name="options">The sample options.</param>
        /// <exception cref="ArgumentException" />
        public Sample(string name, string group, Type controlType, SampleOptions options) {
            // The name goes through CheckString, but the group is only checked for null, so an
            // empty group is valid. The overloads without a group pass an empty one.
            Checks.CheckString(name, "name");
            Checks.CheckNotNull(group, "group");
            // A null control type is accepted. A non-null type must derive from Control, and
            // IsSubclassOf rejects typeof(Control) itself.
            if (controlType != null)
                Checks.CheckTrue(controlType.IsSubclassOf(typeof(Control)), "ControlType.IsSubclassOf(typeof(Control))");
            // All four fields are readonly, so a sample cannot change after it is built.
            this.name = name;
            this.group = group;
            this.controlType = controlType;
            this.options = options;
        }
    }
}
