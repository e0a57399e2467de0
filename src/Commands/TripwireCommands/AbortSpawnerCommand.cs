using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.TripwireCommands
{
    internal class AbortSpawnerCommand : ICommand
    {
        private readonly ISpawner spawner;

        public AbortSpawnerCommand(ISpawner spawner)
        {
            this.spawner = spawner;
        }

        public void Execute()
        {
            // Whatever trips the wire over the spawner holds its spawning off
            this.spawner.SpawningState.AbortSpawning();
        }
    }
}
