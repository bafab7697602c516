using System;
using System.Linq;
using System.Xml;

namespace ETw.Forms
{
    /// <summary>
    /// E-TwG form factory interface
    /// </summary>
    public interface IETwDocumentFormType
    {
        ///<summary>
        ///Form code (ex. 010)
        ///</summary>
        string FormCode { get; }

        ///<summary>
        ///Form system code (ex. PEL)
        ///</summary>
        string FormSystemCode { get; }

        ///<summary>
        ///Schema version (ex. 9(1))
        ///</summary>
        string SchemaVersion { get; }

        ///<summary>
        ///valid from
        ///</summary>
        DateTime ValidSince { get; }

        ///<summary>
        ///FKPR or FK profiles (eg. "FKPR" or "FK")
        ///</summary>
        string CompanyProfile { get; }

        ///<summary>
        ///Document name (ex. PCC-3)
        ///</summary>
        string DisplayName { get; }

        ///<summary>
        ///Document description
        ///</summary>
        string Description { get; }

        ///<summary>
        ///Default file name for main scema file
        ///</summary>
        string XmlSchemaDocumentMain { get; }

        /// <summary>
        /// Get file name for specific form
        /// </summary>
        /// <param name="obj">
        /// Object with same type as GetXmlSchemaDocument()
        /// </param>
        /// <returns>
        /// XSD Schema file name
        /// </returns>
        string GetXmlSchemaFile(object obj);

        /// <summary>
        /// Get XSD Schema document
        /// </summary>
        /// <param name="obj">
        /// Object with same type as GetXmlSchemaDocument()
        /// </param>
        /// <returns>
        /// XSD Schema document
        /// </returns>
        XmlDocument GetXmlSchemaDocument(object obj);

        /// <summary>
        /// Get XSD schema file
        /// </summary>
        /// <param name="schemaName">
        /// Schema file name
        /// </param>
        /// <returns>
        /// XSD Schema document
        /// </returns>
        XmlDocument GetXmlSchemaDocument(string schemaName);

        /// <summary>
        /// Create form from XSD schema
        /// </summary>
        /// <param name="customName">
        /// Form display name
        /// </param>
        /// <returns>
        /// Empty form
        /// </returns>
        IETwDocumentForm CreateEmptyForm(string customName);

        /// <summary>
        /// Create form from XSD schema
        /// </summary>
        /// <param name="customName">
        /// Form display name
        /// </param>
        /// <param name="xml">
        /// Xml document
        /// </param>
        /// <returns>
        /// Form holding the document
        /// </returns>
        IETwDocumentForm CreateForm(string customName, XmlDocument xml);
    }
}
