using System;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.SpecialCommand
{
    /// <summary>
    /// A command that runs the action it is given.
    /// </summary>
    internal class LambdaCommand : ICommand
    {
        private readonly Action action;

        public LambdaCommand(Action action)
        {
            this.action = action;
        }

        public void Execute()
        {
            this.action();
        }
    }
}
