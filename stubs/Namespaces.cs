// Stand-in for namespaces of SDKs and libraries that src imports with "using" but never uses.
// C# knows a namespace only when something is declared in it, so each holds one small internal
// placeholder type; nothing refers to these.

namespace Mole { internal static class NamespacePlaceholder { } }
namespace Database { internal static class NamespacePlaceholder { } }
namespace DataPool { internal static class NamespacePlaceholder { } }
namespace TxFunctionUtilsForCSharp { internal static class NamespacePlaceholder { } }
namespace DragonU3DSDK { internal static class NamespacePlaceholder { } }
namespace DragonU3DSDK.Network.API.Protocol { internal static class NamespacePlaceholder { } }
namespace DragonU3DSDK.Network.API.ILProtocol { internal static class NamespacePlaceholder { } }
namespace AverageSdk { internal static class NamespacePlaceholder { } }
namespace game.main { internal static class NamespacePlaceholder { } }
namespace Utils.IOS { internal static class NamespacePlaceholder { } }
namespace Utils.Ext { internal static class NamespacePlaceholder { } }
namespace Pathfinding { internal static class NamespacePlaceholder { } }
namespace HighlightingSystem { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Assertions { internal static class NamespacePlaceholder { } }
