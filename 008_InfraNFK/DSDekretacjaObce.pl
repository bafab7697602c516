# Takes out of the generated DSDekretacjaObce (obj/.../DataSets/DSDekretacjaObce.cs) what its own partial file
# (src/ObceSystemy/DSDekretacjaObce.Designer.cs) already holds: of the XIDokDoD table the members from AddXIDokDoDRow to OnRowChanged
# (the file is written only when they were there, so that it keeps the time of its generation).
undef $/;
my $f = shift;
open(my $we, '<', $f) or die "$f: $!";
$_ = <$we>;
close $we;
s/\n            public void AddXIDokDoDRow\(XIDokDoDRow row\) \{\n.*?(\n            protected override void OnRowChanging\()/$1/s or exit 0;
open(my $wy, '>', $f) or die "$f: $!";
print $wy $_;
close $wy;
