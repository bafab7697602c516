namespace LoginManagerWebServer.Model
{
    /// <summary>
    /// Dane logowania przesyłane w treści żądania (JSON: Login, password)
    /// </summary>
    public class Credentials
    {
        public string Login { get; set; }
        public string password { get; set; }
    }
}
