/*
 * Four UFO states: patrolling, two ways of moving to spawn, and spawning.
 */
using UnityEngine;
using System.Collections;

public enum UfoState { Patrolling, MovingToSpawn, MovingAlternativeToSpawn, Spawning }
