/// <summary>
/// The service ID and the web service's URL (ending with "/"), which the host sets before it
/// creates ZenbeNex.
/// </summary>
public static class Module1
{
    public static char[] c_800ID;
    public static char[] c_800URL;
}
