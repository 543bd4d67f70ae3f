namespace ExplorerBarWork
{
	// A shared enum to be used within an application.
	public enum Membership {NavBar, ContextMenu, Both};
}
