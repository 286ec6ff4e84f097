using UnityEngine;

/// <summary>
/// The player's state: holds its health
/// </summary>
public class StateMachine : MonoBehaviour {

	public int health;

	public void addHealth(int amount) {
		health += amount;
	}
}
