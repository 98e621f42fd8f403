/*
 * The project's callback types.
 */
public class Callbacks
{
    public delegate void EmptyCallback();
    public delegate void StringCallback(string _value);
}
