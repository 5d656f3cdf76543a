/// <summary>
/// Base of the payloads handed on with game events.
/// </summary>
public class EventArguments
{
}
