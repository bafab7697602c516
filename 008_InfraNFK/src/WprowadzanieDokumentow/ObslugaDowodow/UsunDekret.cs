namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>Usunięcie dekretu dowodu (pozycja księgowania i numer dekretu) przez okno, które dowód edytuje</summary>
    public delegate void UsunDekret(short nrPozycjiKs, short nrDekretu);
}
