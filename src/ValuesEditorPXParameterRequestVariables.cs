/*
 * Writes a block of XML-style variable declarations for the values transaction's primary key, the
 * OAV definition attributes, a fixed Values structure and the OAV key attributes. The template's
 * inputs are kept in a property table keyed by name, and the typed properties read and write that
 * table. A caller fills them before calling RenderCode, which writes each line through the
 * inherited Write to the given writer. A small factory turns the template's name into a new
 * instance.
 */
using System;
using System.IO;

using Artech.Helper;
using Artech.Helper.Validator;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Types;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Collections;
using Artech.Genexus.Common.Entities;
using Artech.Genexus.Common.Parts.WEB;
using Artech.Common.Diagnostics;
using Artech.Common.Output;
using Artech.Common.Helpers;
using Artech.Common.Helpers.Search;
using Artech.Common.Framework;
using Artech.Common.Properties;
using Artech.TemplateEngine;
using Artech.Genexus;
using Artech.Udm.Framework;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;

namespace Artech.TemplateEngine
{
[Serializable()]
public class ValuesEditorPXParameterRequestVariables : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
{
    /// <summary>
    /// Holds every input of this template under its string key; the typed properties cast on read,
    /// so a value of another type stored under the same key fails when that property is read.
    /// </summary>
    protected PropertyTable m_Properties = CreatePropertiesTable();

    /// <summary>
    /// These descriptive fields are static, so setting DirectoryName, LanguageString, Description
    /// or TargetLanguage on one instance changes them for all instances.
    /// </summary>
    static private string myDirectoryName = "P:\\Patterns\\SyriVia\\5.0\\for XTilo\\DktCompiler\\PXOAV\\";
    static public string myLanguageString = "C#";
    static public string myDescription = "Levels for Smart Device";
    static public string myTargetLanguage = "GX";

    public ValuesEditorPXParameterRequestVariables()
    {
    }

    virtual public bool IsMainTemplate { get { return true; } }

    virtual public String DirectoryName
    {
        get { return myDirectoryName; }
        set {  myDirectoryName = value; }
    }

    virtual public String LanguageString
    {
        get { return myLanguageString; }
        set {  myLanguageString = value; }
    }

    virtual public String Description
    {
        get { return myDescription; }
        set {  myDescription = value; }
    }

    virtual public String TargetLanguage
    {
        get { return myTargetLanguage; }
        set {  myTargetLanguage = value; }
    }

