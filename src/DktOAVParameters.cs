using System;
using System.Collections.Generic;

namespace SyriVia.Patterns.PXOAV
{
/// <summary>
/// The parameters of a values editor: whether it carries a definition id, and the key
/// attributes that it shows.
/// </summary>
[Serializable()]
public class DktOAVParameters
{
    virtual public bool HasDefinitionId { get; set; }

    virtual public List<AttributeElement> KeyAttributes { get; } = new List<AttributeElement>();
}

[Serializable()]
public class AttributeElement
{
    virtual public string NameName { get; set; }
}
}
