using System;

namespace ComponentOwl.Samples
{
    /// <summary>
    /// The exception that is thrown when a string argument is empty.
    /// </summary>
    [Serializable]
    public class ArgumentEmptyException : ArgumentException
    {
        public ArgumentEmptyException(string paramName)
            : base("The value cannot be empty.", paramName)
        {
        }
    }
}
