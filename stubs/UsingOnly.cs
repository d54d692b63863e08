// Namespaces of outside libraries that the game names only in `using` lines (no type of them is used): they just have to exist.
namespace MiniJSON { static class UsingOnly { } }
namespace GeoTechUISystem { static class UsingOnly { } }
namespace GarvoTo { static class UsingOnly { } }
namespace Holoville.HOTween { static class UsingOnly { } }
namespace HutongGames.PlayMaker { static class UsingOnly { } }
namespace SimpleJSON { static class UsingOnly { } }
namespace UnityEngine.Assertions { static class UsingOnly { } }
namespace SimplePath { static class UsingOnly { } }
namespace Magnet { static class UsingOnly { } }
namespace Network { static class UsingOnly { } }
namespace IO { static class UsingOnly { } }
namespace SocNet { static class UsingOnly { } }
