/*
 * Data component recording a piece's PieceType and its visualIndex number.
 */
using UnityEngine;

public class Piece : MonoBehaviour
{
	public PieceType type;
	public int visualIndex;
	
}
