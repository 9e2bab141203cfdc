/*
 * Player states; entering Dead makes TCR_Animator restart StageManager's Start.
 */
using UnityEngine;
using System.Collections;

public enum CharacterState { Idle, Falling, Dead }
