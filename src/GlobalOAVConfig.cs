using System;
using System.Collections.Generic;

namespace SyriVia.Patterns.PXOAV.Helpers
{
/// <summary>
/// The pattern's configuration: the attribute names that stand for its system attributes.
/// </summary>
[Serializable()]
public class GlobalOAVConfig
{
    static public GlobalOAVConfig Config = new GlobalOAVConfig();

    virtual public Dictionary<string, string> SystemAttributes { get; } = new Dictionary<string, string>();

    /// <summary>
    /// Gives the attribute configured for a system attribute, or its own name where none is.
    /// </summary>
    virtual public string SystemAttribute(string name)
    {
        return SystemAttributes.TryGetValue(name, out string configured) ? configured : name;
    }
}
}
