// A job as the command objects (Catalog/OperationMonitor.cs) drive it: idle until activated, stopped by Interrupt.
namespace Platform
{
    internal interface ITask
    {
        bool IsIdle();
        void Activate();
        void Interrupt();
    }
}
