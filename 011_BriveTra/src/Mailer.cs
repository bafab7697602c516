using System;
using System.Net.Mail;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mime;

namespace BriveTra
{
    /// <summary>
    /// Builds and sends one message per call from the shared Ustawienia settings. Each send method
    /// returns an empty string on success and an error text on a send failure.
    /// </summary>
    public class Mailer
    {
        // zmienna zawierająca wszystkie informacje o bieżącej konfiguracji
        Ustawienia ustawienia;

        // konstruktor klasy Mailer
        public Mailer(Ustawienia pUstawienia)
        {
            ustawienia = pUstawienia;
        }

        // metoda wyslania e-mail'a w formacie HTML, wraz z podaniem parametrów: 
        // pEMail - adresy (oddzielone znakiem '|'), na jakie ma zostać wysłany email
        // pTemat - tytuł wiadomości
        // pTresc - treść w formacie HTML
        // pObrazekJPG - ścieżka do obrazka w formacie JPG
        // pObrazekWTresci - jeżeli true, to zostanie wysłany e-mail z wstawionym obrazkiem do 
        // treści widomości (pozostałe formaty niż JPG zostaną wysłane jako załącznik
        // jeżeli false, obrazek zostanie wysłany jako załącznik.
        // pBlindCarbonCopy, pCopyAdress - zmienne z adresami mailowymi (oddzielonymi znakiem '|'),
        // na które mają zostać wysłane kopie (ukryte lub jawne) e-mail'a
        // potwierdzac - dodaje do nagłówków maila żądanie potwierdzenia doręczenia i odczytania wiadomości
        // w przypadku niepowodzenia zwraca treść błędu, natomiast w przypadku powodzenia pusty ciąg

