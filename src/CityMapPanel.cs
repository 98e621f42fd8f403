/*
 * The city map, the game's main screen.
 */
public class CityMapPanel : BasePanel
{
}
