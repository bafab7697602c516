# Usuwa z klasy typowanego zbioru danych wygenerowanej przez xsd to, co fragment zbioru w kodzie (…Designer.cs
# pierwszego wydania, pierwszy plik wejścia) już zawiera: atrybuty klasy zbioru, całe klasy wierszy zapisane w nim
# bez "partial" oraz członki klas wierszy "partial", które fragment deklaruje.
FNR == NR {
    if (match($0, /^ *public (partial )?class [A-Za-z0-9_]+Row /)) {
        k = $0; sub(/^ *public (partial )?class /, "", k); sub(/ .*/, "", k)
        if ($0 !~ / partial /) cala[k] = 1
    }
    else if (k != "" && $0 ~ /^            (public|private|internal) /) {
        n = $0; sub(/ *[({;].*/, "", n); sub(/.* /, "", n); czlon[k ":" n] = 1
    }
    next
}
/^    \[System\./ { atr = atr $0 "\n"; next }
/^    public partial class / { atr = "" }
{ printf "%s", atr; atr = "" }
/^        \[System\.Diagnostics\.DebuggerStepThrough\(\)\]$/ { wstrz = $0; next }
/^        public (partial )?class [A-Za-z0-9_]+Row / {
    k = $0; sub(/^ *public (partial )?class /, "", k); sub(/ .*/, "", k)
    if (k in cala) { pomin = 1; wstrz = ""; next }
}
wstrz != "" { print wstrz; wstrz = "" }
pomin { if ($0 ~ /^        }$/) { pomin = 0; k = "" } ; next }
/^        }$/ { k = "" }
k != "" && /^            (public|private|internal) / {
    n = $0; sub(/ *[({;].*/, "", n); sub(/.* /, "", n)
    if ((k ":" n) in czlon) { if ($0 !~ /;$/) usun = 1; next }
}
usun { if ($0 ~ /^            }$/) usun = 0; next }
{ print }
