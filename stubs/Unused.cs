// Stand-in for libraries whose namespaces the game's scripts import and never use: an empty
// namespace each, no types.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.EventSystems { }
namespace UnityStandardAssets.CrossPlatformInput { }
namespace EasyRoads3D { }
namespace EasyRoads3Dv3 { }
namespace SimpleJSON { }
