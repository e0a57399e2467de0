namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to make player one's Gollum crouch.
    /// </summary>
    internal class GollumDownCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Acts on player one's Gollum only.
            Game1.Instance.Players[PlayerIndex.One].Gollum.Crouch();
        }
    }
}
