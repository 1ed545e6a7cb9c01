using UnityEngine;

// Sits on the object tagged DeathColl; World1Win disables it once the boss is beaten.
public class DeathCollider : MonoBehaviour {
}
