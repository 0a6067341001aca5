// Stand-in for the Yoctopuce sensor library (namespace Yocto). UC_SODA imports it and calls no
// member, so it holds only a marker type; there is no sensor on this machine.
namespace Yocto { public static class StandIn { } }
