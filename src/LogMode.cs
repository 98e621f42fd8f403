/// <summary>
/// Whether Logger writes a line to the normal or the error log.
/// </summary>
public enum LogMode
{
    Normal,
    Error
}
