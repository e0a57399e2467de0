using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.SpecialCommand
{
    /// <summary>
    /// A command that does nothing.
    /// </summary>
    internal class NullCommand : ICommand
    {
        public void Execute()
        {
        }
    }
}
