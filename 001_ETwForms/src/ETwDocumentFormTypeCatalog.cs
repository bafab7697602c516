/*
 * Builds, on first use, a catalogue of every form type in the executing assembly whose type
 * implements an interface with the simple name of IETwDocumentFormType, keyed by system code and
 * schema version. Both lookup methods fill the cache lazily through a double-checked lock.
 * CreateETwDocument reads the report code element from an XML header, matches its two attributes
 * to a catalogued type and hands the document to that type's CreateForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace ETw.Forms
{
	public static class ETwDocumentFormTypeCatalog
	{
		/// <summary>
		/// Serialises the one-time build of the catalogue between threads.
		/// </summary>
		static readonly object lockObj = new object();
		/// <summary>
		/// Stays null until the first build, then is assigned the finished dictionary in one step,
		/// so readers see either null or the complete catalogue.
		/// </summary>
		static Dictionary<FormTypeKey, IETwDocumentFormType> FormTypesCached = null;

		/// <summary>
		/// Zwracana typ formularza na podstawie kodu systemowego i wersji schemy.
		/// W przypadku nieodnalezienia formularza zwraca null.
		/// </summary>
		public static IETwDocumentFormType GetFormType(string formSystemCode, string schemaVersion)
		{
			IETwDocumentFormType formType = null;

			if (FormTypesCached == null)
			{
				ReadFormTypes();
			}

			FormTypeKey key = new FormTypeKey { FormSystemCode = formSystemCode, SchemaVersion = schemaVersion };
			// TryGetValue leaves formType null on a miss; both arguments must be non-null because
			// the key's GetHashCode calls GetHashCode on each string.
			FormTypesCached.TryGetValue(key, out formType);

			return formType;
		}

		/// <summary>
		/// Zwracana lista obiektów zawierających pełen opis dostępnych formularzy.
		/// </summary>
		public static IEnumerable<IETwDocumentFormType> GetAllFormTypes()
		{
			if (FormTypesCached == null)
			{
				ReadFormTypes();
			}

			return FormTypesCached.Values;
		}

		public static IETwDocumentForm CreateETwDocument(string customName, XmlDocument document)
		{
			IETwDocumentForm result;

			// Matching on local-name() ignores namespaces and prefixes, and the first
			// KodSprawozdania under any Naglowek element is taken.
			XmlElement kodSprawozdaniaElem = document.SelectSingleNode("//*[local-name() = 'Naglowek']/*[local-name() = 'KodSprawozdania']") as XmlElement;

			if (kodSprawozdaniaElem == null)
			{
				throw new InvalidOperationException("Nie rozpoznano pilku sprawozdania finansowego");
			}

			string value = kodSprawozdaniaElem.InnerText;

			string formSystemCode = kodSprawozdaniaElem.GetAttribute("kodSystemowy");
			string schemaVersion = kodSprawozdaniaElem.GetAttribute("wersjaSchemy");
			// This uses a linear scan with ordinal string equality, the same rule as
			// FormTypeKey.Equals, so it finds what GetFormType would.
			IETwDocumentFormType formType = GetAllFormTypes().FirstOrDefault(f => f.FormSystemCode == formSystemCode && f.SchemaVersion == schemaVersion);

			if (formType == null)
			{
				throw new InvalidOperationException("Nieznany plik sprawozdania finansowego: " + formSystemCode + " wersja schemy: " + schemaVersion);
			}

			result = formType.CreateForm(customName, document);

			return result;
		}

		/// <summary>
		/// Wypełnia słownik zawierający wszystkie dostępne typy formularzy.
		/// </summary>
		static void ReadFormTypes()
		{
			// The outer check skips the lock once the cache exists, and the inner check stops a
			// thread that waited on the lock from rebuilding it.
			if (FormTypesCached == null)
			{
				lock (lockObj)
				{
					if (FormTypesCached == null)
					{
						GetAllFormTypesInternal();
					}
				}
			}
		}

		static void GetAllFormTypesInternal()
		{
			Debug.WriteLine("...ETW - Katalog - wyszukiwanie formularzy");
			Dictionary<FormTypeKey, IETwDocumentFormType> catalogByCodeAndVersion = new Dictionary<FormTypeKey, IETwDocumentFormType>();

			Type interfaceType = typeof(IETwDocumentFormType);
			string typeName = interfaceType.Name;
			Assembly assembly = Assembly.GetExecutingAssembly();

			foreach (Type t in assembly.GetTypes())
			{
				if (t.GetInterface(typeName) != null)
				{
					// Each matching type needs a public parameterless constructor; otherwise
					// constructorInfo is null and Invoke throws, aborting the whole build.
					ConstructorInfo constructorInfo = t.GetConstructor(new Type[] { });
					IETwDocumentFormType form = (IETwDocumentFormType)constructorInfo.Invoke(new object[] { });
					FormTypeKey key = new FormTypeKey { FormSystemCode = form.FormSystemCode, SchemaVersion = form.SchemaVersion };

					// When two types share code and version, the first one returned by GetTypes is
					// kept and later ones are dropped.
					if (!catalogByCodeAndVersion.ContainsKey(key))
					{
						catalogByCodeAndVersion.Add(key, form);
					}
				}
			}

			FormTypesCached = catalogByCodeAndVersion;
		}
	}
	/// <summary>
	/// Dictionary key with value equality on both strings; equal keys give equal hashes because the
	/// hash is the sum of the two string hashes.
	/// </summary>
	public class FormTypeKey
	{
		public string FormSystemCode { get; set; }
		public string SchemaVersion { get; set; }

		public override bool Equals(object obj)
		{
			FormTypeKey sender = obj as FormTypeKey;

			return sender != null && sender.FormSystemCode == this.FormSystemCode && sender.SchemaVersion == this.SchemaVersion;
		}

		public override int GetHashCode()
		{
			return this.FormSystemCode.GetHashCode() + this.SchemaVersion.GetHashCode();
		}
	}
}
