// Stand-in for the namespaces that src only imports (uGUI, EventSystems, SceneManagement, TextMesh Pro); src uses no type
// from them. A namespace exists only with a type in it, so each holds one internal placeholder.
namespace UnityEngine.UI { internal static class NamespacePlaceholder { } }
namespace UnityEngine.EventSystems { internal static class NamespacePlaceholder { } }
namespace UnityEngine.SceneManagement { internal static class NamespacePlaceholder { } }
namespace TMPro { internal static class NamespacePlaceholder { } }
