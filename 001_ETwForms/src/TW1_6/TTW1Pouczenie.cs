using System.Xml.Serialization;

namespace ETw.Forms.TW1_6
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://crd.gov.pl/wzor/2021/05/18/10639/")]
    public enum TTW1Pouczenie
    {

        [System.Xml.Serialization.XmlEnumAttribute("Środkami egzekucyjnymi stosowanymi w egzekucji należności pieniężnych są " +
            "egzekucje: z pieniędzy, z wynagrodzenia za pracę, ze świadczeń z zaopatrzenia em" +
            "erytalnego oraz z ubezpieczenia społecznego, a także z renty socjalnej, z rachunk" +
            "ów bankowych, z innych wierzytelności pieniężnych, z praw z instrumentów finansow" +
            "ych w rozumieniu przepisów o obrocie instrumentami finansowymi, zapisanych na rac" +
            "hunku papierów wartościowych lub innym rachunku oraz z wierzytelności z rachunku " +
            "pieniężnego służącego do obsługi takich rachunków, z papierów wartościowych niezap" +
            "isanych na rachunku papierów wartościowych, z praw majątkowych zarejestrowanych w" +
            " rejestrze akcjonariuszy, z weksla, z autorskich praw majątkowych i praw pokrewnyc" +
            "h oraz z praw własności przemysłowej, z udziału w spółce z ograniczoną odpowiedzia" +
            "lnością, z pozostałych praw majątkowych, z ruchomości oraz z nieruchomości. Zobow" +
            "iązanemu przysługuje prawo wniesienia do wierzyciela, za pośrednictwem organu egz" +
            "ekucyjnego, zarzutu w sprawie egzekucji administracyjnej. Zarzut w sprawie egzekucj" +
            "i administracyjnej winien określać istotę i zakres żądania oraz dowody uzasadniają" +
            "ce to żądanie (art. 33 § 1, 2 i 4 ustawy). Wniesienie przez zobowiązanego zarzutu " +
            "w sprawie egzekucji administracyjnej, nie później niż w terminie 7 dni od dnia dor" +
            "ęczenia odpisu/ wydruku tytułu wykonawczego, zawiesza postępowanie egzekucyjne w c" +
            "ałości albo w części z dniem doręczenia tego zarzutu organowi egzekucyjnemu do cza" +
            "su zawiadomienia tego organu o wydaniu ostatecznego postanowienia w sprawie tego z" +
            "arzutu (art. 35 § 1 ustawy). Wniesienie zarzutu w sprawie egzekucji administracyjn" +
            "ej po terminie 7 dni od dnia doręczenia odpisu/ wydruku tytułu wykonawczego nie za" +
            "wiesza postępowania egzekucyjnego. Wierzyciel po otrzymaniu zarzutu w sprawie egze" +
            "kucji administracyjnej może w uzasadnionych przypadkach wystąpić z wnioskiem o pod" +
            "jęcie zawieszonego postępowania egzekucyjnego w całości albo w części (art. 35 § 1" +
            "a ustawy). W przypadku zmienionego tytułu wykonawczego nie przysługuje prawo zgłos" +
            "zenia zarzutu w sprawie egzekucji administracyjnej. Zarzut w sprawie egzekucji adm" +
            "inistracyjnej wnosi się nie później niż: 1) w terminie 30 dni od dnia wyegzekwowan" +
            "ia w całości obowiązku, kosztów upomnienia kosztów egzekucyjnych; 2) do dnia zapła" +
            "ty w całości należności pieniężnej, odsetek z tytułu niezapłacenia jej w terminie," +
            " kosztów upomnienia i kosztów egzekucyjnych; 3) w terminie 7 dni od dnia doręczeni" +
            "a zobowiązanemu postanowienia o umorzeniu postępowania egzekucyjnego w całości al" +
            "bo w części. Zobowiązany ma obowiązek niezwłocznie zawiadomić organ egzekucyjny o " +
            "zmianie adresu miejsca zamieszkania lub siedziby. W razie niewykonania tego obowią" +
            "zku doręczenie pisma organu egzekucyjnego pod dotychczasowym adresem jest skuteczn" +
            "e (art. 36 § 3 pkt 2 i § 4 ustawy). Na zobowiązanego, który nie zawiadomił organu" +
            " egzekucyjnego o zmianie adresu miejsca zamieszkania lub siedziby, może być nałoż" +
            "ona kara pieniężna (art. 168d § 3 pkt 1 lit. a tiret pierwsze ustawy). Jeżeli w cz" +
            "ęści A wpisano jako zobowiązanych dane małżonków, tytuł wykonawczy stanowi podstaw" +
            "ę przeprowadzenia egzekucji administracyjnej z ich majątku wspólnego i ich majątk" +
            "ów osobistych. Jeżeli w części B wpisano dane małżonka zobowiązanego tytuł wykonaw" +
            "czy stanowi podstawę do przeprowadzenia egzekucji administracyjnej z majątku wspól" +
            "nego małżonków i majątku osobistego zobowiązanego, z wyłączeniem majątku osobisteg" +
            "o małżonka wskazanego w części B. Tytuł wykonawczy stanowi podstawę do prowadzenia" +
            " egzekucji z majątku osobistego zobowiązanego i majątku wspólnego zobowiązanego i " +
            "jego małżonka, jeżeli zgodnie z odrębnymi przepisami odpowiedzialność zobowiązaneg" +
            "o za należność pieniężną i odsetki z tytułu niezapłacenia jej w terminie obejmuje m" +
            "ajątek osobisty zobowiązanego i majątek wspólny zobowiązanego i jego małżonka. W ta" +
            "kim przypadku tytuł wykonawczy jest podstawą do prowadzenia egzekucji również kosz" +
            "tów upomnienia oraz kosztów egzekucyjnych powstałych w postępowaniu egzekucyjnym pr" +
            "owadzonym na podstawie tego tytułu wykonawczego (art. 27e § 1 i 2 ustawy). Małżonko" +
            "wi zobowiązanego przysługuje prawo wniesienia wniosku do organu egzekucyjnego o udz" +
            "ielenie informacji o aktualnej wysokości egzekwowanej należności pieniężnej, odsetek" +
            " z tytułu niezapłacenia jej w terminie, kosztów upomnienia i kosztów egzekucyjnych " +
            "(art. 27e § 4 ustawy), a także wniesienia do wierzyciela, za pośrednictwem organu e" +
            "gzekucyjnego, sprzeciwu w sprawie odpowiedzialności majątkiem wspólnym. W sprzeciwi" +
            "e określa się istotę i zakres żądania oraz dowody uzasadniające to żądanie. Sprzeci" +
            "w może być wniesiony jeden raz w postępowaniu egzekucyjnym (art. 27f § 3 ustawy). W" +
            " przypadku egzekucji z nieruchomości wchodzącej w skład majątku wspólnego zobowiąza" +
            "nego i jego małżonka sprzeciw wnosi się nie później niż w terminie 14 dni od dnia do" +
            "ręczenia małżonkowi zobowiązanego wezwania do zapłaty egzekwowanej należności pienię" +
            "żnej wraz z odsetkami z tytułu niezapłacenia jej w terminie i kosztami egzekucyjnym" +
            "i (art. 27f § 2 ustawy).")]
        b = 0,
    }
}
