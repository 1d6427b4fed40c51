namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.Domain;

/// <summary>
/// Which links the mapping list loads: all of them, or only those without a current offer.
/// </summary>
public enum MappingSelection
{
    All,
    Unmapped
}
