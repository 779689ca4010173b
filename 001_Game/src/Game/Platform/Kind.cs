// SDK platforms that the statistics and share calls check against GetSDKPlatform(); 0 is the Editor's (no SDK), so neither matches it.
namespace Game.Platform
{
	internal enum Kind
	{
		Google = 301,
		Facebook = 302
	}
}
