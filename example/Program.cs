// Does the template engine's part: gets the template by name, fills its parameters and renders it.
// Arguments: TEMPLATE KEYS DEFINITION-ID ATTRIBUTE-ID VISIBLE-KEYS, lists comma separated.
using System;
using Artech.Genexus.Common.Objects;
using Artech.TemplateEngine;
using SyriVia.Patterns.PXOAV;

static class Program
{
    /// <summary>
    /// Main returns 1 when there are not exactly five arguments or when no template is found.
    /// Otherwise it fills the template's properties, renders to standard output and returns 0.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length != 5)
        {
            Console.Error.WriteLine("usage: TEMPLATE KEYS DEFINITION-ID ATTRIBUTE-ID VISIBLE-KEYS");
            return 1;
        }
        // The as cast gives null both when the factory knows no template by this name and when the
        // object it returns is not an ITemplateInterface. Either case ends in the error below.
        ITemplateInterface template = TemplatesClassesFactory.GetTemplateInstance(args[0]) as ITemplateInterface;
        if (template == null)
        {
            Console.Error.WriteLine("no template named " + args[0]);
            return 1;
        }

        Transaction transaction = new Transaction();
        foreach (string name in List(args[1]))
        {
            // Each name from KEYS becomes a primary key attribute of the transaction's root level,
            // in the order given.
            transaction.Structure.Root.PrimaryKey.Add(new Artech.Genexus.Common.Objects.Attribute { Name = name });
        }
        // An empty DEFINITION-ID turns HasDefinitionId off. The empty string is still stored under
        // attDefinitionId below.
        DktOAVParameters parameters = new DktOAVParameters { HasDefinitionId = args[2] != "" };
        foreach (string name in List(args[4]))
        {
            parameters.KeyAttributes.Add(new AttributeElement { NameName = name });
        }

        // The table is created first because CreateEmptyPropertiesTable discards values set before
        // it, so the four properties must follow it.
        template.CreateEmptyPropertiesTable();
        template.PropertiesObject["gxValuesTransaction"] = transaction;
        template.PropertiesObject["oavParameters"] = parameters;
        template.PropertiesObject["attDefinitionId"] = args[2];
        template.PropertiesObject["varDefinitionAttributeId"] = args[3];
        template.RenderCode(Console.Out);
        template.DisposeDomain();
        return 0;
    }

    /// <summary>
    /// Empty entries are dropped but spaces are kept: "A,,B," gives A and B, "" gives no names, and
    /// "A, B" gives "A" and " B".
    /// </summary>
    static string[] List(string text)
    {
        return text.Split(',', StringSplitOptions.RemoveEmptyEntries);
    }
}
