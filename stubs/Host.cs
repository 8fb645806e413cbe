// Stand-in for the host IDE's template engine and object model, which can't be had here.
// It holds only what the template and the example call.
using System;
using System.Collections.Generic;
using System.IO;

namespace Artech.TemplateEngine
{
public abstract class Template
{
    protected void Write(TextWriter writer, object value)
    {
        writer.Write(value);
    }
}

public interface ITemplateInterface
{
    Artech.Common.Properties.PropertyTable PropertiesObject { get; set; }
    void CreateEmptyPropertiesTable();
    void RenderCode(TextWriter writer);
    void DisposeDomain();
}

public interface ITemplateInfoInterface
{
}

public interface IMainTemplateInterface
{
}
}

namespace Artech.Common.Properties
{
public class PropertySpec
{
    public PropertySpec(string name, Type type, string category, string description)
    {
    }
}

public class PropertyTable
{
    private Dictionary<string, object> m_Values = new Dictionary<string, object>();

    public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

    public object this[string name]
    {
        get { return m_Values.TryGetValue(name, out object value) ? value : null; }
        set { m_Values[name] = value; }
    }
}
}

namespace Artech.Genexus.Common.Objects
{
public class Attribute
{
    public string Name { get; set; }
}

public class TransactionLevel
{
    public List<Attribute> PrimaryKey { get; } = new List<Attribute>();
}

public class TransactionStructure
{
    public TransactionLevel Root { get; } = new TransactionLevel();
}

public class Transaction
{
    public TransactionStructure Structure { get; } = new TransactionStructure();
}
}

namespace Artech.Helper.Validator { }
namespace Artech.Genexus.Common.Types { }
namespace Artech.Genexus.Common.Collections { }
namespace Artech.Genexus.Common.Entities { }
namespace Artech.Genexus.Common.Parts.WEB { }
namespace Artech.Common.Diagnostics { }
namespace Artech.Common.Output { }
namespace Artech.Common.Helpers.Search { }
namespace Artech.Common.Framework { }
namespace Artech.Udm.Framework { }
