/// <summary>
/// Empty subclass of MessageParams that adds no keys of its own.
/// </summary>
public class SAMMessageParams : MessageParams {
    
}
