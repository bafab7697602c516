# Usuwa z klasy typowanego zbioru danych ds wygenerowanej przez xsd to, co część zbioru w kodzie (…Designer.cs
# pierwszego wydania) już zawiera: atrybuty klasy zbioru i klasy tabeli t oraz członki tabeli t od InitVars do Remove<t>Row.
/^ *\[System\./ { atr = atr $0 "\n"; next }
{
    if ($0 ~ "^    public (partial )?class " ds " " || $0 ~ "^        public (partial )?class " t "DataTable ") atr = ""
    printf "%s", atr; atr = ""
}
$0 ~ "^        public (partial )?class " t "DataTable " { w = 1 }
w && /^            internal void InitVars\(\) \{/ { d = 1 }
d {
    if ($0 ~ "^            public void Remove" t "Row\\(") r = 1
    if (r && $0 ~ /^            \}$/) { d = 0; w = 0; r = 0 }
    next
}
{ print }
