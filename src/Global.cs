namespace SyriVia.Patterns.PXTools.Helper
{
public class Global
{
    /// <summary>
    /// The kinds of object a variable can be based on; the name is written before the object's.
    /// </summary>
    public enum GXType
    {
        Attribute
    }
}
}
