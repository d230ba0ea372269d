using UnityEngine;

/// <summary>
/// Holds the garage touch flag that MenuCamera reads and clears.
/// </summary>
public class GarageClick : MonoBehaviour {
	public static bool touched;
}
