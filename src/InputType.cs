/// <summary>
/// Control scheme: keyboard and mouse, or the on-screen touch controls.
/// </summary>
public enum InputType
{
    Keyboard,
    Mobile
}
