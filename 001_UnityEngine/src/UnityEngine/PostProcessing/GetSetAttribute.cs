namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The method name used to get or set this property.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The method name used to get or set this property.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// If you need to redraw the scene view when your property changes.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Creates a new <see cref="GetSetAttribute"/> instance.
        /// </summary>
        /// <param name="name">The method name used to get or set this property</param>
        public GetSetAttribute(string name)
        {
            // Stored as given. Nothing here checks that a method of this name exists, so a
            // misspelling goes unnoticed until the attribute is read.
            this.name = name;
        }
    }
}
