namespace VellaNo.Presentation.Windows.Resources
{
    using System.Resources;

    /// <summary>
    /// Reads the program's messages.
    /// </summary>
    public static class ResourceAccessor
    {
        private static readonly ResourceManager Messages = new ResourceManager("VellaNo.Presentation.Windows.Resources.Messages", typeof(ResourceAccessor).Assembly);

        /// <summary>
        /// Gets the message of the given name.
        /// </summary>
        /// <param name="name">The name of the message.</param>
        /// <returns>The message.</returns>
        public static string GetString(string name)
        {
            return Messages.GetString(name);
        }
    }
}
