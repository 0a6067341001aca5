// Stand-in for the Zebra label printer SDK (Zebra.Sdk.Comm, .Printer, .Printer.Discovery).
// UC_SODA imports these namespaces and calls no member, so each holds only a marker type; with no
// Zebra printer on this machine, labels go through PrintDocument.
namespace Zebra.Sdk.Comm { public static class StandIn { } }
namespace Zebra.Sdk.Printer { public static class StandIn { } }
namespace Zebra.Sdk.Printer.Discovery { public static class StandIn { } }
