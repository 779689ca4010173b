namespace Game.UI
{
    // The generated half of DlgTeamFindCancel: its initialize hook has no body of its own.
    public partial class DlgTeamFindCancel
    {
        partial void _OnInitialize();
    }
}
