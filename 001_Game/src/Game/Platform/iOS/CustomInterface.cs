/*
 * Declares an empty iOS-specific subclass that takes all its behavior from Interface.
 */
namespace Game.Platform.iOS
{
    using System.Runtime.CompilerServices;

    class CustomInterface : Interface
    {
    }
}
