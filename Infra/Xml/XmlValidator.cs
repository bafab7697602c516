using System.Xml;

namespace Infra.Xml
{
	/// <summary>
	/// Sprawdzanie dokumentu ze schematem XSD: XmlValidator biblioteki formularzy ETw.Forms pod
	/// nazwą, pod którą wołają go części (Infra.Xml.XmlValidator); schematy czyta podany resolver.
	/// </summary>
	public class XmlValidator : ETw.Forms.XmlValidator
	{
		public XmlValidator(XmlResolver resolver) : base(resolver)
		{
		}
	}
}
