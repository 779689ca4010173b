// Namespaces that the code names only in using lines and that no type of the project fills.
namespace Game.Module { }
namespace Game.UI.Tutorial { }
namespace Game.Const { }
namespace Common.Structs { }
namespace GameClient { }
namespace table { }
namespace UI { }
namespace Game.Utility { }
namespace Engine.Serialization { }
namespace DorleTiaData { }
namespace GameFramework.Data { }
