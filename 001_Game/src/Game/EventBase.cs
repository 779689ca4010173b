namespace Game
{
    // Base of the events a character queues (PushEvent) and runs on its next update.
    public abstract class Event
    {
        public Character Character { get; set; }

        public abstract void OnEvent();
    }
}

// Named only in using lines.
namespace Game.Logic.Event { }
