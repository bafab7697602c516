namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    /// <summary>Znak strony dekretu w definicji schematu (ZnakWN, ZnakMA): '+' kwota bez zmiany, '-' kwota ze znakiem przeciwnym</summary>
    public enum CPlusMinus
    {
        Plus = '+',
        Minus = '-'
    }
}
