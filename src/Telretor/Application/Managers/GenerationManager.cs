namespace Telretor.Application.Managers {
    /// <summary>
    /// The road generation is not in this project; only the piece type that the settings list is.
    /// </summary>
    public class GenerationManager {
        public enum GenerationType { }
    }
}
