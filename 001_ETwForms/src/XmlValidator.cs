using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ETw.Forms;
using ETw.Forms.XSD;

namespace ETw.Forms
{
	/// <summary>
	/// Errors are collected per instance and cleared on each call, so the array holds only that
	/// call's errors.
	/// </summary>
	public class XmlValidator
	{
		private List<string> xmlValidationErrorList = new List<string>();

		private XmlResolver resolver;

		public XmlValidator() : this(null)
		{
		}

		/// <summary>
		/// resolver wskazuje, skąd czytać schematy; null - schematy osadzone w tym zespole (ETw.Forms.XSD).
		/// </summary>
		public XmlValidator(XmlResolver resolver)
		{
			this.resolver = resolver;
		}

		public string[] Validate(XmlDocument xml, string schemaFile)
		{
			xmlValidationErrorList.Clear();

			XmlSchemaSet schemaSet = new XmlSchemaSet();

			// Musi być
			schemaSet.XmlResolver = this.resolver ?? new ResourcesXmlResolver(typeof(XSD.XSD));

			XmlReaderSettings settings = new XmlReaderSettings();

			// The schema and its includes load through the resolver set above.
			schemaSet.Add(null, schemaFile);

			// This replaces any schemas already attached to the document.
			xml.Schemas = schemaSet;

			// Add a validation callback.
			xml.Validate(XmlReaderSettings_ValidationEventHandler);

			// validate XML and return array of error mesages.
			return xmlValidationErrorList.ToArray();
		}
		private void XmlReaderSettings_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			switch (e.Severity)
			{
				// Only errors are recorded; warnings are dropped.
				case XmlSeverityType.Error:
					{
						xmlValidationErrorList.Add(e.Message);
						break;
					}
				default:
					break;
			}
		}
	}
}