    virtual public PropertyTable PropertiesObject
    {
        get { return m_Properties; }
        set {  m_Properties = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public Transaction gxValuesTransaction
    {
        get { return (Transaction)m_Properties["gxValuesTransaction"]; }
        set { m_Properties["gxValuesTransaction"] = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public DktOAVParameters oavParameters
    {
        get { return (DktOAVParameters)m_Properties["oavParameters"]; }
        set { m_Properties["oavParameters"] = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public string attDefinitionPrefix2
    {
        get { return (string)m_Properties["attDefinitionPrefix2"]; }
        set { m_Properties["attDefinitionPrefix2"] = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public string attDefinitionId
    {
        get { return (string)m_Properties["attDefinitionId"]; }
        set { m_Properties["attDefinitionId"] = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public string varDefinitionAttributeId
    {
        get { return (string)m_Properties["varDefinitionAttributeId"]; }
        set { m_Properties["varDefinitionAttributeId"] = value; }
    }
    [System.ComponentModel.Description("")]
    virtual public string levelType
    {
        get { return (string)m_Properties["levelType"]; }
        set { m_Properties["levelType"] = value; }
    }

    /// <summary>
    /// Replaces the table with a fresh one, discarding every input set earlier.
    /// </summary>
    virtual public void CreateEmptyPropertiesTable()
    {
        m_Properties = CreatePropertiesTable();
    }

    /// <summary>
    /// Output order is fixed: primary key variables, the optional definition id, the definition
    /// attribute id, Values, then key attributes; gxValuesTransaction and oavParameters must be set
    /// first because both are dereferenced here.
    /// </summary>
    virtual public void RenderCode(TextWriter writer)
    {

		// For a key attribute CustomerId this writes a tag with name CustomerId and basedOn made
		// of the GXType.Attribute text, a hyphen and CustomerId.
		foreach (Artech.Genexus.Common.Objects.Attribute att in gxValuesTransaction.Structure.Root.PrimaryKey)
		{
		Write(writer, "\t  ");
Write(writer, "<variable name=\"");
Write(writer, att.Name);
Write(writer, "\" basedOn=\"");
Write(writer, SyriVia.Patterns.PXTools.Helper.Global.GXType.Attribute);
Write(writer, "-");
Write(writer, att.Name);
Write(writer, "\" />\r\n");

		}
	
	// The definition id variable appears only when the parameters report one; it uses
	// attDefinitionId as both its name and its base attribute.
	if (oavParameters.HasDefinitionId)
	{
		Write(writer, "      ");
Write(writer, "<variable name=\"");
Write(writer, attDefinitionId);
Write(writer, "\" basedOn=\"");
Write(writer, SyriVia.Patterns.PXTools.Helper.Global.GXType.Attribute);
Write(writer, "-");
Write(writer, attDefinitionId);
Write(writer, "\" />\r\n");

	}
	
	// Unlike the other variables, the name here comes from varDefinitionAttributeId while basedOn
	// uses the attribute configured as OAVAttributeId, so the two may differ.
	Write(writer, "      ");
Write(writer, "<variable name=\"");
Write(writer, varDefinitionAttributeId);
Write(writer, "\" basedOn=\"");
Write(writer, SyriVia.Patterns.PXTools.Helper.Global.GXType.Attribute);
Write(writer, "-");
Write(writer, SyriVia.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
// The same write closes the previous tag and emits the fixed Values variable, typed by the
// OAVAttributeValue structure instead of an attribute.
Write(writer, "\" />\r\n \t  <variable name=\"Values\" SDT=\"OAVAttributeValue\" />\r\n");

		// Key attributes use NameName for both name and base, and only these tags carry
		// visible="True".
		foreach (AttributeElement att in oavParameters.KeyAttributes)
		{
		Write(writer, "\t  ");
Write(writer, "<variable name=\"");
Write(writer, att.NameName);
Write(writer, "\" basedOn=\"");
Write(writer, SyriVia.Patterns.PXTools.Helper.Global.GXType.Attribute);
Write(writer, "-");
Write(writer, att.NameName);
Write(writer, "\" visible=\"True\" />\r\n");

		}
	}


    virtual public void DisposeDomain()
    {
    }

    /// <summary>
    /// Registers the six input keys with their types; each key must match the string used by its
    /// typed property, or that property reads and writes an unregistered entry.
    /// </summary>
    static private PropertyTable CreatePropertiesTable()
    {
        PropertyTable table = new PropertyTable();
        table.Properties.Add(new PropertySpec("gxValuesTransaction", typeof(Transaction), "", ""));
        table.Properties.Add(new PropertySpec("oavParameters", typeof(DktOAVParameters), "", ""));
        table.Properties.Add(new PropertySpec("attDefinitionPrefix2", typeof(string), "", ""));
        table.Properties.Add(new PropertySpec("attDefinitionId", typeof(string), "", ""));
        table.Properties.Add(new PropertySpec("varDefinitionAttributeId", typeof(string), "", ""));
        table.Properties.Add(new PropertySpec("levelType", typeof(string), "", ""));
        return table;
    }


}

[Serializable()]
public class TemplatesClassesFactory
{
    /// <summary>
    /// The private constructor leaves the static factory method as the only member to use.
    /// </summary>
    private TemplatesClassesFactory() { }

    /// <summary>
    /// The comparison is exact and case-sensitive; any other name yields null, so callers must
    /// check the result.
    /// </summary>
    static public Template GetTemplateInstance(String templateName)
    {
		if (templateName == "ValuesEditorPXParameterRequestVariables")
			return new ValuesEditorPXParameterRequestVariables();

		return null;
    }
}
}
