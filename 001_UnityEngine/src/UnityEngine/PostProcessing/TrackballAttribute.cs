namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Use this attribute to make a property appear like a trackball like those found in
    /// color grading software. The method name is defined here, so you don't need to add
    /// a <see cref="GetSetAttribute"/> on the property
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the method to get this property.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Creates a new <see cref="TrackballAttribute"/> instance.
        /// </summary>
        /// <param name="method">The name of the method to get this property</param>
        public TrackballAttribute(string method)
        {
            // Stored unchecked, as with GetSetAttribute.name. Because this attribute names the
            // method itself, the property needs no separate GetSetAttribute.
            this.method = method;
        }
    }

    /// <summary>
    /// Use this attribute to draw trackball attributes into the same line.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        /// <summary>
        /// Creates a new <see cref="TrackballGroupAttribute"/> instance.
        /// </summary>
        public TrackballGroupAttribute() {}
    }
}
