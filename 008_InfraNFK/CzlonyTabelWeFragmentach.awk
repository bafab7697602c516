# Usuwa z klasy typowanego zbioru danych wygenerowanej przez xsd (ostatni plik wejścia) to, co fragmenty zbioru w kodzie
# (…Designer.cs pierwszego wydania, pliki wejścia przed nim; ich liczba w zmiennej fragmenty) już zawierają: atrybuty klas,
# które fragment opatruje atrybutami, oraz członki klas tabel i wierszy (pola, konstruktory, właściwości, metody) o nazwach,
# które fragment w tej klasie deklaruje (wszystkie przeciążenia).
FNR == 1 { plik++ }
plik <= fragmenty {
    if (match($0, /^ *\[global::System\./)) atrFrag = 1
    if (match($0, /^ *(public|internal) (partial )?class [A-Za-z0-9_]+/)) {
        k = $0; sub(/^ *(public|internal) (partial )?class /, "", k); sub(/[ :{].*/, "", k)
        if (atrFrag) zAtr[k] = 1
    }
    else if (k != "" && $0 ~ /^            (public|private|internal|protected) /) {
        n = $0; sub(/ *[({;].*/, "", n); sub(/.* /, "", n); czlon[k ":" n] = 1
    }
    if ($0 !~ /^ *\[/) atrFrag = 0
    next
}
/^ *\[System\./ && k2 == "" || /^        \[System\./ { atr = atr $0 "\n"; next }
/^ *public (partial )?class [A-Za-z0-9_]+/ {
    kl = $0; sub(/^ *public (partial )?class /, "", kl); sub(/[ :{].*/, "", kl)
    if (kl in zAtr) atr = ""
    if ($0 ~ /^        /) k2 = kl
}
{ printf "%s", atr; atr = "" }
/^        }$/ { k2 = "" }
/^            \[/ && k2 != "" { atrC = atrC $0 "\n"; next }
k2 != "" && /^            (public|private|internal|protected) / {
    n = $0; sub(/ *[({;].*/, "", n); sub(/.* /, "", n)
    if ((k2 ":" n) in czlon) { atrC = ""; if ($0 !~ /;$/) usun = 1; next }
}
usun { if ($0 ~ /^            }$/) usun = 0; next }
{ printf "%s", atrC; atrC = ""; print }
