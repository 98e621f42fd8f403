/*
 * Runs the tutorial steps, saves how far the player got and sends the tutorial events.
 */
public static class TutorialManager
{
    public static void CheckToStartESportStep2Tutorial()
    {
    }
}
