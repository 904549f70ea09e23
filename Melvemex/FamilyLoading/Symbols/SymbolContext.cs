namespace FamilyLoading.Symbols {
    /// <summary>
    /// The symbol context a family loader is given.
    /// </summary>
    public class SymbolContext {
    }
}
