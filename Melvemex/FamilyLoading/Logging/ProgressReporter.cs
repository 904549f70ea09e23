namespace FamilyLoading.Logging {
    /// <summary>
    /// The progress reporter a family loader is given.
    /// </summary>
    public class ProgressReporter {
    }
}
