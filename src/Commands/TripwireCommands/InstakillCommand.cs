/*
 * Kills whatever trips it: Gollum through his own instant kill, and any other game object by
 * unregistering it from the current level.
 */
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.TripwireCommands
{
    internal class InstakillCommand : ICommand
    {
        private readonly IGameObject victim;

        // The tripwire rebuilds this command with whatever trips it.
        public InstakillCommand(IGameObject victim)
        {
            this.victim = victim;
        }

        public void Execute()
        {
            if (this.victim is IGollum)
            {
                ((IGollum) this.victim).InstaKill();
            }
            else
            {
                // Non-Gollum objects get no death of their own; they are simply removed from the
                // manager.
                Game1.Instance.Level.GameObjectManager.Unregister(this.victim);
            }
        }
    }
}
