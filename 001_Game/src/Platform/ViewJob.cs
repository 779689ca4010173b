using Session;

namespace Platform
{
    // A command job that shows its skill: View is the skill the order set (null until one is set).
    internal abstract class ViewJob : CommandComponent
    {
        protected GridCoordinates View
        {
            get { return GetPendingTarget(); }
        }
    }
}
