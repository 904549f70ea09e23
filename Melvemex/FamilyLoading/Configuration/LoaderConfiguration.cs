namespace FamilyLoading.Configuration {
    /// <summary>
    /// The configuration a family loader is given.
    /// </summary>
    public class LoaderConfiguration {
    }
}
