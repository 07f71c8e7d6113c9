/// <summary>
/// An enum with no named members; a field of it defaults to zero.
/// </summary>
public enum SpootType
{
}
