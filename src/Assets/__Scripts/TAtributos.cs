/*
 * Player level, starting at 1, read by TInventario for level checks and prices.
 */
using UnityEngine;

public class TAtributos : MonoBehaviour {
	public int nivel = 1;
}
