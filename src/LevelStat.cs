using UnityEngine;
using UnityEngine.UI;

// Holds the level's quanta: PlayerAttack spends them, Rewards writes the count to QuantumCount.
public class LevelStat : MonoBehaviour {
	public int Quantums;
	public int AllQuantums;
	public Text QuantumCount;
}
