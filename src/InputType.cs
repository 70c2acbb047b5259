/// <summary>
/// Control scheme; InputManager switches to the on-screen touch controls.
/// </summary>
public enum InputType
{
    Mobile
}
