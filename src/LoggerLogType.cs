/// <summary>
/// The area tags Logger puts in brackets before each log line.
/// </summary>
public enum LoggerLogType
{
    SnakeAI,
    Loading,
    Settings,
    Parsing,
    ESport,
    Playfab,
    GA,
    Tutorial
}
