/*
 * A component holding one public achieved flag, which checkpoint signs carry.
 */
using UnityEngine;

public class MeshSpoot : MonoBehaviour
{
	public bool achieved;
}
