namespace ETw.Forms.XSD
{
	/// <summary>
	/// Znacznik przestrzeni nazw, pod którą leżą schematy XSD osadzone w zasobach tego zespołu:
	/// ResourcesXmlResolver(typeof(XSD)) czyta plik "X.xsd" z zasobu "ETw.Forms.XSD.X.xsd".
	/// </summary>
	internal static class XSD
	{
	}
}
