namespace Infra.Xml
{
	/// <summary>
	/// Zamiana obiektu T na XmlDocument i z powrotem: XmlCreator biblioteki formularzy ETw.Forms
	/// pod nazwą, pod którą wołają go części (Infra.Xml.XmlCreator).
	/// </summary>
	public class XmlCreator<T> : ETw.Forms.XmlCreator<T>
	{
		public XmlCreator(bool asyncInit) : base(asyncInit)
		{
		}
	}
}
