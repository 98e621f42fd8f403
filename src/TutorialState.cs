/*
 * How the tutorial overlay presents itself.
 */
public enum TutorialState
{
    StateA,
    StateB
}