        public string WyslijEMailHTML(string pEMail, string pTemat, string pTresc, string pObrazekJPG,
            bool pObrazekWTresci = true, string pBlindCarbonCopyAdress = "", string pCopyAdress = "",
            bool potwierdzac = false)
        {
            // utworzenie instancji klasy MailMessage
            MailMessage eMail = new MailMessage();
            // MailAddress throws FormatException for a malformed address. Parsing happens here and
            // in the recipient loops, before the try block, so a bad address escapes as an
            // exception rather than being returned as error text.
            eMail.From = new MailAddress(ustawienia.adresZwrotny);

            // ustawienie parametrów wiadomości
            eMail.IsBodyHtml = true;
            eMail.Subject = pTemat;

            // zamiana przekazanego pEMail na odpowiednie tablice ciągów znaków
            string[] temp = pEMail.Split('|');

            // dodanie wszystkich odbiorców z tablicy do zmiennej eMail typu MailMessage
            for (int x = 0; x < temp.Length; x++)
            {
                if (!string.IsNullOrWhiteSpace(temp[x]))
                {
                    MailAddress toAdress = new MailAddress(temp[x]);
                    eMail.To.Add(toAdress);
                }
            }

            // zamiana przekazanej pCopyAdress na odpowiednie tablice ciągów znaków
            // ponieważ w jednej zmiennej przekazuje się wszystkie kopie wiadomości

            // jeżeli kopie wiadomości nie są podane - pomijany, w przeciwnym razie
            // następuje zamiana ciągów na określoną tablicę odbiorców tej samej wiadomości

            if (!string.IsNullOrEmpty(pCopyAdress))
            {
                // Copies use the same '|' separated format as the main recipient list, with blank
                // entries skipped.
                string[] tempCC = pCopyAdress.Split('|');

                // dodanie wszystkich odbiorców kopii z tablicy tempCC do zmiennej eMail typu MailMessage
                for (int x = 0; x < tempCC.Length; x++)
                {
                    if (!string.IsNullOrWhiteSpace(tempCC[x]))
                    {
                        MailAddress copyAdress = new MailAddress(tempCC[x]);
                        eMail.CC.Add(copyAdress);
                    }
                }
            }

            // zamiana przekazanej pBlindCarbonCopyAdress
            // na odpowiednie tablice ciągów znaków ponieważ w jednej zmiennej przekazuje się
            // wszystkie BlindCarbonCopy-e wiadomości

            // jeżeli kopie wiadomości nie są podane - pomijany, w przeciwnym razie
            // następuje zamiana ciągów na określoną tablicę odbiorców tej samej wiadomości

            if (!string.IsNullOrEmpty(pBlindCarbonCopyAdress))
            {
                // Blind copies are parsed like the main list. Their addresses go to the server but
                // do not appear in the message headers.
                string[] tempBCC = pBlindCarbonCopyAdress.Split('|');

                // dodanie wszystkich odbiorców kopii z tablicy tempBCC do zmiennej eMail typu MailMessage
                for (int x = 0; x < tempBCC.Length; x++)
                {
                    if (!string.IsNullOrWhiteSpace(tempBCC[x]))
                    {
                        MailAddress bCCAdress = new MailAddress(tempBCC[x]);
                        eMail.Bcc.Add(bCCAdress);
                    }
                }
            }

            // sprawdzenie, czy dołączony jest obrazek
            // jezeli true, należy sprawdzić jaki jest jego rodzaj (JPG/inny) i czy ma zostać dołączony do treści
            if (pObrazekJPG.Length == 0)
            {
                // jeżeli nie załączono obrazka, wstawia tylko treść
                eMail.Body = pTresc;
            }
            else if (pObrazekWTresci == false || pObrazekJPG.Substring(pObrazekJPG.Length - 4, 4).ToUpper() != 
                ".JPG")
            {
                // jeżeli obrazek nie może zostać wstawiony w treść maila (bo jest w formacie innym niż JPG lub 
                // zmienna pObrazekWTresci = false) - wstawia jako załącznik przekazany obrazek oraz treść (jako Body)

                Attachment attachment = new Attachment(pObrazekJPG);
                // In this branch the body is sent as plain HTML without a picture reference; the
                // file travels only as an attachment.
                eMail.Attachments.Add(attachment);
                eMail.Body = pTresc;
            }
            else
            {
                // jeżeli obrazek i parametr pObrazekWTresci = true - nastąpi wstawienie obrazka w tresc maila

                // tworzymy załącznik z przekazanego obrazka
                LinkedResource obrazek = new LinkedResource(pObrazekJPG);
                // The content type is set to image/jpeg explicitly, since this branch is reached
                // only for paths ending in ".JPG", compared without regard to case.
                obrazek.ContentType = new ContentType("image/jpeg");
                // This ContentId must equal the "cid:obrazek.jpg" reference in the img tag of the
                // view below. If the two differ, the picture shows as a loose attachment instead
                // of inline.
                obrazek.ContentId = "obrazek.jpg";

                // tworzymy alternatywny widok wiadomości aby wstawić w tresc obrazki
                AlternateView alternatywnyWidok = AlternateView.CreateAlternateViewFromString(
                    "<html xmlns:v=\"urn:schemas-microsoft-com:vml\"" +
                    "xmlns:o =\"urn:schemas-microsoft-com:office:office\"" +
                    "xmlns:w=\"urn:schemas-microsoft-com:office:word\"" +
                    "xmlns:m=\"http://schemas.microsoft.com/office/2004/12/omml\"" +
                    "xmlns=\"http://www.w3.org/TR/REC-html40\">" +
                    "<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html \">" +
                    "<body><img src=\"cid:obrazek.jpg\" /><br>" + pTresc + "</body></html>", 
                        null, "text/html");


                // wstawienie załącznika do alternatywnego widoku
                alternatywnyWidok.LinkedResources.Add(obrazek);

                // wstawienie alternatywnego widoku do właściwości AlternateView
                eMail.AlternateViews.Add(alternatywnyWidok);
                // Mono wysyła jedyny widok wiadomości bez treści (Body == null) bez jego obrazków
                // (LinkedResources); pusta treść - jak domyślnie w .NET Framework - wysyła widok z obrazkiem.
                eMail.Body = "";
            }

            if (potwierdzac == true)
            {
                // uwzględnia potwierdzenie odbioru wiadomości
                eMail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess
                    | DeliveryNotificationOptions.OnFailure;
                // Both receipt headers use the login as the address that receives receipts, so
                // receipts are only usable when the login is itself a mailbox address. Delivery
                // notifications are requested from the server, while read receipts depend on the
                // recipient's mail program.
                eMail.Headers.Add("Read-Receipt-To", ustawienia.login); 
                // adres e-mail, na który odbiorca ma wysłać potwierdzenie odbioru
                eMail.Headers.Add("Disposition-Notification-To", ustawienia.login);
                //adres e-mail, na który program pocztowy odbiorcy ma wysłać potwierdzenie, że wiadomość została odczytana
            }

            // połączenie z serwerem SMTP
            SmtpClient mailClient = new SmtpClient(ustawienia.serwerSMTP);
            // A port of zero or below leaves SmtpClient on its default port.
            if (ustawienia.portSMTP > 0)
                mailClient.Port = ustawienia.portSMTP;
            // Disabling default credentials prevents the current Windows account from being sent
            // to the server. Credentials are supplied only when a login is configured.
            mailClient.UseDefaultCredentials = false;

            // "weryfikacja na serwerze poprzez podanie loginu i hasła - 
            // jeżeli pole login jest puste, bnarazie nie stosujemy tego mechanizmu
            if (!string.IsNullOrWhiteSpace(ustawienia.login))
            {
                // The password is sent only together with a non-blank login; with a blank login
                // the server is contacted without authentication.
                NetworkCredential authentication = new NetworkCredential(ustawienia.login, ustawienia.haslo);
                mailClient.Credentials = authentication;
            }

            // ustawienie wysyłania e-mail'a z szyfrowaniem SSL
            if (ustawienia.polaczenieSSL == true)
            {
                // In this overload, encryption and the certificate callback are both set only when
                // SSL is enabled. Without SSL, any previously installed callback is left
                // unchanged.
                mailClient.EnableSsl = true;
                // ServicePointManager.ServerCertificateValidationCallback is process-wide. This
                // assignment applies to every later TLS connection in the process, not only to
                // this SMTP client, and it stays in place after the method returns.
                ServicePointManager.ServerCertificateValidationCallback =
                delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                {
                    // A certificate is accepted only when the chain and name checks reported no
                    // policy errors at all.
                    return sslPolicyErrors == SslPolicyErrors.None;
                };          
            }

            // próba wysyłania wiadomości - w przypadku niepowodzenia - zwracany jest
            // komunikat błędu, jeżeli wysłano pomyślnie - obiekty
            // klasy MailMessage i SmtpClient zostaną zniszczone
            try
            {
                // Send is synchronous and blocks until the server accepts or rejects the message.
                mailClient.Send(eMail);

                // próba usunięcia obiektów po poprawnym wysłaniu e-mail'a               
                eMail.Dispose();      
                mailClient.Dispose();                
                return "";
            }
            catch (Exception e)
            {
                // Every exception from sending is turned into its message text, so callers must
                // treat any non-empty return value as failure.
                return e.Message;
            }
        }

