namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Record of the Data Binding sample; the public properties are the bound members.
    /// </summary>
    public sealed class Person
    {
        public string Name { get; set; }

        public int Age { get; set; }

        public PersonGender Gender { get; set; }
    }
}
