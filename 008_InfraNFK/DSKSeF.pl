# Takes out of the generated DSKSeF (obj/.../DataSets/DSKSeF.cs) what its own partial file (src/KSeF/DSKSeF.Designer.cs)
# already holds: of the XIDokDoD table the members from InitClass to RemoveXIDokDoDRow; of the XIPozDoD table its
# Serializable attribute, column fields, constructors and the Rok, RodzajDokumentow, NrSystemu, CzyZaksFK column properties.
undef $/;
my $f = shift;
open(my $we, '<', $f) or die "$f: $!";
$_ = <$we>;
close $we;
s/\n            private void InitClass\(\) \{\n                this\.columnWybrana.*?\n            public void RemoveXIDokDoDRow\(XIDokDoDRow row\) \{\n.*?\n            \}\n/\n/s;
s/\n        \[System\.Serializable\(\)\]\n(        \[System\.Diagnostics\.DebuggerStepThrough\(\)\]\n        public partial class XIPozDoDDataTable )/\n$1/;
s{(public partial class XIPozDoDDataTable .*?\n        \}\n)}{
    my $b = $1;
    $b =~ s/\n            private System\.Data\.DataColumn column\w+;\n/\n/g;
    $b =~ s/\n            (?:public|protected|internal) XIPozDoDDataTable\([^\{]*?\{[^\n]*\n.*?\n            \}\n/\n/sg;
    $b =~ s/\n            public System\.Data\.DataColumn (?:Rok|RodzajDokumentow|NrSystemu|CzyZaksFK)Column \{\n.*?\n            \}\n/\n/sg;
    $b
}se;
open(my $wy, '>', $f) or die "$f: $!";
print $wy $_;
close $wy;
