namespace CESInstall.Model
{
    /// <summary>
    /// A package of the bundle, known by its id and the name shown to the user.
    /// </summary>
    public class Package
    {
        public Package(string id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        public string Id { get; }

        public string DisplayName { get; }
    }
}
