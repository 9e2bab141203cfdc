using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy's life bar over it; its value is the life shown.
/// </summary>
[System.Serializable]
public class EnemyLifeBar : DamageNumbers {
}
