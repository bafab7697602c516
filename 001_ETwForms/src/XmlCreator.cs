/*
 * Converts between T and XmlDocument with one XmlSerializer, which can be built on a thread-pool
 * thread. A reset event marks it ready, and both Create methods wait up to
 * TimeToWaitIfNoSerializer milliseconds before building one themselves. Each conversion
 * round-trips through a temporary file, and if any step throws it repeats the whole conversion
 * through a memory stream.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Threading;
using System.Diagnostics;

namespace ETw.Forms
{
	public class XmlCreator<T>
	{
		private XmlSerializer serializer;

		/// <summary>
		/// Set once a serializer is assigned and never reset, so waits after the first return at
		/// once.
		/// </summary>
		private ManualResetEvent xmlSerializerResetEvent;

		const int TimeToWaitIfNoSerializer = 2000;

		public XmlCreator(bool asyncInit)
		{
			this.xmlSerializerResetEvent = new ManualResetEvent(false);

			if (asyncInit)
			{
				if (ThreadPool.QueueUserWorkItem(new WaitCallback(CreateXmlSerializer)))
				{
					Debug.WriteLine("....XmlCreator: rozpoczęto asynchroniczną inicjalizację dla formularza: " + typeof(T).ToString());
				}
				else
				{
					// If queuing fails, the serializer is built on the caller's thread before the
					// constructor returns.
					CreateXmlSerializer(null);
				}
			}
			else
			{
				CreateXmlSerializer(null);
			}
		}

		private void CreateXmlSerializer(object state)
		{
			serializer = new XmlSerializer(typeof(T));

			Debug.WriteLine("....XmlCreator: inicjalizacja zakończona dla formularza: " + typeof(T).ToString());

			xmlSerializerResetEvent.Set();
		}

		public XmlDocument Create(T document)
		{
			// czekamy TimeToWaitIfNoSerializer na zakończenie inicjalizacji serializera,
			// jeżeli nie zakończyła się, tworzymy serializer synchronicznie
			if (!xmlSerializerResetEvent.WaitOne(TimeToWaitIfNoSerializer, false))
			{
				// After a timeout a second serializer is built here, so the field may be assigned
				// twice; both instances handle the same type T.
				CreateXmlSerializer(null);
			}

			XmlDocument xmlDocument = new XmlDocument();

			// GetTempFileName creates an empty file, so OpenOrCreate opens the existing file.
			string tempPath = Path.GetTempFileName();

			try
			{
				using (FileStream fs = File.Open(tempPath, FileMode.OpenOrCreate))
				{
					serializer.Serialize(fs, document);
					// Rewinds so the reader starts at the XML just written, not at the end of the
					// stream.
					fs.Position = 0;
					using (XmlReader xmlReader = XmlReader.Create(fs))
					{
						xmlDocument.Load(xmlReader);
						AddUtf8EncodingToXmlDeclaration(xmlDocument);
						xmlReader.Close();
					}
					fs.Close();
				}
				File.Delete(tempPath);
			}
			catch
			{
				// Invalid file name (Path, Serializing with file stream won't work, no path)
				using (MemoryStream stream = new MemoryStream())
				{
					serializer.Serialize(stream, document);
					stream.Position = 0;
					using (XmlReader xmlReader = XmlReader.Create(stream))
					{
						xmlDocument.Load(xmlReader);
						AddUtf8EncodingToXmlDeclaration(xmlDocument);
						xmlReader.Close();

					}
					stream.Close();
				}
			}

			return xmlDocument;
		}
		public T Create(XmlDocument document)
		{
			// czekamy TimeToWaitIfNoSerializer na zakończenie inicjalizacji serializera,
			// jeżeli nie zakończyła się, tworzymy serializer synchronicznie
			if (!xmlSerializerResetEvent.WaitOne(TimeToWaitIfNoSerializer, false))
			{
				// Same fallback as the serialising overload: 2000 ms wait, then synchronous build.
				CreateXmlSerializer(null);
			}

			T t1;
			t1 = default(T);

			string tempPath = Path.GetTempFileName();

			try
			{
				using (FileStream fs = File.Open(tempPath, FileMode.OpenOrCreate))
				{
					document.Save(fs);
					fs.Position = 0;
					// Deserialize reads the whole saved document from position 0 back into a new
					// T.
					t1 = (T)serializer.Deserialize(fs);
					fs.Close();
				}
				File.Delete(tempPath);
			}
			catch
			{
				using (MemoryStream stream = new MemoryStream())
				{
					document.Save(stream);
					stream.Position = 0;
					t1 = (T)serializer.Deserialize(stream);
					stream.Close();
				}
			}
			return t1;
		}
		/// <summary>
		/// Adds "UTF-8" encoding to xml declaration.
		/// </summary>
		private void AddUtf8EncodingToXmlDeclaration(XmlDocument xmlDocument)
		{
			// This assumes the document has a first child; only a leading XML declaration gets its
			// encoding attribute forced to "UTF-8".
			if (xmlDocument.FirstChild.OuterXml.StartsWith("<?xml"))
			{
				XmlDeclaration xmlDeclaration1 = (XmlDeclaration)xmlDocument.FirstChild;
				xmlDeclaration1.Encoding = "UTF-8";
			}
		}
	}
}
