namespace Session
{
	// A record of the config-table layer. Built callers only hold it (PendingEffect's owner); the members other
	// callers read (GetData, GetConfig, ...) come with those callers.
	internal class GridCoordinates
	{
	}
}
