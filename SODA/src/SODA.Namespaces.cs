// UC_SODA.StaticFields.cs imports SODA.Properties and SODA.Models and uses no member of them (the designer
// images come from TaltalixLib.BlankResources); each namespace holds only a marker type.
namespace SODA.Properties { internal static class NamespaceMarker { } }
namespace SODA.Models { internal static class NamespaceMarker { } }
