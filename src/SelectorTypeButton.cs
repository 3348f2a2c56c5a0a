/// <summary>
/// The two kinds of selector button: next and previous.
/// </summary>
public enum SelectorTypeButton
{
    NEXT_LOOP,
    PREVIOUS_LOOP
}
