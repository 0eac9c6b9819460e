// Namespaces and static classes that files name only in using lines; nothing is taken from them.
namespace ecTools { }
namespace ecCommon { }
namespace ecPrintSet { }
namespace COA { }
namespace ReportClass { }
namespace IDataCalculatorNamespace { }
namespace DataEngine.Extender { }
namespace GarreNia.My.Resources { }
namespace GarreNia.Form2P2LibDesigner.Core { }
namespace GarreNia.Misc { public static class PIS_CommonClass { } }
namespace GarreNia { public static class Utilities { } }
