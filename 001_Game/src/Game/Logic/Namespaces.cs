// Namespaces that files under Game/Logic name only in `using` lines; they hold no types.
namespace GameMain { }
namespace Common.Events { }
namespace Events { }
namespace EventSystem { }
namespace Game.UIControl { }
