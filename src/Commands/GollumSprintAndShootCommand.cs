namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to make player one's Gollum sprint and shoot.
    /// </summary>
    internal class GollumSprintAndShootCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
            // Both happen on every execution, sprint before shoot, for player one's Gollum.
            gollum.Sprint();
            gollum.Shoot();
        }
    }
}
