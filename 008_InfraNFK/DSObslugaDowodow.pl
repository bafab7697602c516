# Takes out of the generated DSObslugaDowodow (obj/.../DataSets/DSObslugaDowodow.cs) what its own partial file
# (src/WprowadzanieDokumentow/ObslugaDowodow/DSObslugaDowodow.Designer.cs) already holds: the class attributes of the
# DataSet and of two tables, most members of the FKRdekretyOperatora table and the column fields of DowodyOperatoraDoZatw.
undef $/;
my $f = shift;
open(my $we, '<', $f) or die "$f: $!";
$_ = <$we>;
close $we;
s/\n    \[System\.Serializable\(\)\]\n    \[System\.ComponentModel\.DesignerCategoryAttribute\("code"\)\]\n(    \[System\.Diagnostics\.DebuggerStepThrough\(\)\]\n)    \[System\.ComponentModel\.ToolboxItem\(true\)\]\n    \[System\.Xml\.Serialization\.XmlSchemaProviderAttribute\("GetTypedDataSetSchema"\)\]\n    \[System\.Xml\.Serialization\.XmlRootAttribute\("DSObslugaDowodow"\)\]\n/\n$1/;
s/\n        \[System\.Serializable\(\)\]\n(        \[System\.Diagnostics\.DebuggerStepThrough\(\)\]\n        public partial class (?:DowodyOperatoraDoZatw|FKRdekretyOperatora)DataTable)/\n$1/g;
s{(public partial class FKRdekretyOperatoraDataTable .*?\n        \}\n)}{
    my $b = $1;
    $b =~ s/\n            (?:public|protected|internal|private)[^\n]*\b(?:AddFKRdekretyOperatoraRow|Clone|CreateInstance|InitVars|InitClass|NewFKRdekretyOperatoraRow|NewRowFromBuilder|GetRowType|OnRowChanged|OnRowChanging|OnRowDeleted|OnRowDeleting|RemoveFKRdekretyOperatoraRow)\([^\{]*?\{\n.*?\n            \}\n/\n/sg;
    $b =~ s/\n            public event FKRdekretyOperatoraRowChangeEventHandler FKRdekretyOperatoraRowDeleted;\n/\n/;
    $b
}se;
s{(public partial class DowodyOperatoraDoZatwDataTable .*?\n        \}\n)}{
    my $b = $1;
    $b =~ s/\n            private System\.Data\.DataColumn column(?:OperRejestrujacy|DowodLpDzKolWpr|OkresO|Rok|Mies|OkresOpis|DowodStatus|DowodStatusOpis|Akcja|TrybEdycji|SyRejestru|DowodNr|DowodDtSporzadzenia|DowodObWN|DowodObMA|DowodTresc|DowodOpis|DokNr|DokDtWys|DokDtWp|Kontrahent|SyWalTran|KursTranVat|DokKwotaWalTran|DokKwotaTranVatPln|WiecejKol18|SySlow|Analityka|Nazwa|WiecejKol22|DowodDtrejestracji|OperEdycji|DataCzas|SyDanych|DowodDtOperacji|DowodDtZatwierdzenia|OperZatwierdzajacy);\n/\n/g;
    $b
}se;
open(my $wy, '>', $f) or die "$f: $!";
print $wy $_;
close $wy;
