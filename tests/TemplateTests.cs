/*
 * Tests take the values-editor template from the factory, fill it through Filled with two primary
 * keys, two visible keys and a definition id, render it into a StringWriter and check the text
 * exactly or by substring. Two tests change state shared beyond one test, the static
 * GlobalOAVConfig and the template's settings, and restore it in a finally block.
 */
using System.IO;
using Artech.Genexus.Common.Objects;
using Artech.TemplateEngine;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;
using Xunit;

// One class, so that the tests that change the static config and settings never run side by side.
public class TemplateTests
{
    const string Name = "ValuesEditorPXParameterRequestVariables";

    /// <summary>
    /// Filled gives the transaction the keys CustomerId and OrderId and the editor the visible keys
    /// CustomerId and LineId. A null definitionId both clears HasDefinitionId and is stored as
    /// null. Rendering is left to the caller.
    /// </summary>
    static ITemplateInterface Filled(string definitionId)
    {
        ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance(Name);
        Transaction transaction = new Transaction();
        transaction.Structure.Root.PrimaryKey.Add(new Artech.Genexus.Common.Objects.Attribute { Name = "CustomerId" });
        transaction.Structure.Root.PrimaryKey.Add(new Artech.Genexus.Common.Objects.Attribute { Name = "OrderId" });
        DktOAVParameters parameters = new DktOAVParameters { HasDefinitionId = definitionId != null };
        parameters.KeyAttributes.Add(new AttributeElement { NameName = "CustomerId" });
        parameters.KeyAttributes.Add(new AttributeElement { NameName = "LineId" });
        template.CreateEmptyPropertiesTable();
        template.PropertiesObject["gxValuesTransaction"] = transaction;
        template.PropertiesObject["oavParameters"] = parameters;
        template.PropertiesObject["attDefinitionId"] = definitionId;
        template.PropertiesObject["varDefinitionAttributeId"] = "AttributeId";
        return template;
    }

    static string Render(ITemplateInterface template)
    {
        StringWriter writer = new StringWriter();
        template.RenderCode(writer);
        return writer.ToString();
    }

    [Fact]
    public void FactoryKnowsOnlyTheExactName()
    {
        // The lookup is case sensitive: the lowercased name gives null instead of an instance.
        Assert.IsType<ValuesEditorPXParameterRequestVariables>(TemplatesClassesFactory.GetTemplateInstance(Name));
        Assert.Null(TemplatesClassesFactory.GetTemplateInstance(Name.ToLowerInvariant()));
    }

    [Fact]
    public void RendersKeyDefinitionAttributeValuesAndVisibleKeys()
    {
        // The expected order is the transaction keys, then the definition line, then AttributeId
        // based on OAVAttributeId, since no configuration is set and SystemAttribute returns the
        // name itself. The Values SDT line and the visible keys with visible="True" come last.
        // CustomerId appears twice because it is both a primary key and a visible key. Indentation
        // and \r\n line ends are compared exactly.
        Assert.Equal(
            "\t  <variable name=\"CustomerId\" basedOn=\"Attribute-CustomerId\" />\r\n" +
            "\t  <variable name=\"OrderId\" basedOn=\"Attribute-OrderId\" />\r\n" +
            "      <variable name=\"DefinitionId\" basedOn=\"Attribute-DefinitionId\" />\r\n" +
            "      <variable name=\"AttributeId\" basedOn=\"Attribute-OAVAttributeId\" />\r\n" +
            " \t  <variable name=\"Values\" SDT=\"OAVAttributeValue\" />\r\n" +
            "\t  <variable name=\"CustomerId\" basedOn=\"Attribute-CustomerId\" visible=\"True\" />\r\n" +
            "\t  <variable name=\"LineId\" basedOn=\"Attribute-LineId\" visible=\"True\" />\r\n",
            Render(Filled("DefinitionId")));
    }

    [Fact]
    public void WritesNoDefinitionLineWithoutOne()
    {
        // With a null definition id, no line of the output mentions Definition at all.
        Assert.DoesNotContain("Definition", Render(Filled(null)));
    }

    [Fact]
    public void ConfiguredAttributeIdChangesOnlyItsBase()
    {
        // Mapping OAVAttributeId to ValueAttributeId changes only the basedOn of the AttributeId
        // line; the variable keeps its name. The finally block removes the mapping so later tests
        // see the default again.
        GlobalOAVConfig.Config.SystemAttributes["OAVAttributeId"] = "ValueAttributeId";
        try
        {
            Assert.Contains(
                "\r\n      <variable name=\"AttributeId\" basedOn=\"Attribute-ValueAttributeId\" />\r\n",
                Render(Filled("DefinitionId")));
        }
        finally
        {
            GlobalOAVConfig.Config.SystemAttributes.Remove("OAVAttributeId");
        }
    }

    [Fact]
    public void CreateEmptyPropertiesTableDiscardsParameters()
    {
        ITemplateInterface template = Filled("DefinitionId");
        // Calling it again replaces the filled table, so a value set by Filled reads back as null.
        template.CreateEmptyPropertiesTable();
        Assert.Null(template.PropertiesObject["gxValuesTransaction"]);
    }

    [Fact]
    public void SettingsAreSharedByEveryInstance()
    {
        var first = (ValuesEditorPXParameterRequestVariables)TemplatesClassesFactory.GetTemplateInstance(Name);
        var second = (ValuesEditorPXParameterRequestVariables)TemplatesClassesFactory.GetTemplateInstance(Name);
        string before = first.Description;
        first.Description = "Changed";
        try
        {
            // A Description set through one factory instance is read back through another, which
            // shows the setting is shared. The old value is restored afterwards.
            Assert.Equal("Changed", second.Description);
        }
        finally
        {
            first.Description = before;
        }
    }
}
