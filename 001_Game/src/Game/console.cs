// Namespace that Client.cs names only in a `using` line; it holds no types.
namespace console
{
}
