public enum UfoState { Patrolling, MovingToSpawn, MovingAlternativeToSpawn, Spawning }
