using System;
using System.Linq;
using System.Xml;

namespace ETw.Forms
{
    /// <summary>
    /// E-TwG documents wrapper interface
    /// </summary>
    public interface IETwDocumentForm
    {
        /// <summary>
        /// Document to wrap
        /// </summary>
        XmlDocument Document { get; }

        /// <summary>
        /// Date period from
        /// </summary>
        DateTime? DateFrom { get; }

        /// <summary>
        /// Date period to
        /// </summary>
        DateTime? DateTo { get;  }

        /// <summary>
        /// Date created
        /// </summary>
        DateTime? DateCreated { get; }

        /// <summary>
        /// Document type
        /// </summary>
        string FormCode { get; }

        /// <summary>
        /// Document system code
        /// </summary>
        string FormSystemCode { get;  }

        /// <summary>
        /// Document version
        /// </summary>
        string SchemaVersion { get;  }

        /// <summary>
        /// Company TAX identifier (NIP)
        /// </summary>
        string NIP { get;  }

        /// <summary>
        /// Document Name set be user
        /// </summary>
        string CustomName { get; set; }

        /// <summary>
        /// Form type
        /// </summary>
        IETwDocumentFormType FormType { get; }

        /// <summary>
        /// Validate document according to schema
        /// </summary>
        string[] Validate();
        
        /// <summary>
        /// Retrieve XSD schema
        /// </summary>
        XmlDocument GetXmlSchemaDocument();

        /// <summary>
        /// Get object of form type
        /// </summary>
        /// <returns>
        /// Object with same type as GetXmlSchemaDocument()
        /// </returns>
        object DeserializeDocumentToObject();

        /// <summary>
        /// Replace document based on object
        /// </summary>
        /// <param name="data">
        /// Object with same type as GetXmlSchemaDocument()
        /// </param>
        void SerializeObjectToDocument(object data);
    }
}