        // funkcja umożliwia wysłanie e-mail'a w formacie HTML wraz z załącznikiem (bez obrazka)
        // do jednego odbiorcy

        public string WyslijEMailHTML(string pEMail, string pTemat, string pTresc, string pZalacznik)
        {
            // utworzenie instancji klasy MailMessage
            MailMessage eMail = new MailMessage();
            eMail.From = new MailAddress(ustawienia.adresZwrotny);
            // This overload takes exactly one address, and '|' separators are not split here.
            eMail.To.Add(new MailAddress(pEMail));

            eMail.IsBodyHtml = true;
            eMail.Subject = pTemat;
            eMail.Body = pTresc;

            // An empty path means no attachment. The path must not be null, because Length is read
            // directly.
            if (pZalacznik.Length > 0)
            {
                Attachment zalacznik = new Attachment(pZalacznik);
                eMail.Attachments.Add(zalacznik);
            }

            // połączenie z serwerem SMTP
            SmtpClient mailClient = new SmtpClient(ustawienia.serwerSMTP);

            // ustawienie portu (jezeli 0 - używany domyślny)
            if (ustawienia.portSMTP > 0)
                mailClient.Port = ustawienia.portSMTP;
            mailClient.UseDefaultCredentials = false;
            // "weryfikacja na serwerze poprzez podanie loginu i hasła - 
            // jeżeli pole login jest puste, bieżący program nie stosuje tego mechanizmu.
            if (!string.IsNullOrWhiteSpace(ustawienia.login))
            {
                NetworkCredential authentication = new NetworkCredential(ustawienia.login, ustawienia.haslo);
                mailClient.Credentials = authentication;
            }

            // ustawianie wysyłania e-mail'a z szyfrowaniem SSL (jeżeli jest true)
            mailClient.EnableSsl = ustawienia.polaczenieSSL;
            // Unlike the first overload, this method always replaces the process-wide callback,
            // even when SSL is off.
            ServicePointManager.ServerCertificateValidationCallback =
                delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };

