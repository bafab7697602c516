/*
 * Supplies schema resolution from the assembly that holds a given type. Relative URIs with no base
 * are resolved against the assembly file. An entity is read from disk when that path exists, or
 * otherwise from a manifest resource named by its file name in the type's namespace.
 */
using System;
using System.Reflection;
using System.Xml.XPath;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace ETw.Forms
{
	public class ResourcesXmlResolver : XmlResolver
	{
		private Type type;
		private Assembly assembly;

		public ResourcesXmlResolver(Type typeInAssemblyWithTargetNamespace)
		{
			this.type = typeInAssemblyWithTargetNamespace;
			this.assembly = typeInAssemblyWithTargetNamespace.Assembly;
		}

		public override System.Uri ResolveUri(System.Uri baseUri, string relativeUri)
		{
			if (baseUri == null)
			{
				// Makes includes such as "a.xsd" resolve beside the assembly file.
				baseUri = new System.Uri(this.assembly.Location);
				return base.ResolveUri(baseUri, relativeUri);
			}

			return base.ResolveUri(baseUri, relativeUri);
		}

		public override System.Net.ICredentials Credentials
		{
			set { }
		}

		public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
		{
			string path = absoluteUri.AbsolutePath;

			Stream resource = null;

			if (File.Exists(path))
			{
				resource = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			else
			{
				// The type scopes the resource name to its namespace; a missing resource yields
				// null.
				resource = this.assembly.GetManifestResourceStream(this.type, Path.GetFileName(path));
			}

			return resource;
		}
	}
}
