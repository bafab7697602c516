// Stand-in for the ComponentOne report and preview libraries: namespaces that files import without using
// anything from them (C1.Win.C1Report.Export, C1.C1Report, C1.C1Preview, C1.Win.C1Preview).
namespace C1.Win.C1Report.Export { internal static class Eksport { } }
namespace C1.C1Report { internal static class Raport { } }
namespace C1.C1Preview { internal static class Podglad { } }
namespace C1.Win.C1Preview { internal static class Podglad { } }