            // wysyłanie wiadomości - w przypadku niepowodzenia - zwracany jest
            // komunikat błędu, w każdym przypadku obiekty
            // klasy MailMessage i SmtpClient zostaną zniszczone
            try
            {
                mailClient.Send(eMail);
                eMail.Dispose();
                mailClient.Dispose();

                return "";
            }
            catch (SmtpException ExceptionObj)
            {
                // Both objects are disposed on an SMTP failure too, so an open attachment file is
                // released before the error text is returned.
                eMail.Dispose();
                mailClient.Dispose();
                return ExceptionObj.Message;
            }

        }

        // funkcja służy do wysłania e-maila w formacie tekstowym, wraz z załącznikiem

        public string WyslijEMailTXT(string pEMail, string pTemat, string pTresc, string pZalacznik)
        {
            // utworzenie instancji klasy MailMessage
            MailMessage eMail = new MailMessage();
            eMail.From = new MailAddress(ustawienia.adresZwrotny);
            // Single recipient only, as in the HTML attachment overload.
            eMail.To.Add(new MailAddress(pEMail));
            // The body is sent as plain text, so HTML markup in pTresc arrives as literal
            // characters.
            eMail.IsBodyHtml = false;
            eMail.Subject = pTemat;
            eMail.Body = pTresc;

            // An empty path means no attachment; null is not accepted.
            if (pZalacznik.Length > 0)
            {
                Attachment zalacznik = new Attachment(pZalacznik);
                eMail.Attachments.Add(zalacznik);
            }

            // połączenie z serwerem SMTP
            SmtpClient mailClient = new SmtpClient(ustawienia.serwerSMTP);
            if (ustawienia.portSMTP > 0)
                mailClient.Port = ustawienia.portSMTP;
            mailClient.UseDefaultCredentials = false;

            // "weryfikacja na serwerze poprzez podanie loginu i hasła - 
            // jeżeli pole login jest puste, bieżący program nie stosuje tego mechanizmu.

            if (!string.IsNullOrWhiteSpace(ustawienia.login))
            {
                NetworkCredential authentication = new NetworkCredential(ustawienia.login, ustawienia.haslo);
                mailClient.Credentials = authentication;
            }

            // ustawianie wysyłania e-mail'a z szyfrowaniem SSL (jeżeli jest true)

            mailClient.EnableSsl = ustawienia.polaczenieSSL;
            ServicePointManager.ServerCertificateValidationCallback =
                delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };

            // wysyłanie wiadomości - w przypadku niepowodzenia - zwracany jest
            // komunikat błędu, jeżeli wysłano pomyślnie - obiekty
            // klasy MailMessage i SmtpClient zostaną zniszczone
            try
            {
                mailClient.Send(eMail);
                eMail.Dispose();
                mailClient.Dispose();
                return "";
            }
            catch (Exception ExceptionObj)
            {
                // Any exception becomes the returned message.
                return ExceptionObj.Message;
            }
        }

    }

    /// <summary>
    /// Connection and identity settings shared by every send method. adresZwrotny is the sender
    /// address, and login doubles as the receipt address.
    /// </summary>
    public class Ustawienia
    {
        public string serwerSMTP { get; set; }

        /// <summary>
        /// Zero or negative values mean the default SMTP port is used.
        /// </summary>
        public int portSMTP { get; set; }

        public string serwerPOP3 { get; set; }

        public int portPOP3 { get; set; }

        public string login { get; set; }

        public string haslo { get; set; }

        public string adresZwrotny { get; set; }

        public bool polaczenieSSL { get; set; }
        
    }


}
