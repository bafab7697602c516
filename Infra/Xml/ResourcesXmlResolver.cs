using System;

namespace Infra.Xml
{
	/// <summary>
	/// Schematy z pliku obok zespołu albo z zasobów osadzonych w przestrzeni nazw podanego typu:
	/// ResourcesXmlResolver biblioteki ETw.Forms pod nazwą, pod którą wołają go części.
	/// </summary>
	public class ResourcesXmlResolver : ETw.Forms.ResourcesXmlResolver
	{
		public ResourcesXmlResolver(Type typeInAssemblyWithTargetNamespace) : base(typeInAssemblyWithTargetNamespace)
		{
		}
	}
}
