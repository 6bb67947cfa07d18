// Stand-in for the "Electricity Line" effect asset: it only holds its colour; nothing is drawn.
using UnityEngine;

public class ElectricityLine3D : MonoBehaviour
{
	public Color color = Color.white;
}
